using System;
using SelroTro.ModulBazowy;
using SelroTro.ObiektyDanych;

namespace SelroTro.Artykuly
{
    public class FmArtykuly : FmModulBazowy
    {
        public FmArtykuly(object parametr)
        {
            throw new NotImplementedException();
        }

        public string ArtNaPoczatek { get; set; }

        public void BlokujMagazyn(bool zablokuj)
        {
            throw new NotImplementedException();
        }

        public void UstawMagazynFilie(int filiaId, int nrMagazynu)
        {
            throw new NotImplementedException();
        }

        public bool Wybor_Enter { get; set; }

        public CLArtykul ZwrocWybranyArtykul()
        {
            throw new NotImplementedException();
        }
    }
}
