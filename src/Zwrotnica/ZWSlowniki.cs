using System;
using System.Data;
using System.Linq;
using SelroTro.MotoCls.DodatkoweProceduryVAT;

namespace SelroTro.Zwrotnica
{
    public class ZWSlowniki
    {
        // Czy ktorykolwiek z artykulow ma znacznik EE
        public bool CheckAtriclesAreEE(int[] artIds)
        {
            return (bool)Baza.Wartosc("SELECT EXISTS (SELECT 1 FROM artykul WHERE art_id = ANY(@p0) AND znacznik_ee)", artIds);
        }

        public int[] GetArticlesIdWithEE(int[] artIds)
        {
            return Baza.Tabela("SELECT art_id FROM artykul WHERE art_id = ANY(@p0) AND znacznik_ee ORDER BY art_id", artIds)
                .Rows.Cast<DataRow>().Select(dr => (int)dr[0]).ToArray();
        }

        public KodGtu GetDocumentGtuByCode(string kod)
        {
            throw new NotImplementedException();
        }

        // Dodatkowe procedury VAT kontrahenta; null gdy kontrahent ich nie ma
        public DodatkoweProceduryVATKontrahent PobierzDodatkoweProceduryKontrahenta(int kontrId)
        {
            string ee = (string)Baza.Wartosc("SELECT ee FROM kontrahent_procedury_vat WHERE kontr_id = @p0", kontrId);
            return ee == null ? null : new DodatkoweProceduryVATKontrahent(ee);
        }

        public void SetDocumentGTUValues(KodGtu[] kodyGtu, int dokId, string rodzaj, int uzytId)
        {
            throw new NotImplementedException();
        }

        public string[] ZwrocProfileRabatoweDlaKoszyka()
        {
            return Baza.Tabela("SELECT profil_id || '|' || nazwa FROM profil_rabatowy WHERE w_koszyku ORDER BY profil_id")
                .Rows.Cast<DataRow>().Select(dr => dr[0].ToString()).ToArray();
        }
    }
}
