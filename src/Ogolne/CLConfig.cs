using System;

namespace SelroTro.Ogolne
{
    public static class CLConfig
    {
        public static string OdczytajWartosc(string klucz)
        {
            throw new NotImplementedException();
        }

        public static string OdczytajWartoscGlobal(string klucz)
        {
            throw new NotImplementedException();
        }

        public static void ZapiszKlucz(string klucz, string wartosc)
        {
            throw new NotImplementedException();
        }
    }
}
