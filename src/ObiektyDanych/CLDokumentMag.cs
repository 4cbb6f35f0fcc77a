using System;
using System.Collections.Generic;
using System.Data;

namespace SelroTro.ObiektyDanych
{
    public class CLDokumentMag
    {
        public CLDokumentMag(DataRow dr)
        {
            throw new NotImplementedException();
        }

        public string Numer { get; set; }

        public int PriorytetId { get; set; }

        public Dictionary<string, string> ZwrocSlownikPoleWartosc()
        {
            throw new NotImplementedException();
        }
    }
}
