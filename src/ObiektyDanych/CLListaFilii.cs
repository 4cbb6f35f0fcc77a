using System;
using System.Collections.Generic;

namespace SelroTro.ObiektyDanych
{
    public class CLListaFilii
    {
        public static CLFilia AkutalnaFilia { get; set; }

        public static string ZwrocPrawoDoAktualnejFiliiUzytkownika()
        {
            throw new NotImplementedException();
        }

        public static Dictionary<int, CLFilia> ZwrocSlownikIdFilia(bool x)
        {
            throw new NotImplementedException();
        }

        public static Dictionary<int, string> ZwrocSlownikIdSkrot()
        {
            throw new NotImplementedException();
        }
    }
}
