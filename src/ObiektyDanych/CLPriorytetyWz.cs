using System;
using System.Collections.Generic;

namespace SelroTro.ObiektyDanych
{
    public class CLPriorytetyWz
    {
        public static Dictionary<int, string> ZwrocSlownikPriorytetyWz()
        {
            throw new NotImplementedException();
        }
    }
}
