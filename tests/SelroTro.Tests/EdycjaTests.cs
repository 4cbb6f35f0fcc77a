/*
 * Tests that edit basket positions of a reservation, both through the properties windows of an
 * open FmKoszyk and through the ZWSprzedaz and ZWPozycje calls behind them. Each test builds its
 * rows in the shared database, performs an edit, then reads pozycja columns back with Pole and
 * checks free stock with Dostepne. Wlasciwosci drives the window path: it selects list rows,
 * triggers the properties button and runs the test's action inside the window once it appears.
 * Stock changes are made against the same database the other tests use, so a test that leaves a
 * reservation raised puts it back itself.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SelroTro.DokumentPanel.ZamowienieOczekujace;
using SelroTro.FormatkiOgolne;
using SelroTro.Komponenty.TreeList;
using SelroTro.ObiektyDanych;
using SelroTro.Sprzedaz;
using SelroTro.Zwrotnica;
using Xunit;
using static SelroTro.Tests.Pomocnik;

namespace SelroTro.Tests
{
    // Edycja pozycji koszyka: ilosc (z regeneracja i oczekujaca), kilka pozycji naraz, powiazanie z dostawa, pozycja oczekujaca
    public class EdycjaTests
    {
        // pozycja RZ z cena 100, cena zakupu 60, stan rezerwacji podniesiony
        private static int Pozycja(int rez, int art, decimal ilosc, string docelowo)
        {
            // Price 100 with purchase price 60 gives the margins checked below: linking to a
            // delivery bought at 25 gives (100 - 25) / 100 = 75.
            return Pomocnik.Pozycja(rez, art, ilosc, docelowo, cena: 100, cenaZakupu: 60);
        }

        private static object Pole(string kolumna, int pozId)
        {
            // The column name is spliced into the SQL text and only the id is a parameter, so pass
            // literal column names only.
            return Baza.Wartosc("SELECT " + kolumna + " FROM pozycja WHERE poz_id = @p0", pozId);
        }

        private static string[] Aktualizuj(int art, int pozId, int rez, decimal stara, decimal nowa, bool oczekujace, decimal cena = 100)
        {
            // The same price goes into both price arguments, and the last bool pair is oczekujace
            // and its negation. The result is an array of "|"-separated strings: element 0 holds
            // the position id and its new quantity, element 2 the id and quantity of a created
            // waiting position.
            return new ZWSprzedaz().AktualizujRezerwacjeArtykuluNaMagazynie(art, pozId, 1, stara, nowa, 1, cena, cena, "BOS", 1, rez, 1, 5, 'N', 'F', "", "uwagi", oczekujace, !oczekujace, 1, false, false, false);
        }

        [Fact]
        public void WlasciwosciPozycjiWKoszyku()
        {
            int rez = Rezerwacja(1);
            int swiece = Pozycja(rez, 3, 4, "F");
            int akumulator = Pozycja(rez, 12, 1, "F");
            int filtr = Pozycja(rez, 1, 2, "F");
            int alternator = Pozycja(rez, 4, 3, "F"); // z wkladem regeneracyjnym (art 5)
            int wklad = Pozycja(rez, 5, 3, "F");
            // Linking the alternator to its core through reg_id makes later quantity edits of the
            // alternator carry the core along, as checked after the waiting-order step.
            new ZWSprzedaz().OznaczRegIdNaPozycji(alternator, wklad);
            // A separate type 'O' document with a position pointing back to the reservation
            // through id_powiazanej; the basket lists it as a waiting position and opens
            // FmEdycjaPozycji for it instead of FmWlasciwosciPozycji.
            int dokOcz = Convert.ToInt32(Baza.Wartosc("INSERT INTO dokument_mag (typ, filia_id, nr_magazynu, kontr_id, nr_waluty) VALUES ('O', 1, 1, 1, 1) RETURNING dokmag_id"));
            int ocz = Convert.ToInt32(Baza.Wartosc("INSERT INTO pozycja (dokmag_id, art_id, ilosc, cena, docelowo, id_powiazanej) VALUES (@p0, 14, 3, 45, 'F', @p1) RETURNING poz_id", dokOcz, rez));
            FmKoszyk koszyk;
            using (Pomocnik.Odpowiadaj(DialogResult.OK)) // uwagi kontrahenta
            {
                koszyk = Program.UtworzKoszyk(new[] { rez.ToString() });
                koszyk.Show();
                Application.DoEvents();
            }
            ContainerListView lista = Pomocnik.Pole<ContainerListView>(koszyk, "ContainerListViewKoszyk");
            // Snapshots taken before any edit. alternatory is the 3 already on the position plus
            // whatever is still free, never below 3; for example, with 7 free it is 10, so asking
            // for 12 leaves 2 over.
            decimal dostepne = Dostepne(3);
            decimal alternatory = 3 + Math.Max(0, Dostepne(4));

            // jedna pozycja: ilosc 4 -> 8 (ilosc sprzedazna 4)
            Wlasciwosci<FmWlasciwosciPozycji>(koszyk, lista, new[] { swiece }, fm => { fm.UstawIlosc(8); fm.Zapisz(); });
            Assert.Equal(8m, Pole("ilosc", swiece));
            // Raising the quantity from 4 to 8 reserves 4 more, so free stock falls by exactly 4.
            Assert.Equal(dostepne - 4, Dostepne(3));

            // trzy pozycje: docelowo paragon, akumulator (tylko na fakture) zostaje na fakturze
            Wlasciwosci<FmWlasciwosciPozycji>(koszyk, lista, new[] { swiece, akumulator, filtr }, fm =>
            {
                // Pressing Ctrl+A twice switches the mode and back, so the handler runs but the
                // saved values are unchanged.
                for (int i = 0; i < 2; i++) // Ctrl+A: marza/narzut i z powrotem, bez ceny w oknie kilku pozycji
                    Wywolaj(fm, "FmWlasciwosciPozycji_KeyDown", null, new KeyEventArgs(Keys.Control | Keys.A));
                Pomocnik.Pole<RadioButton>(fm, "rbPrzymiarka").Checked = true;
                fm.Zapisz();
            });
            Assert.Equal(new object[] { "G", "F", "G" }, new[] { swiece, akumulator, filtr }.Select(p => Pole("docelowo", p)));
            // docelowo_save is static and survives closing the window, so without this reset later
            // windows would start with the paragon choice.
            FmWlasciwosciPozycji.docelowo_save = ""; // okno pamieta wybor docelowo miedzy otwarciami

            // dziennik zmian i wybor dostawy (PZ/1/2026, 25 zl): marza od ceny z dostawy
            Wlasciwosci<FmWlasciwosciPozycji>(koszyk, lista, new[] { filtr }, fm =>
            {
                Pomocnik.Pole<Button>(fm, "btHistoria").PerformClick();
                // The delivery window is answered by Wlasciwosci clicking btWybierz, which links
                // the first delivery position; margin becomes (100 - 25) / 100 = 75.
                Pomocnik.Pole<Button>(fm, "btWyborDost").PerformClick();
                fm.Zapisz();
            });
            Assert.Equal(1, Pole("poz_id_pz", filtr));
            Assert.Equal(1, Wiersz(lista, filtr).PozIdPz);
            Assert.Equal(75m, Pole("marza_wz", filtr));

            // ilosc ponad stan artykulu z wkladem regeneracyjnym: reszta jako zamowienie oczekujace
            Wlasciwosci<FmWlasciwosciPozycji>(koszyk, lista, new[] { alternator }, fm =>
            {
                fm.UstawIlosc(alternatory + 2);
                Pomocnik.Pole<RadioButton>(fm, "rbZamowienieOczekujace").Checked = true;
                fm.Zapisz();
            });
            // The position is capped at what could be reserved, the linked core follows the full
            // requested quantity, and the 2 over become a separate waiting row for article 4.
            Assert.Equal(alternatory, Pole("ilosc", alternator));
            Assert.Equal(alternatory + 2, Pole("ilosc", wklad));
            CLArtykulWKoszyku oczekujacy = lista.Items.Cast<ContainerListViewItem>().Select(it => (CLArtykulWKoszyku)it.Tag).Single(a => a.ZamowienieOczekujace && a.Artykul.Art_id == 4);
            Assert.Equal(2m, Pole("ilosc", oczekujacy.PozId));
            // The reservation raised by this test is released by hand so the stock of article 4
            // seen by other tests is not changed.
            Baza.Polecenie("UPDATE stan_magazynowy SET stan_rezerwacji = stan_rezerwacji - @p0 WHERE art_id = 4 AND nr_magazynu = 1", alternatory); // stan dla innych testow

            // pozycja oczekujaca: osobne okno
            Wlasciwosci<FmEdycjaPozycji>(koszyk, lista, new[] { ocz }, fm =>
            {
                // The waiting position is saved through its own window, and both the database and
                // the list row must show the new quantity.
                Pomocnik.Pole<NumericUpDown>(fm, "edIlosc").Value = 5;
                Pomocnik.Pole<Button>(fm, "btZapisz").PerformClick();
            });
            Assert.Equal(5m, Pole("ilosc", ocz));
            Assert.Equal(5m, Wiersz(lista, ocz).Ilosc);
            koszyk.Close();
        }

        private static CLArtykulWKoszyku Wiersz(ContainerListView lista, int pozId)
        {
            // First throws when no row has that id, which fails the test.
            return lista.Items.Cast<ContainerListViewItem>().Select(it => (CLArtykulWKoszyku)it.Tag).First(a => a.PozId == pozId);
        }

        // Zaznacza pozycje i otwiera ich wlasciwosci; okno T obsluguje akcja, pozostale okna (komunikaty) dostaja OK
        private static void Wlasciwosci<T>(FmKoszyk koszyk, ContainerListView lista, int[] pozIds, Action<T> akcja) where T : Form
        {
            // Every row is set, so rows not listed are deselected and only the given ids reach the
            // properties window.
            foreach (ContainerListViewItem it in lista.Items)
                it.Selected = pozIds.Contains(((CLArtykulWKoszyku)it.Tag).PozId);
            // The window callback can run again for the same window, so obsluzone lets the action
            // start only once; later T windows get no answer at all.
            bool obsluzone = false;
            Exception blad = null;
            using (Obsluguj(okno =>
            {
                if (okno is T && !obsluzone)
                {
                    obsluzone = true;
                    // po powrocie z Tick, zeby timer odpowiadal na komunikaty okna; wyjatek zamyka okno i konczy test bledem
                    okno.BeginInvoke((Action)(() => { try { akcja((T)okno); } catch (Exception ex) { blad = ex; okno.Close(); } }));
                }
                else if (okno is FmWyborDostawy)
                    Pomocnik.Pole<Button>(okno, "btWybierz").PerformClick();
                else if (!(okno is T))
                    okno.DialogResult = DialogResult.OK;
            }))
                Wywolaj(koszyk, "OnButtonWlasciwosciClick", null, null);
            // Both checks are needed: obsluzone proves the expected window opened, and blad
            // carries an exception thrown on the window's thread back to the test.
            Assert.True(obsluzone);
            Assert.Null(blad);
        }

        [Fact]
        public void IloscWGoreIWDolZRegeneracjaIOczekujaca()
        {
            int rez = Rezerwacja(1);
            int poz = Pozycja(rez, 4, 1, "F"); // alternator z wkladem regeneracyjnym (art 5)
            int reg = Pozycja(rez, 5, 1, "F");
            ZWSprzedaz zw = new ZWSprzedaz();
            Assert.True(zw.OznaczRegIdNaPozycji(poz, reg));
            Assert.Equal(reg, Pole("reg_id", poz));

            // wiecej, niz jest: reszta na pozycje oczekujaca; regeneracja idzie za iloscia, jak robi to okno
            decimal dostepne = Dostepne(4);
            // Asking for 2 more than can be reserved, at price 120 with oczekujace on: the
            // position gets 1 + dostepne and a waiting position takes the remaining 2.
            string[] wynik = Aktualizuj(4, poz, rez, 1, 1 + dostepne + 2, true, 120);
            Assert.Equal(poz + "|" + (1 + dostepne).ToString("0.##"), wynik[0]);
            Assert.Equal("0|0|5", wynik[1]);
            int ocz = int.Parse(wynik[2].Split('|')[0]);
            Assert.Equal("2", wynik[2].Split('|')[1]);
            Assert.Equal(rez, Pole("id_powiazanej", ocz));
            // Only the article that got a waiting position reports one; article 3 has none.
            Assert.True(zw.SprawdzOczekujace(1, 4));
            Assert.False(zw.SprawdzOczekujace(1, 3));
            Assert.Equal(0m, Dostepne(4));
            Assert.Equal(50m, Pole("marza_wz", poz)); // (120 - 60) / 120
            // The core quantity is raised separately to 3, following the alternator as the window
            // does.
            Assert.Equal(reg + "|3", Aktualizuj(5, reg, rez, 1, 3, false)[0]);

            // mniej: zwalnia stan
            decimal dostepneReg = Dostepne(5);
            // Lowering both quantities releases their reservations: article 4 returns to its
            // earlier free stock and the core gains back the 2 it took.
            Assert.Equal(poz + "|1", Aktualizuj(4, poz, rez, 1 + dostepne, 1, false)[0]);
            Assert.Equal(reg + "|1", Aktualizuj(5, reg, rez, 3, 1, false)[0]);
            Assert.Equal(dostepne, Dostepne(4));
            Assert.Equal(dostepneReg + 2, Dostepne(5));
            Assert.Equal(1m, Pole("ilosc", poz));

            // pozycji juz nie ma
            Assert.Equal("B|0|0", Aktualizuj(4, 0, rez, 1, 2, false)[0]);
        }

        [Fact]
        public void ZestawZmieniaSkladniki()
        {
            int rez = Rezerwacja(1);
            // A set position (article 6) with component rows built from zestaw_skladnik, and the
            // component reservations raised by hand as the basket would do.
            int zestaw = Convert.ToInt32(Baza.Wartosc("INSERT INTO pozycja (dokmag_id, art_id, ilosc, cena, docelowo) VALUES (@p0, 6, 1, 90, 'F') RETURNING poz_id", rez));
            Baza.Polecenie("INSERT INTO pozycja (dokmag_id, art_id, ilosc, poz_id_zestawu) SELECT @p0, art_id_skladnika, ilosc, @p1 FROM zestaw_skladnik WHERE art_id_zestawu = 6", rez, zestaw);
            Baza.Polecenie("UPDATE stan_magazynowy s SET stan_rezerwacji = stan_rezerwacji + z.ilosc FROM zestaw_skladnik z WHERE z.art_id_zestawu = 6 AND s.art_id = z.art_id_skladnika AND s.nr_magazynu = 1");
            decimal filtry = Dostepne(2);

            string[] wynik = new ZWSprzedaz().AktualizujRezerwacjeZestawuNaMagazynie(6, zestaw, 1, 1, 3, 1, 80, "INN", 1, rez, 0, 'N', 'G', "", "", 1, false, false);

            // Raising the set from 1 to 3 gives component article 2 a quantity of 3, so it takes 1
            // per set, and its free stock falls by the 2 extra.
            Assert.Equal(new[] { zestaw + "|3" }, wynik);
            Assert.Equal(filtry - 2, Dostepne(2));
            Assert.Equal(3m, Baza.Wartosc("SELECT ilosc FROM pozycja WHERE poz_id_zestawu = @p0 AND art_id = 2", zestaw));
        }

        [Fact]
        public void KilkaPozycjiNaraz()
        {
            int rez = Rezerwacja(1);
            int zwykly = Pozycja(rez, 1, 1, "F");
            int tylkoFaktura = Pozycja(rez, 12, 1, "F");
            int regeneracja = Pozycja(rez, 5, 1, "F");
            // Each row is "id|price|discount|flag"; prices use a space for thousands and a comma
            // for decimals, so "1 234,50" is stored as 1234.5. The core row's 999,00 and T are
            // ignored, the invoice-only article keeps F but takes its new price.
            string[] wiersze = { zwykly + "|1 234,50|10,00|N", tylkoFaktura + "|200,00|0,00|N", regeneracja + "|999,00|0,00|T" };

            Assert.True(new ZWPozycje().EdytujPozycjeRezerwacjiMulti(wiersze, 'G', 'T', 1));

            Assert.Equal("G", Pole("docelowo", zwykly));
            Assert.Equal(1234.5m, Pole("cena", zwykly));
            Assert.Equal(10m, Pole("rabat_procentowy", zwykly));
            Assert.Equal("T", Pole("sztywna_cena", zwykly));
            Assert.Equal("F", Pole("docelowo", tylkoFaktura));
            Assert.Equal(200m, Pole("cena", tylkoFaktura));
            Assert.Equal("G", Pole("docelowo", regeneracja));
            Assert.Equal(100m, Pole("cena", regeneracja));
            Assert.Equal("N", Pole("sztywna_cena", regeneracja));

            // Passing 'B' for both switches leaves docelowo and sztywna_cena as they were and
            // changes only the row values.
            Assert.True(new ZWPozycje().EdytujPozycjeRezerwacjiMulti(new[] { zwykly + "|50|0|N" }, 'B', 'B', 1));
            Assert.Equal("G", Pole("docelowo", zwykly));
            Assert.Equal("T", Pole("sztywna_cena", zwykly));
            // A row for position id 0 makes the whole call return false.
            Assert.False(new ZWPozycje().EdytujPozycjeRezerwacjiMulti(new[] { "0|1|0|N" }, 'B', 'B', 1));
        }

        [Fact]
        public void PowiazanieZDostawaZmieniaMarze()
        {
            int rez = Rezerwacja(1);
            int poz = Pozycja(rez, 1, 1, "F");
            ZWPozycje zw = new ZWPozycje();

            // Linking to delivery position 1 (purchase price 25) recalculates the margin to 75.
            Assert.False(zw.AktualizujPowiazaniePozycjiZDostawaIAktualizujMarze(poz, 1, 1).HasError); // PZ/1/2026, 25 zl
            Assert.Equal(1, zw.OdczytajPowiazanieZDostawa(poz));
            Assert.Equal(25m, zw.QueryGoodsReceiptEntryPurchasePrice(1));
            Assert.Equal("PZ/1/2026", zw.ZwrocNumerDokumentuZrodlaSprzedazyPozycji(poz));
            Assert.Equal(75m, Pole("marza_wz", poz));

            // Delivery position 2 belongs to another article, so the link is refused with an
            // error.
            Assert.True(zw.AktualizujPowiazaniePozycjiZDostawaIAktualizujMarze(poz, 2, 1).HasError); // dostawa innego artykulu
            // Passing null removes the link; reading it back then gives 0 and the source document
            // number becomes an empty string.
            Assert.False(zw.AktualizujPowiazaniePozycjiZDostawaIAktualizujMarze(poz, null, 1).HasError);
            Assert.Equal(0, zw.OdczytajPowiazanieZDostawa(poz));
            Assert.Equal("", zw.ZwrocNumerDokumentuZrodlaSprzedazyPozycji(poz));
        }
    }
}
