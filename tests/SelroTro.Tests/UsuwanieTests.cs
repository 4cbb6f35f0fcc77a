using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SelroTro.Komponenty.TreeList;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;
using SelroTro.Sprzedaz;
using SelroTro.Zwrotnica;
using Xunit;

namespace SelroTro.Tests
{
    // Usuwanie pozycji z koszyka, czyszczenie koszyka i wlasne polecenia listy
    public class UsuwanieTests
    {
        [Fact]
        public void UsuwanieWKoszykuWedlugPrawIWyczyszczenie()
        {
            int rez = Rezerwacja();
            int zwykla = Pozycja(rez, 1, 2, 1);
            int kaucja = Pozycja(rez, 5, 1, 1);
            int alternator = Pozycja(rez, 4, 1, 1);
            Baza.Polecenie("UPDATE pozycja SET reg_id = @p0 WHERE poz_id = @p1", kaucja, alternator);
            int obcaBezpraw = Pozycja(rez, 3, 4, 2);
            int oczekujaca = Oczekujaca(rez, 14);
            decimal stan1 = Rezerwacje(1), stan3 = Rezerwacje(3), stan4 = Rezerwacje(4), stan5 = Rezerwacje(5);

            FmKoszyk koszyk = Program.UtworzKoszyk(new[] { rez.ToString() });
            ContainerListView lista = KoszykTests.Kontrolka<ContainerListView>(koszyk, "ContainerListViewKoszyk");
            Assert.Equal(5, lista.Items.Count);

            // uzytkownik bez WZR i KAW: usuwa tylko swoja pozycje, kaucja i cudze zostaja (1752, 1997)
            CLUzytkownik.Zaloguj("bezpraw");
            try
            {
                foreach (ContainerListViewItem item in lista.Items)
                    item.Selected = true;
                using (Pomocnik.Odpowiadaj(DialogResult.Yes, DialogResult.OK))
                    Wywolaj(koszyk, "ToolstripMenuItemUsun_Click", null, EventArgs.Empty);
            }
            finally
            {
                CLUzytkownik.Zaloguj("sprzedawca");
            }
            Assert.Equal(new[] { new CLKomunikaty().ZwrocTekst(550), new CLKomunikaty().ZwrocTekst(1752), new CLKomunikaty().ZwrocTekst(1997) }, Pomocnik.Okna);
            Assert.Equal(4, lista.Items.Count);
            Assert.Null(Baza.Wartosc("SELECT poz_id FROM pozycja WHERE poz_id = @p0", obcaBezpraw));
            Assert.Equal(stan3 - 4, Rezerwacje(3));

            // wkladu regeneracyjnego nie usuwa sie samego
            Zaznacz(lista, kaucja);
            using (Pomocnik.Odpowiadaj(DialogResult.Yes, DialogResult.OK))
                Wywolaj(koszyk, "ToolstripMenuItemUsun_Click", null, EventArgs.Empty);
            Assert.Contains("Nie można usunąć wkładu regerenacyjnego. Usuń artykuł powiązany z danym wkładem regerenacyjnym.", Pomocnik.Okna);
            Assert.Equal(4, lista.Items.Count);

            // Zaznacz/Odznacz widoczne i podsumowanie zaznaczonych
            Wywolaj(koszyk, "OnButtonOdznaczWidoczneClick", null, EventArgs.Empty);
            Assert.Equal("0", KoszykTests.Kontrolka<TextBox>(koszyk, "tbLiczbaPozycjiZaznaczonych").Text);
            Wywolaj(koszyk, "OnButtonZaznaczWidoczneClick", null, EventArgs.Empty);
            Assert.Equal("4", KoszykTests.Kontrolka<TextBox>(koszyk, "tbLiczbaPozycjiZaznaczonych").Text);

            // Ctrl+1 sortuje po kolumnie 0, klikniecie kolumny zapamietuje kolumne sortowania
            Wywolaj(koszyk, "OnFormKoszykKeyDown", null, new KeyEventArgs(Keys.Control | Keys.D1));
            Assert.Equal(0, lista.SortColumns[0].Index);
            Assert.Equal(lista.Items.Select(i => i.SubItems[0].Text).OrderBy(t => t, StringComparer.CurrentCultureIgnoreCase), lista.Items.Select(i => i.SubItems[0].Text));
            typeof(ListView).GetMethod("OnColumnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lista.Controls[0], new object[] { new ColumnClickEventArgs(2) });
            Assert.Equal("2", CLConfig.OdczytajWartosc("KolumnaSort_" + koszyk.Name));

            // Kopiuj indeks: indeks zaznaczonego wiersza do schowka
            lista.SetItemSelected(lista.Items[0], true, true, true);
            Wywolaj(koszyk, "OnToolstripMenuItemKopiujIndeksClick", null, EventArgs.Empty);
            Assert.Equal(((CLArtykulWKoszyku)lista.Items[0].Tag).Artykul.Indeks, Clipboard.GetText());

            // malejaco po indeksie: kaucja przed swoim alternatorem (Wyczysc usuwa je razem mimo kolejnosci)
            typeof(ListView).GetMethod("OnColumnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lista.Controls[0], new object[] { new ColumnClickEventArgs(2) });

            // Wyczysc: "Nie" niczego nie zmienia, "Tak" oproznia koszyk (alternator z kaucja, oczekujaca) i usuwa rezerwacje
            using (Pomocnik.Odpowiadaj(DialogResult.No))
                Wywolaj(koszyk, "OnToolstripButtonWyczyscClick", null, EventArgs.Empty);
            Assert.Equal(4, lista.Items.Count);
            using (Pomocnik.Odpowiadaj(DialogResult.Yes))
                Wywolaj(koszyk, "OnToolstripButtonWyczyscClick", null, EventArgs.Empty);
            Assert.Empty(lista.Items);
            Assert.Equal(0, koszyk.RezerwacjaId);
            Assert.Null(Baza.Wartosc("SELECT dokmag_id FROM dokument_mag WHERE dokmag_id = @p0", rez));
            Assert.Null(Baza.Wartosc("SELECT poz_id FROM pozycja WHERE poz_id IN (@p0, @p1)", zwykla, oczekujaca));
            Assert.Equal(new[] { stan1 - 2, stan4 - 1, stan5 - 1 }, new[] { Rezerwacje(1), Rezerwacje(4), Rezerwacje(5) });
        }

        [Fact]
        public void UsunieciePozycjiZRegeneracjaZwalniaObieRezerwacje()
        {
            int rez = Rezerwacja();
            int kaucja = Pozycja(rez, 5, 2, 1);
            int alternator = Pozycja(rez, 4, 2, 1);
            Baza.Polecenie("UPDATE pozycja SET reg_id = @p0 WHERE poz_id = @p1", kaucja, alternator);
            decimal stan4 = Rezerwacje(4), stan5 = Rezerwacje(5);

            Assert.True(new ZWSprzedaz().UsunPozycjeZRezerwacji(4, alternator, 1, 2, 1, rez, kaucja, 1));

            Assert.Equal(0L, Baza.Wartosc("SELECT count(*) FROM pozycja WHERE dokmag_id = @p0", rez));
            Assert.Equal(stan4 - 2, Rezerwacje(4));
            Assert.Equal(stan5 - 2, Rezerwacje(5));
            Assert.False(new ZWSprzedaz().UsunPozycjeZRezerwacji(4, alternator, 1, 2, 1, rez, 0, 1));
        }

        [Fact]
        public void SamWkladRegeneracyjnyOdlaczaOdRodzica()
        {
            int rez = Rezerwacja();
            int kaucja = Pozycja(rez, 5, 1, 1);
            int alternator = Pozycja(rez, 4, 1, 1);
            Baza.Polecenie("UPDATE pozycja SET reg_id = @p0 WHERE poz_id = @p1", kaucja, alternator);

            Assert.True(new ZWSprzedaz().UsunPozycjeZRezerwacji(5, kaucja, 1, 1, 1, rez, 0, 1));

            Assert.Null(Baza.Wartosc("SELECT reg_id FROM pozycja WHERE poz_id = @p0", alternator));
        }

        [Fact]
        public void UsuniecieZestawuZwalniaSkladniki()
        {
            int rez = Rezerwacja();
            int zestaw = Pozycja(rez, 6, 1, 1, false);
            Baza.Polecenie("INSERT INTO pozycja (dokmag_id, art_id, ilosc, poz_id_zestawu) VALUES (@p0, 1, 1, @p1), (@p0, 2, 1, @p1)", rez, zestaw);
            Baza.Polecenie("UPDATE stan_magazynowy SET stan_rezerwacji = stan_rezerwacji + 1 WHERE art_id IN (1, 2) AND nr_magazynu = 1");
            decimal stan1 = Rezerwacje(1), stan2 = Rezerwacje(2), stan6 = Rezerwacje(6);

            Assert.True(new ZWSprzedaz().UsunPozycjeZestawZRezerwacji(6, zestaw, 1, 1, 1, rez, 1));

            Assert.Equal(0L, Baza.Wartosc("SELECT count(*) FROM pozycja WHERE dokmag_id = @p0", rez));
            Assert.Equal(new[] { stan1 - 1, stan2 - 1, stan6 }, new[] { Rezerwacje(1), Rezerwacje(2), Rezerwacje(6) });
        }

        [Fact]
        public void UsunieciePozycjiOczekujacej()
        {
            int oczekujaca = Oczekujaca(Rezerwacja(), 14);
            Baza.Polecenie("INSERT INTO zaliczka (poz_id, wartosc) VALUES (@p0, 50)", oczekujaca);

            Assert.True(new ZWPozycje().UsunPozycjeOczekujaca(oczekujaca, 1, 1));

            Assert.Null(Baza.Wartosc("SELECT poz_id FROM pozycja WHERE poz_id = @p0", oczekujaca));
            Assert.False(new ZWPozycje().UsunPozycjeOczekujaca(oczekujaca, 1, 1));
        }

        [Fact]
        public void SkasujRezerwacjeOdmawiaGdySaDokumenty()
        {
            int rez = Rezerwacja();
            int pozycja = Pozycja(rez, 3, 4, 1);
            Baza.Polecenie("INSERT INTO dokument_mag (typ, filia_id, nr_magazynu, nr_waluty, dokmag_id_zrodla) VALUES ('W', 1, 1, 1, @p0)", rez);
            decimal stan3 = Rezerwacje(3);

            Assert.False(new ZWSprzedaz().SkasujRezerwacje(rez, 1, 1, true));

            Assert.Equal(pozycja, Baza.Wartosc("SELECT poz_id FROM pozycja WHERE poz_id = @p0", pozycja));
            Assert.Equal(stan3, Rezerwacje(3));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void SkasujRezerwacjeZwalniaStanyIOczekujaceWedlugAnulowania(bool anulowanie)
        {
            int rez = Rezerwacja();
            Pozycja(rez, 3, 4, 1);
            int oczekujaca = Oczekujaca(rez, 14);
            decimal stan3 = Rezerwacje(3);

            Assert.True(new ZWSprzedaz().SkasujRezerwacje(rez, 1, 1, anulowanie));

            Assert.Null(Baza.Wartosc("SELECT dokmag_id FROM dokument_mag WHERE dokmag_id = @p0", rez));
            Assert.Equal(stan3 - 4, Rezerwacje(3));
            Assert.Equal(!anulowanie, Baza.Wartosc("SELECT poz_id FROM pozycja WHERE poz_id = @p0 AND id_powiazanej IS NULL", oczekujaca) != null);
        }

        private static int Rezerwacja()
        {
            return Convert.ToInt32(Baza.Wartosc("INSERT INTO dokument_mag (typ, numer, filia_id, nr_magazynu, kontr_id, nr_waluty) VALUES ('X', 'RZ/U', 1, 1, 0, 1) RETURNING dokmag_id"));
        }

        // pozycja rezerwacji uzytkownika uzytId; rezerwuje swoj stan w magazynie 1
        private static int Pozycja(int dokId, int artId, decimal ilosc, int uzytId, bool rezerwuje = true)
        {
            if (rezerwuje)
                Baza.Polecenie("UPDATE stan_magazynowy SET stan_rezerwacji = stan_rezerwacji + @p1 WHERE art_id = @p0 AND nr_magazynu = 1", artId, ilosc);
            return Convert.ToInt32(Baza.Wartosc("INSERT INTO pozycja (dokmag_id, art_id, ilosc, cena, docelowo, uzyt_id) VALUES (@p0, @p1, @p2, 10, 'F', @p3) RETURNING poz_id",
                dokId, artId, ilosc, uzytId));
        }

        // pozycja oczekujaca: na dokumencie 'O', powiazana z rezerwacja, bez rezerwacji stanu
        private static int Oczekujaca(int rez, int artId)
        {
            int dokO = Convert.ToInt32(Baza.Wartosc("INSERT INTO dokument_mag (typ, filia_id, nr_magazynu, kontr_id, nr_waluty) VALUES ('O', 1, 1, 0, 1) RETURNING dokmag_id"));
            return Convert.ToInt32(Baza.Wartosc("INSERT INTO pozycja (dokmag_id, art_id, ilosc, cena, docelowo, uzyt_id, id_powiazanej) VALUES (@p0, @p1, 1, 10, 'F', 1, @p2) RETURNING poz_id",
                dokO, artId, rez));
        }

        private static decimal Rezerwacje(int artId)
        {
            return Convert.ToDecimal(Baza.Wartosc("SELECT stan_rezerwacji FROM stan_magazynowy WHERE art_id = @p0 AND nr_magazynu = 1", artId));
        }

        private static void Zaznacz(ContainerListView lista, int pozId)
        {
            lista.SetItemSelected(lista.Items.First(i => ((CLArtykulWKoszyku)i.Tag).PozId == pozId), true, true, true);
        }

        private static void Wywolaj(Form form, string metoda, params object[] argumenty)
        {
            typeof(FmKoszyk).GetMethod(metoda, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, argumenty);
        }
    }
}
