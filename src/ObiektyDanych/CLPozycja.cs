using System;
using System.Collections.Generic;

namespace SelroTro.ObiektyDanych
{
    public class CLPozycja
    {
        public int PozId { get; set; }

        public static CLPozycja ZaladujPozycje(int pozId)
        {
            throw new NotImplementedException();
        }

        public Dictionary<string, string> ZwrocSlownikPoleWartosc()
        {
            throw new NotImplementedException();
        }
    }
}
