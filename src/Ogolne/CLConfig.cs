/*
 * Reads and writes settings in two places. One is a per-user key=value file under
 * CLOgolne.KatalogDanych, read again in full on every call and rewritten in full on every save.
 * The other is the parametr table, which is queried directly each time without using the CLOgolne
 * cache.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SelroTro.Zwrotnica;

namespace SelroTro.Ogolne
{
    // Ustawienia lokalne uzytkownika (plik klucz=wartosc w katalogu danych aplikacji) i globalne (tabela parametr)
    public static class CLConfig
    {
        private static string SciezkaPliku => Path.Combine(CLOgolne.KatalogDanych, "SelroTro.cfg");

        public static string OdczytajWartosc(string klucz)
        {
            string wartosc;
            // A missing file or a missing key gives an empty string.
            return OdczytajPlik().TryGetValue(klucz, out wartosc) ? wartosc : "";
        }

        public static string OdczytajWartoscGlobal(string klucz)
        {
            return Convert.ToString(Baza.Wartosc("SELECT wartosc FROM parametr WHERE klucz = @p0", klucz));
        }

        public static void ZapiszKlucz(string klucz, string wartosc)
        {
            Dictionary<string, string> ustawienia = OdczytajPlik();
            ustawienia[klucz] = wartosc;
            // Existing keys are kept, the given key is added or replaced, and every pair is
            // written back as one key=value line.
            File.WriteAllLines(SciezkaPliku, ustawienia.Select(u => u.Key + "=" + u.Value));
        }

        private static Dictionary<string, string> OdczytajPlik()
        {
            Dictionary<string, string> ustawienia = new Dictionary<string, string>();
            if (!File.Exists(SciezkaPliku))
                return ustawienia;
            foreach (string linia in File.ReadAllLines(SciezkaPliku))
            {
                int znak = linia.IndexOf('=');
                // znak > 0 skips lines that have no '=' or that start with one. Only the first '='
                // splits, so "a=b=c" gives key "a" and value "b=c", and a later duplicate key
                // overwrites an earlier one.
                if (znak > 0)
                    ustawienia[linia.Substring(0, znak)] = linia.Substring(znak + 1);
            }
            return ustawienia;
        }
    }
}
