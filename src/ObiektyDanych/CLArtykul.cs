using System;
using System.Collections.Generic;
using SelroTro.Ogolne;

namespace SelroTro.ObiektyDanych
{
    public class CLArtykul
    {
        public int Art_id { get; set; }

        public int ArtKatalogId { get; set; }

        public decimal CenaDetaliczna { get; set; }

        public bool CzyJestNaStanie()
        {
            throw new NotImplementedException();
        }

        public bool CzyJestReklamowy()
        {
            throw new NotImplementedException();
        }

        public int DostawcaId { get; set; }

        public int IdZastepnika { get; set; }

        public decimal IlSprzedazna { get; set; }

        public string Indeks { get; set; }

        public decimal Kaucja { get; set; }

        public Dictionary<int, CLDaneMagazynowe> Magazyny { get; set; }

        public string Nazwa { get; set; }

        public int NrMagazynu { get; set; }

        public string Prefiks { get; set; }

        public string PrefiksIndeks { get; set; }

        public bool Priorytetowy { get; set; }

        public int Regeneracja_id { get; set; }

        public char Rodzaj { get; set; }

        public bool TylkoFaktura { get; set; }

        public bool Wyprzedaz { get; set; }

        public string WysylkaKurier { get; set; }

        public static CLArtykul ZwrocArtykul(int artId, int kontrId, int nrWaluty, bool jestKontr, int nrMagazynu)
        {
            throw new NotImplementedException();
        }

        public static CLArtykul ZwrocArtykul(string prefiksIndeks, int kontrId, int nrWaluty, bool jestKontr, int nrMagazynu)
        {
            throw new NotImplementedException();
        }
    }
}
