using System;

namespace SelroTro.ObiektyDanych
{
    public class CLUzytkownik
    {
        public bool Admin { get; set; }

        public string NazwiskoImie { get; set; }

        public int Uzyt_id { get; set; }

        public static CLUzytkownik Uzytkownik { get; set; }

        public static void Zaloguj(string login)
        {
            throw new NotImplementedException();
        }

        public char ZwrocUprawnienieDoFilii(int filiaId)
        {
            throw new NotImplementedException();
        }
    }
}
