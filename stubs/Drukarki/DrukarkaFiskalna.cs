// Zastepnik drukarki fiskalnej (fiskalizacja paragonu lub faktury): zamiast drukowac paragon fiskalny
// zapisuje go jako plik tekstowy w katalogu wydruki/ katalogu danych aplikacji uzytkownika.
namespace SelroTro.Drukarki
{
    public static class DrukarkaFiskalna
    {
        public static string Fiskalizuj(string numer, string tresc)
        {
            return Drukarka.Drukuj("FISKALNY_" + numer, "PARAGON FISKALNY\r\n" + tresc);
        }
    }
}
