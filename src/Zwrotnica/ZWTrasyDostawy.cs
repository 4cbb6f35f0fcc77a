using System;

namespace SelroTro.Zwrotnica
{
    public class ZWTrasyDostawy
    {
        public ZWTrasyDostawy()
        {
            throw new NotImplementedException();
        }
    }
}
