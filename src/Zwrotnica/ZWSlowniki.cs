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
            throw new NotImplementedException();
        }

        public DodatkoweProceduryVATKontrahent PobierzDodatkoweProceduryKontrahenta(int kontrId)
        {
            throw new NotImplementedException();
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
