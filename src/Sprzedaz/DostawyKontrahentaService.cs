using System;
using SelroTro.Zwrotnica;

namespace SelroTro.Sprzedaz
{
    public class DostawyKontrahentaService
    {
        public DostawyKontrahentaService(ZWTrasyDostawy zwTrasyDostawy)
        {
            throw new NotImplementedException();
        }
    }
}
