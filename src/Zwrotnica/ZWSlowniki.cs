/*
 * Reads small lookups for sales documents and replaces a sales document's GTU codes. The lookups
 * are EE article flags, GTU codes, a contractor's extra VAT procedures and the discount profiles
 * offered in the basket. Each method is one Baza query, except SetDocumentGTUValues, which deletes
 * and reinserts inside a transaction.
 */
using System;
using System.Data;
using System.Linq;
using SelroTro.MotoCls.DodatkoweProceduryVAT;

namespace SelroTro.Zwrotnica
{
    public class ZWSlowniki
    {
        // Czy ktorykolwiek z artykulow ma znacznik EE
        public bool CheckArticlesAreEE(int[] artIds)
        {
            // EXISTS always returns one non-null row, so the cast never meets null; an empty array
            // gives false.
            return (bool)Baza.Wartosc("SELECT EXISTS (SELECT 1 FROM artykul WHERE art_id = ANY(@p0) AND znacznik_ee)", artIds);
        }

        public int[] GetArticlesIdWithEE(int[] artIds)
        {
            return Baza.Tabela("SELECT art_id FROM artykul WHERE art_id = ANY(@p0) AND znacznik_ee ORDER BY art_id", artIds)
                .Rows.Cast<DataRow>().Select(dr => (int)dr[0]).ToArray();
        }

        public KodGtu GetDocumentGtuByCode(string kod)
        {
            DataTable t = Baza.Tabela("SELECT kod, nazwa FROM kod_gtu WHERE kod = @p0", kod);
            // An unknown code returns null, not an empty KodGtu.
            return t.Rows.Count == 0 ? null : new KodGtu { kod = t.Rows[0]["kod"].ToString(), nazwa = t.Rows[0]["nazwa"].ToString() };
        }

        // Dodatkowe procedury VAT kontrahenta; null gdy kontrahent ich nie ma
        public DodatkoweProceduryVATKontrahent PobierzDodatkoweProceduryKontrahenta(int kontrId)
        {
            string ee = (string)Baza.Wartosc("SELECT ee FROM kontrahent_procedury_vat WHERE kontr_id = @p0", kontrId);
            return ee == null ? null : new DodatkoweProceduryVATKontrahent(ee);
        }

        // Zastepuje kody GTU dokumentu sprzedazy
        public void SetDocumentGTUValues(KodGtu[] kodyGtu, int dokId, string rodzaj, int uzytId)
        {
            Baza.Transakcja(() =>
            {
                // The document's old codes are removed first. The insert then takes only codes
                // present in kod_gtu, so unknown codes are dropped and an empty array leaves the
                // document with none.
                Baza.Polecenie("DELETE FROM dokument_sp_gtu WHERE doksp_id = @p0", dokId);
                return Baza.Polecenie("INSERT INTO dokument_sp_gtu (doksp_id, gtu_id, typ, uzyt_id) SELECT @p0, gtu_id, @p1, @p2 FROM kod_gtu WHERE kod = ANY(@p3)",
                    dokId, rodzaj, uzytId, kodyGtu.Select(k => k.kod).ToArray());
            });
        }

        public string[] ZwrocProfileRabatoweDlaKoszyka()
        {
            // Rows come back as 'id|name' text. A NULL name makes the whole concatenation NULL,
            // which ToString turns into an empty string.
            return Baza.Tabela("SELECT profil_id || '|' || nazwa FROM profil_rabatowy WHERE w_koszyku ORDER BY profil_id")
                .Rows.Cast<DataRow>().Select(dr => dr[0].ToString()).ToArray();
        }
    }
}
