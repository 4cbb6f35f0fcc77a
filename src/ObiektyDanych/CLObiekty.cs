using System;

namespace SelroTro.ObiektyDanych
{
    public class CLObiekty
    {
        public static void ZmienMarzaNarzut()
        {
            throw new NotImplementedException();
        }
    }
}
