using System;
using SelroTro.MotoCls.DodatkoweProceduryVAT;

namespace SelroTro.Zwrotnica
{
    public class ZWSlowniki
    {
        public ZWSlowniki()
        {
            throw new NotImplementedException();
        }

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
            throw new NotImplementedException();
        }
    }
}
