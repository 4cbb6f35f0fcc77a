/*
 * Tests importing a basket from CSV, through the FmImportKoszyk window or directly through
 * ZWSprzedaz.ImportujArtykulDoKoszyka, and saving a basket to a file that imports back to the same
 * rows. Odpowiadaj answers the modal windows a test opens: a file dialog gets the path typed in,
 * the import window runs its execute button, and any other window has its text added to okna
 * before being closed. Rejected lines are written to a differences file whose path PlikRoznic
 * reads from the last such message. Direct imports return a result array whose first element is
 * either a single error letter or "|"-separated fields of the new position.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SelroTro.Sprzedaz;
using SelroTro.Zwrotnica;
using Xunit;
using static SelroTro.Tests.Pomocnik;

namespace SelroTro.Tests
{
    // Import koszyka z pliku CSV (FmImportKoszyk, ZWSprzedaz.ImportujArtykulDoKoszyka) i zapis koszyka do pliku
    public class ImportTests
    {
        private const BindingFlags Prywatne = BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly ZWSprzedaz _ws = new ZWSprzedaz();

        // Okna modalne: okno pliku dostaje sciezke, FmImportKoszyk "Wykonaj" (z ustawieniem), MessageBox OK
        private static IDisposable Odpowiadaj(List<string> okna, string plik, Action<FmImportKoszyk> ustaw = null)
        {
            // The callback sees the same window more than once, so each window is handled only on
            // its first appearance.
            HashSet<Form> obsluzone = new HashSet<Form>();
            return Obsluguj(okno =>
            {
                if (!obsluzone.Add(okno))
                    return;
                if (okno is FmImportKoszyk import)
                {
                    ustaw?.Invoke(import);
                    // wyjatek zamyka okno importu: test konczy sie bledem, zamiast czekac na okno
                    import.BeginInvoke((Action)(() => { try { Wykonaj(import); } catch (TargetInvocationException) { import.Close(); } }));
                    return;
                }
                // Under Mono a file dialog is shown as a form whose private owner field holds the
                // FileDialog; forms without that field fall through to the generic answer.
                if (okno.GetType().GetField("owner", Prywatne)?.GetValue(okno) is FileDialog dialog)
                {
                    // okno pliku Mono: wpisanie nazwy i "Otworz"/"Zapisz" (albo "Anuluj")
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Prywatne).GetValue(dialog)).Text = plik;
                    // A null path presses Cancel instead of Open/Save.
                    typeof(FileDialog).GetMethod(plik == null ? "OnClickCancelButton" : "OnClickOpenSaveButton", Prywatne).Invoke(dialog, new object[] { null, EventArgs.Empty });
                    return;
                }
                okna.Add(TekstOkna(okno));
                // With a null path message boxes are also answered with Cancel.
                okno.DialogResult = plik == null ? DialogResult.Cancel : DialogResult.OK;
            });
        }

        private static void Wykonaj(FmImportKoszyk import)
        {
            Wywolaj(import, "btWykonaj_Click", null, EventArgs.Empty);
        }

        private static string Plik(params string[] linie)
        {
            // A fresh name per call keeps tests from reading each other's files.
            string plik = Path.Combine(Path.GetTempPath(), "import_" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllLines(plik, linie);
            return plik;
        }

        // Tresc pliku roznic z komunikatu "Utworzono plik z rozbieżnościami: <plik>"
        private static string[] PlikRoznic(List<string> okna)
        {
            string komunikat = okna.Last(o => o.Contains("rozbieżnościami"));
            // The path is everything after the first ": " in the last message that mentions
            // differences; Last throws if no such message was shown.
            return File.ReadAllLines(komunikat.Substring(komunikat.IndexOf(": ") + 2));
        }

        // Magazyn 2 z wlasnymi stanami testu: alternator 3, kaucja 2, klocki 4
        private static void StanyMagazynu2()
        {
            // ON CONFLICT resets reservations and issues too, so these stocks do not depend on
            // earlier runs.
            Baza.Polecenie("INSERT INTO stan_magazynowy (art_id, nr_magazynu, stan_calkowity) VALUES (4, 2, 3), (5, 2, 2), (10, 2, 4) " +
                "ON CONFLICT (art_id, nr_magazynu) DO UPDATE SET stan_calkowity = EXCLUDED.stan_calkowity, stan_rezerwacji = 0, stan_wz = 0");
        }

        private string[] Importuj(string prefiks, string indeks, decimal ilosc, ref int rezId, string dokument = "G", int kontrId = 0,
            bool zamOcz = false, bool utracona = false, bool uzupelnij = false, int nrMag = 1, string nazwa = "")
        {
            // rezId is passed by reference: 0 lets the first successful import create the
            // reservation, and later calls add to the same one.
            return _ws.ImportujArtykulDoKoszyka(prefiks, indeks, ilosc, nazwa, 0, 0, dokument, 1, kontrId, kontrId, 1, 1, nrMag, 1, zamOcz, utracona, false, ref rezId, uzupelnij, "");
        }

        [Fact]
        public void ImportKoszykaDodajeWierszeIZapisujeRoznice()
        {
            // pasek klinowy (14) nie ma stanu; linia urwana po prefiksie
            string plik = Plik("PREFIKS;INDEKS;ILOŚĆ", "BOS;0986452041;2", "NGK;BKR6E;4", "XXX;NIEMA;1", "URW", "BOS;1987947605;5");
            List<string> okna = new List<string>();
            FmKoszyk koszyk = Program.UtworzKoszyk(new string[0]);
            using (Odpowiadaj(okna, plik))
                Wywolaj(koszyk, "OnButtonImportKoszykaClick", null, EventArgs.Empty);

            int rezId = Pole<int>(koszyk, "_rezerwacjaId");
            Assert.True(rezId > 0);
            // Of the five data lines only two give positions; the last line's article (14) is
            // stored as a lost sale of 5 and also listed as a difference.
            Assert.Equal(2L, Baza.Wartosc("SELECT count(*) FROM pozycja WHERE dokmag_id = @p0", rezId));
            Assert.Equal(5m, Baza.Wartosc("SELECT ilosc FROM sprzedaz_utracona WHERE art_id = 14 AND dokmag_id = @p0", rezId));
            string[] roznice = PlikRoznic(okna);
            Assert.Contains("XXX;NIEMA;1;0;Nie znaleziono kartoteki artykułu", roznice);
            Assert.Contains("URW;;0;0;Prawdopodobny błąd konwersji", roznice);
            Assert.Contains("BOS;1987947605;5;0;Brak wystarczającej ilości artykułu", roznice);
            Assert.Equal(2, Pole<Komponenty.TreeList.ContainerListView>(koszyk, "ContainerListViewKoszyk").Items.Count);
        }

        [Fact]
        public void DoPlikuZapisujeKoszykKtoryWracaImportem()
        {
            List<string> okna = new List<string>();
            FmKoszyk koszyk = Program.UtworzKoszyk(new string[0]);
            using (Odpowiadaj(okna, Plik("BOS;0986452041;2", "NGK;BKR6E;4")))
                Wywolaj(koszyk, "OnButtonImportKoszykaClick", null, EventArgs.Empty);
            string eksport = Path.Combine(Path.GetTempPath(), "eksport_" + Guid.NewGuid().ToString("N") + ".csv");
            using (Odpowiadaj(okna, eksport))
                Wywolaj(koszyk, "OnButtonDoPlikuClick", null, EventArgs.Empty);

            string[] linie = File.ReadAllLines(eksport);
            Assert.Equal("PREFIKS;INDEKS;ILOŚĆ", linie[0]);
            // The export has the header line plus one line for each of the two imported positions.
            Assert.Equal(3, linie.Length);

            FmKoszyk drugi = Program.UtworzKoszyk(new string[0]);
            using (Odpowiadaj(okna, eksport))
                Wywolaj(drugi, "OnButtonImportKoszykaClick", null, EventArgs.Empty);
            // Reimporting the exported file into a second basket must give the same article and
            // quantity pairs.
            Assert.Equal(
                Baza.Tabela("SELECT art_id, ilosc FROM pozycja WHERE dokmag_id = @p0 ORDER BY art_id", Pole<int>(koszyk, "_rezerwacjaId")).Rows.Cast<System.Data.DataRow>().Select(r => r[0] + "|" + r[1]),
                Baza.Tabela("SELECT art_id, ilosc FROM pozycja WHERE dokmag_id = @p0 ORDER BY art_id", Pole<int>(drugi, "_rezerwacjaId")).Rows.Cast<System.Data.DataRow>().Select(r => r[0] + "|" + r[1]));
        }

        [Fact]
        public void NaglowekWyznaczaKolumnyPliku()
        {
            // kolumny w innej kolejnosci, z nazwa, cena i docelowo; bez klienta (detal)
            List<string> okna = new List<string>();
            // The header gives the column order, so the first row yields quantity 2, a changed
            // name, price 33.50 and docelowo F; a given price marks the position sztywna_cena.
            FmImportKoszyk import = new FmImportKoszyk(new[] { "2;MOJA NAZWA;0986452041;33.50;F;BOS", "1;;NIEMA;;;XXX", "1;;KAUCJA-ALT;;;REG" },
                1, null, "", "ILOŚĆ;NAZWA;INDEKS;CENA;DOCELOWO;PREFIKS", 1, 0, 0);
            using (Odpowiadaj(okna, ""))
                Wykonaj(import);

            Assert.True(import.rez_id > 0);
            System.Data.DataRow poz = Baza.Tabela("SELECT * FROM pozycja WHERE dokmag_id = @p0", import.rez_id).Rows[0];
            Assert.Equal(new object[] { 1, 2m, 33.5m, "F", "MOJA NAZWA", "T" },
                new[] { poz["art_id"], poz["ilosc"], poz["cena"], poz["docelowo"], poz["zmieniona_nazwa"], poz["sztywna_cena"] });
            string[] roznice = PlikRoznic(okna);
            Assert.Contains("XXX;NIEMA;1;0;Nie znaleziono kartoteki artykułu", roznice);
            // Core articles are refused on import because they are added together with their main
            // article.
            Assert.Contains("REG;KAUCJA-ALT;1;0;Regeneracje dodawane są automatycznie", roznice);
        }

        [Fact]
        public void BezNaglowkaKolumnyDomyslne()
        {
            List<string> okna = new List<string>();
            // Without a header the default column order is prefix, index, quantity. Only the
            // unknown article appears as a difference; the empty line and the zero-quantity line
            // do not.
            FmImportKoszyk import = new FmImportKoszyk(new[] { "XXX;NIEMA;3;NAZWA;10;0;G", "", "BOS;0986452041;0" }, 1, null, "", "", 1, 0, 0);
            using (Odpowiadaj(okna, ""))
                Wykonaj(import);

            Assert.Equal(new[] { "PREFIKS;INDEKS;ILOSC;ILOSC ZAMÓWIONA;UWAGI", "XXX;NIEMA;3;0;Nie znaleziono kartoteki artykułu" }, PlikRoznic(okna));
        }

        [Fact]
        public void LiteryBledow()
        {
            int rezId = 0;
            Assert.Equal("R", Importuj("XXX", "NIEMA", 1, ref rezId)[0]);
            Assert.Equal("K", Importuj("REG", "KAUCJA-ALT", 1, ref rezId)[0]);
            Assert.Equal("K", Importuj("reg", "kaucja-alt", 1, ref rezId)[0]);
            Assert.Equal("T", Importuj("BOS", "0092S50070", 1, ref rezId)[0]);
            Assert.Equal("F", Importuj("INN", "REKLAMA-01", 1, ref rezId)[0]);
            // None of these imports succeeded, so no reservation was created.
            Assert.Equal(0, rezId);

            int reklamowa = 0;
            // Document type "5" creates a reklamowa document; a regular article then added to it
            // returns "E".
            Assert.True(char.IsDigit(Importuj("INN", "REKLAMA-01", 1, ref reklamowa, "5")[0][0]));
            Assert.True((bool)Baza.Wartosc("SELECT reklamowa FROM dokument_mag WHERE dokmag_id = @p0", reklamowa));
            Assert.Equal("E", Importuj("BOS", "0986452041", 1, ref reklamowa)[0]);

            // Without the CENNIKI parameter the import returns "B"; finally puts the parameter
            // back for other tests.
            Baza.Polecenie("DELETE FROM parametr WHERE klucz = 'CENNIKI'");
            try
            {
                Assert.Equal("B", Importuj("BOS", "0986452041", 1, ref rezId)[0]);
            }
            finally
            {
                Baza.Polecenie("INSERT INTO parametr (klucz, wartosc) VALUES ('CENNIKI', 'T')");
            }
        }

        [Fact]
        public void BrakStanuZamowienieOczekujaceIRegeneracja()
        {
            // alternator: 3 zarezerwowane, kaucji tylko 2, brakujace 2 jako pozycja oczekujaca klienta 1
            StanyMagazynu2();
            int rezId = 0;
            string[] wynik = Importuj("BOS", "0986041510", 5, ref rezId, "F", 1, zamOcz: true, nrMag: 2, nazwa: "ALTERNATOR");

            string[] poz = wynik[0].Split('|'), reg = wynik[1].Split('|'), ocz = wynik[2].Split('|');
            // Three alternators are reserved, the core also gets 2, and the 2 missing alternators
            // go to a waiting position; both stocks in warehouse 2 end at zero.
            Assert.Equal(new[] { "3", "4", "2", "5", "2" }, new[] { poz[1], poz[2], reg[1], reg[2], ocz[1] });
            Assert.Equal(new[] { 0m, 0m }, new[] { Dostepne(4, 2), Dostepne(5, 2) });
            Assert.Equal(int.Parse(reg[0]), Baza.Wartosc("SELECT reg_id FROM pozycja WHERE poz_id = @p0", int.Parse(poz[0])));
            Assert.Equal("ALTERNATOR", Baza.Wartosc("SELECT zmieniona_nazwa FROM pozycja WHERE poz_id = @p0", int.Parse(poz[0])));
            Assert.Equal("", Baza.Wartosc("SELECT zmieniona_nazwa FROM pozycja WHERE poz_id = @p0", int.Parse(reg[0])));
            System.Data.DataRow oczekujaca = Baza.Tabela("SELECT p.id_powiazanej, d.typ, d.kontr_id FROM pozycja p JOIN dokument_mag d USING (dokmag_id) WHERE poz_id = @p0", int.Parse(ocz[0])).Rows[0];
            Assert.Equal(new object[] { rezId, "O", 1 }, oczekujaca.ItemArray);
        }

        [Fact]
        public void BrakStanuBezAkcjiZastepnikIUzupelnienie()
        {
            // pompy 8 nie ma w magazynie 2: bierze sie zastepnik 9; bez akcji rezerwuje to, co jest
            StanyMagazynu2();
            int rezId = 0;
            // The requested pump has no stock in warehouse 2, so its substitute (article 9) is
            // reserved, and the result ends with its prefix and index.
            Assert.EndsWith("|9|BOS|1987946420", Importuj("BOS", "1987946400", 1, ref rezId, nrMag: 2)[0]);

            string[] wynik = Importuj("BOS", "0986494034", 6, ref rezId, nrMag: 2);
            // Six requested with four in stock and no action chosen: four are reserved and the
            // core and waiting parts stay empty.
            Assert.Equal(new[] { "4", "0|0|0", "0|0" }, new[] { wynik[0].Split('|')[1], wynik[1], wynik[2] });
            Assert.Equal(0m, Dostepne(10, 2));

            // swieca: ilosc sprzedazna 4, z 3 uzupelnione do 4
            Assert.Equal("4", Importuj("NGK", "BKR6E", 3, ref rezId, uzupelnij: true, nrMag: 2)[0].Split('|')[1]);
        }
    }
}
