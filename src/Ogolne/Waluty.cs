using System;
using System.Collections.Generic;

namespace SelroTro.Ogolne
{
    public static class Waluty
    {
        public static Dictionary<int, string> ZwrocNazwyWalut()
        {
            throw new NotImplementedException();
        }
    }
}
