using System;

namespace SelroTro.Zwrotnica
{
    public class ZWMagazyn
    {
        public bool SprawdzCzyLadaDomyslna(int artId, int nrMagazynu)
        {
            throw new NotImplementedException();
        }

        public int ZwrocIleLokalizacji(int artId, int nrMagazynu)
        {
            throw new NotImplementedException();
        }

        public decimal ZwrocStanNaLadzie(int artId, int nrMagazynu)
        {
            throw new NotImplementedException();
        }
    }
}
