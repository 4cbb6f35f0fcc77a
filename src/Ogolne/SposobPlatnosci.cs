using System;
using System.Collections.Generic;

namespace SelroTro.Ogolne
{
    public class SposobPlatnosci
    {
        public char AktualizacjaKasy { get; set; }

        public static Dictionary<int, SposobPlatnosci> ZwrocSposobPlatnosci()
        {
            throw new NotImplementedException();
        }
    }
}
