using System;

namespace SelroTro.Ogolne
{
    public static class Rozszerzenia
    {
        public static bool IsNotEmpty(this string s)
        {
            throw new NotImplementedException();
        }

        public static decimal ToDecimal(this object o)
        {
            throw new NotImplementedException();
        }

        public static int ToInt(this object o)
        {
            throw new NotImplementedException();
        }
    }
}
