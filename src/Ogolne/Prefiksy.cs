using System;
using System.Collections.Generic;

namespace SelroTro.Ogolne
{
    public static class Prefiksy
    {
        public static Dictionary<string, Prefiks> ZwrocPrefiksy()
        {
            throw new NotImplementedException();
        }
    }
}
