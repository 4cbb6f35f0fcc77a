/*
 * Gathers global settings and helpers. Most properties go through Parametr, which loads the
 * parametr table into a static cache on first use. Flaga counts only "T" as true, and the numeric
 * properties parse the text again on every access. A few properties query the database or the
 * environment directly, and three methods named like Win32 window calls act on WinForms forms
 * instead. The branch, the margin mode and the logged-in user id are shared static state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelroTro.ObiektyDanych;
using SelroTro.Zwrotnica;

namespace SelroTro.Ogolne
{
    // Globalne ustawienia ERP (tabela parametr) i funkcje pomocnicze
    public static class CLOgolne
    {
        private static Dictionary<string, string> _parametry;

        public static int AktualnieWybranaFilia { get; set; }

        // Katalog danych uzytkownika (ustawienia lokalne, wydruki, raporty)
        public static string KatalogDanych
        {
            get
            {
                string katalog = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SelroTro");
                // Computed on each access; CreateDirectory does nothing when the folder exists, so
                // callers get a folder that exists.
                Directory.CreateDirectory(katalog);
                return katalog;
            }
        }

        public static bool ArtykulyWKoszyku => Flaga("ArtykulyWKoszyku");

        public static bool BlokadaPgNip => Flaga("BlokadaPgNip");

        public static bool BlokadaSplatyKartaGotowka => Flaga("BlokadaSplatyKartaGotowka");

        /// <summary>
        /// Parsed with the invariant culture, so the stored value needs a dot as its decimal
        /// separator, e.g. "150.50". A missing key gives 0 and a value that cannot be parsed throws
        /// FormatException.
        /// </summary>
        public static decimal BlokadaSplatyKwota => decimal.Parse(Parametr("BlokadaSplatyKwota", "0"), CultureInfo.InvariantCulture);

        public static bool DokSpGotowka => Flaga("DokSpGotowka");

        public static bool DrukarkaIglowa => Flaga("DrukarkaIglowa");

        public static bool DrukujDodatkowaKopieWZTrasa => Flaga("DrukujDodatkowaKopieWZTrasa");

        public static bool DrukujKopieFaktury => Flaga("DrukujKopieFaktury");

        public static bool DrukujKopieWz => Flaga("DrukujKopieWz");

        public static bool IsActiveMinLogic => Flaga("IsActiveMinLogic");

        public static bool IsIconic(IntPtr hWnd)
        {
            // hWnd must belong to a Form of this process. For other windows Control.FromHandle
            // returns null, which leads to a NullReferenceException, and a control that is not a
            // Form fails the cast.
            return ((Form)Control.FromHandle(hWnd)).WindowState == FormWindowState.Minimized;
        }

        public static bool KalkulatorReszty => Flaga("KalkulatorReszty");

        public static int KontrKasaPG => int.Parse(Parametr("KontrKasaPG", "0"));

        public static bool KontrolaRegeneracji => Flaga("KontrolaRegeneracji");

        public static bool KsztaltowanieCenyRabat => Flaga("KsztaltowanieCenyRabat");

        public static bool ListyPrzewozowe => Flaga("ListyPrzewozowe");

        /// <summary>
        /// Toggled by CLObiekty.ZmienMarzaNarzut; it starts as Margines.
        /// </summary>
        public static MarzaNarzut MarzaNarzut { get; set; } = MarzaNarzut.Margines;

        public static string NazwaKomputera => Environment.MachineName;

        public static Dictionary<int, bool> ObslugaTerminaliMagazyn
        {
            get
            {
                Dictionary<int, bool> obsluga = new Dictionary<int, bool>();
                // Queried on every access rather than cached; a repeated nr_magazynu would make
                // Add throw.
                foreach (DataRow dr in Baza.Tabela("SELECT nr_magazynu, obsluga_terminali FROM magazyn").Rows)
                    obsluga.Add(Convert.ToInt32(dr["nr_magazynu"]), Convert.ToBoolean(dr["obsluga_terminali"]));
                return obsluga;
            }
        }

        public static bool PokazUwagiKontrahenta => Flaga("PokazUwagiKontrahenta");

        public static bool PokazZadluzenieKontrahenta => Flaga("PokazZadluzenieKontrahenta");

        public static bool PowiadomienieOPobraniuPlatnosci => Flaga("PowiadomienieOPobraniuPlatnosci");

        public static int PrzeliczanieDokumentow => int.Parse(Parametr("PrzeliczanieDokumentow", "0"));

        // Cyfra kontrolna kodu EAN-8 / EAN-13 (litery na poczatku, np. "MP", "PBR", sa pomijane)
        public static bool PrzeliczSumeKontrolna(string kodKreskowy)
        {
            // Only uppercase A–Z are trimmed, and only from the start, so "MP96385074" is checked
            // as "96385074", while a lowercase prefix fails the digit test.
            string kod = kodKreskowy.TrimStart("ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToCharArray());
            if ((kod.Length != 8 && kod.Length != 13) || !kod.All(c => c >= '0' && c <= '9'))
                return false;
            int suma = 0;
            // Weights run 3,1,3,… starting from the digit left of the check digit. For "96385074":
            // 7·3+0+5·3+8+3·3+6+9·3 = 86, and (10−6)%10 = 4 matches the last digit.
            for (int i = 0; i < kod.Length - 1; i++)
                suma += (kod[kod.Length - 2 - i] - '0') * (i % 2 == 0 ? 3 : 1);
            return (10 - suma % 10) % 10 == kod[kod.Length - 1] - '0';
        }

        public static bool PytajRodzajLZDetal => Flaga("PytajRodzajLZDetal");

        /// <summary>
        /// The default KatalogDanych is evaluated, creating the folder, even when the parameter
        /// exists, because arguments are evaluated before the call.
        /// </summary>
        public static string SciezkaRaportow => Parametr("SciezkaRaportow", KatalogDanych);

        public static bool SetForegroundWindow(IntPtr hWnd)
        {
            ((Form)Control.FromHandle(hWnd)).Activate();
            return true;
        }

        // nCmdShow 9 = przywroc okno
        public static bool ShowWindowAsync(IntPtr hWnd, int nCmdShow)
        {
            // Any other nCmdShow is ignored, and true is returned either way.
            if (nCmdShow == 9)
                ((Form)Control.FromHandle(hWnd)).WindowState = FormWindowState.Normal;
            return true;
        }

        public static int SposobPodsumowania => int.Parse(Parametr("SposobPodsumowania", "0"));

        public static bool UstawFilieKontrahenta => Flaga("UstawFilieKontrahenta");

        /// <summary>
        /// Needs CLUzytkownik.Zaloguj to have run; before that Uzytkownik is null and this throws
        /// NullReferenceException.
        /// </summary>
        public static int UzytkownikSprzedazyId => CLUzytkownik.Uzytkownik.Uzyt_id;

        public static int WalutaDomyslna => int.Parse(Parametr("WalutaDomyslna", "1"));

        public static bool ZapamietajWystawianieDokumentowZKoszyka => Flaga("ZapamietajWystawianieDokumentowZKoszyka");

        private static bool Flaga(string klucz)
        {
            // Missing keys default to "N", and the comparison is exact, so "t" or "TAK" count as
            // false.
            return Parametr(klucz, "N") == "T";
        }

        private static string Parametr(string klucz, string domyslna)
        {
            // The table is loaded only on the first call, and nothing here clears the cache, so
            // later changes to parametr are not seen by this class.
            if (_parametry == null)
            {
                _parametry = new Dictionary<string, string>();
                foreach (DataRow dr in Baza.Tabela("SELECT klucz, wartosc FROM parametr").Rows)
                    _parametry[dr["klucz"].ToString()] = dr["wartosc"].ToString();
            }
            string wartosc;
            return _parametry.TryGetValue(klucz, out wartosc) ? wartosc : domyslna;
        }
    }
}
