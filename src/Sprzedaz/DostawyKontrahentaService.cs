using System;
using SelroTro.Zwrotnica;

namespace SelroTro.Sprzedaz
{
    public class DostawyKontrahentaService
    {
        private readonly ZWTrasyDostawy _zwTrasyDostawy;

        public DostawyKontrahentaService(ZWTrasyDostawy zwTrasyDostawy)
        {
            _zwTrasyDostawy = zwTrasyDostawy;
        }
    }
}
