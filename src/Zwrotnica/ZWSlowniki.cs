using System;
using System.Data;
using System.Linq;
using SelroTro.MotoCls.DodatkoweProceduryVAT;

namespace SelroTro.Zwrotnica
{
    public class ZWSlowniki
    {
        public bool CheckAtriclesAreEE(int[] artIds)
        {
            throw new NotImplementedException();
        }

        public int[] GetArticlesIdWithEE(int[] artIds)
        {
            throw new NotImplementedException();
        }

        public KodGtu GetDocumentGtuByCode(string kod)
        {
            DataTable t = Baza.Tabela("SELECT kod, nazwa FROM kod_gtu WHERE kod = @p0", kod);
            return t.Rows.Count == 0 ? null : new KodGtu { kod = t.Rows[0]["kod"].ToString(), nazwa = t.Rows[0]["nazwa"].ToString() };
        }

        public DodatkoweProceduryVATKontrahent PobierzDodatkoweProceduryKontrahenta(int kontrId)
        {
            throw new NotImplementedException();
        }

        // Zastepuje kody GTU dokumentu sprzedazy
        public void SetDocumentGTUValues(KodGtu[] kodyGtu, int dokId, string rodzaj, int uzytId)
        {
            Baza.Transakcja(() =>
            {
                Baza.Polecenie("DELETE FROM dokument_sp_gtu WHERE doksp_id = @p0", dokId);
                return Baza.Polecenie("INSERT INTO dokument_sp_gtu (doksp_id, gtu_id, typ, uzyt_id) SELECT @p0, gtu_id, @p1, @p2 FROM kod_gtu WHERE kod = ANY(@p3)",
                    dokId, rodzaj, uzytId, kodyGtu.Select(k => k.kod).ToArray());
            });
        }

        public string[] ZwrocProfileRabatoweDlaKoszyka()
        {
            return Baza.Tabela("SELECT profil_id || '|' || nazwa FROM profil_rabatowy WHERE w_koszyku ORDER BY profil_id")
                .Rows.Cast<DataRow>().Select(dr => dr[0].ToString()).ToArray();
        }
    }
}
