using System;

namespace SelroTro.ObiektyDanych
{
    public class ClDokumentDodSpPlatnosci
    {
        public int DokspId { get; set; }

        public decimal Wartosc { get; set; }

        public void ZapiszDodatkowaFormePlatnosci()
        {
            throw new NotImplementedException();
        }
    }
}
