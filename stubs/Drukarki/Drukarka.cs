// Zastepnik drukarki dokumentow (WZ, faktury, kopie; zwykla, iglowa lub PDF): zamiast drukowac
// zapisuje kazdy wydruk jako plik tekstowy w katalogu wydruki/ katalogu danych aplikacji uzytkownika.
using System;
using System.IO;
using SelroTro.Ogolne;

namespace SelroTro.Drukarki
{
    public static class Drukarka
    {
        public static string Katalog => Directory.CreateDirectory(Path.Combine(CLOgolne.KatalogDanych, "wydruki")).FullName;

        // Zwraca sciezke pliku wydruku
        public static string Drukuj(string nazwa, string tresc)
        {
            string plik = Path.Combine(Katalog, nazwa.Replace('/', '_') + "_" + DateTime.Now.Ticks + ".txt");
            File.WriteAllText(plik, tresc);
            return plik;
        }
    }
}
