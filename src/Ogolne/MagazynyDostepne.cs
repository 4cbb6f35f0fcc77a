using System;
using System.Collections.Generic;

namespace SelroTro.Ogolne
{
    public static class MagazynyDostepne
    {
        public static Dictionary<int, string> ZwrocMagazynyNazwa(bool x, int filiaId = 0)
        {
            throw new NotImplementedException();
        }

        public static Dictionary<int, string> ZwrocMagazynyNazwaGlowny(bool x, int filiaId)
        {
            throw new NotImplementedException();
        }
    }
}
