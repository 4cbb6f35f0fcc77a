/*
 * Exercises removal from a basket backed by a reservation. Rows inserted with the Pomocnik helpers
 * are loaded into FmKoszyk by passing the reservation id to Program.UtworzKoszyk. The form's
 * handlers then run one after another on the same list, so each step sees what the previous one
 * left. The remaining tests call ZWSprzedaz directly and check rows and reservation stock through
 * Baza and Stan.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SelroTro.Komponenty.TreeList;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;
using SelroTro.Sprzedaz;
using SelroTro.Zwrotnica;
using Xunit;
using static SelroTro.Tests.Pomocnik;

namespace SelroTro.Tests
{
    // Usuwanie pozycji z koszyka, czyszczenie koszyka i wlasne polecenia listy
    public class UsuwanieTests
    {
        [Fact]
        public void UsuwanieWKoszykuWedlugPrawIWyczyszczenie()
        {
            int rez = Rezerwacja();
            int zwykla = Pozycja(rez, 1, 2);
            int kaucja = Pozycja(rez, 5, 1);
            int alternator = Pozycja(rez, 4, 1);
            // Links the pair: the alternator row's reg_id points at the deposit row, which keeps
            // the deposit from being deleted alone and makes clearing remove both.
            Baza.Polecenie("UPDATE pozycja SET reg_id = @p0 WHERE poz_id = @p1", kaucja, alternator);
            // Quantity 4 of article 3 here is what the stan3 - 4 check measures after the
            // restricted delete.
            int pozycjaBezpraw = Pozycja(rez, 3, 4, uzytId: 2);
            int oczekujaca = Oczekujaca(rez, 14, "F");
            // Read after every row exists; for example clearing must later lower Stan(1) by 2, the
            // quantity of zwykla.
            decimal stan1 = Stan(1), stan3 = Stan(3), stan4 = Stan(4), stan5 = Stan(5);

            FmKoszyk koszyk = Program.UtworzKoszyk(new[] { rez.ToString() });
            ContainerListView lista = Pole<ContainerListView>(koszyk, "ContainerListViewKoszyk");
            // Five rows: four regular positions plus the waiting one.
            Assert.Equal(5, lista.Items.Count);

            // uzytkownik bez WZR i KAW: usuwa tylko swoja pozycje, kaucja i cudze zostaja (1752, 1997)
            CLUzytkownik.Zaloguj("bezpraw");
            try
            {
                foreach (ContainerListViewItem item in lista.Items)
                    item.Selected = true;
                // The first answer is Yes; three windows are expected in all, texts 550, 1752 and
                // 1997.
                using (Pomocnik.Odpowiadaj(DialogResult.Yes, DialogResult.OK))
                    Wywolaj(koszyk, "ToolstripMenuItemUsun_Click", null, EventArgs.Empty);
            }
            finally
            {
                // Restored in finally so a failing delete cannot leave later steps and tests
                // running as the restricted user.
                CLUzytkownik.Zaloguj("sprzedawca");
            }
            Assert.Equal(new[] { new CLKomunikaty().ZwrocTekst(550), new CLKomunikaty().ZwrocTekst(1752), new CLKomunikaty().ZwrocTekst(1997) }, Pomocnik.Okna);
            // 5 rows minus pozycjaBezpraw leaves 4, and its 4 units of article 3 are released.
            Assert.Equal(4, lista.Items.Count);
            Assert.Null(Baza.Wartosc("SELECT poz_id FROM pozycja WHERE poz_id = @p0", pozycjaBezpraw));
            Assert.Equal(stan3 - 4, Stan(3));

            // wkladu regeneracyjnego nie usuwa sie samego
            Zaznacz(lista, kaucja);
            using (Pomocnik.Odpowiadaj(DialogResult.Yes, DialogResult.OK))
                Wywolaj(koszyk, "ToolstripMenuItemUsun_Click", null, EventArgs.Empty);
            // The refusal comes from the form; the list keeps its 4 rows.
            Assert.Contains("Nie można usunąć wkładu regerenacyjnego. Usuń artykuł powiązany z danym wkładem regerenacyjnym.", Pomocnik.Okna);
            Assert.Equal(4, lista.Items.Count);

            // Zaznacz/Odznacz widoczne i podsumowanie zaznaczonych
            Wywolaj(koszyk, "OnButtonOdznaczWidoczneClick", null, EventArgs.Empty);
            // The counter follows the visible rows: 0 after deselecting, 4 after selecting all.
            Assert.Equal("0", Pole<TextBox>(koszyk, "tbLiczbaPozycjiZaznaczonych").Text);
            Wywolaj(koszyk, "OnButtonZaznaczWidoczneClick", null, EventArgs.Empty);
            Assert.Equal("4", Pole<TextBox>(koszyk, "tbLiczbaPozycjiZaznaczonych").Text);

            // Ctrl+1 sortuje po kolumnie 0, klikniecie kolumny zapamietuje kolumne sortowania
            Wywolaj(koszyk, "OnFormKoszykKeyDown", null, new KeyEventArgs(Keys.Control | Keys.D1));
            Assert.Equal(0, lista.SortColumns[0].Index);
            // Row order must equal a case-insensitive, current-culture ascending sort of the
            // column 0 texts.
            Assert.Equal(lista.Items.Select(i => i.SubItems[0].Text).OrderBy(t => t, StringComparer.CurrentCultureIgnoreCase), lista.Items.Select(i => i.SubItems[0].Text));
            // The click goes to the list's inner control, Controls[0]; the chosen column index is
            // then stored under a key built from the form name.
            Wywolaj(lista.Controls[0], "OnColumnClick", new ColumnClickEventArgs(2));
            Assert.Equal("2", CLConfig.OdczytajWartosc("KolumnaSort_" + koszyk.Name));

            // Kopiuj indeks: indeks zaznaczonego wiersza do schowka
            lista.SetItemSelected(lista.Items[0], true, true, true);
            Wywolaj(koszyk, "OnToolstripMenuItemKopiujIndeksClick", null, EventArgs.Empty);
            // Only row 0 is selected, so the clipboard must hold exactly that row's article index.
            Assert.Equal(((CLArtykulWKoszyku)lista.Items[0].Tag).Artykul.Indeks, Clipboard.GetText());

            // malejaco po indeksie: kaucja przed swoim alternatorem (Wyczysc usuwa je razem mimo kolejnosci)
            Wywolaj(lista.Controls[0], "OnColumnClick", new ColumnClickEventArgs(2));

            // Wyczysc: "Nie" niczego nie zmienia, "Tak" oproznia koszyk (alternator z kaucja, oczekujaca) i usuwa rezerwacje
            using (Pomocnik.Odpowiadaj(DialogResult.No))
                Wywolaj(koszyk, "OnToolstripButtonWyczyscClick", null, EventArgs.Empty);
            // No leaves all 4 rows.
            Assert.Equal(4, lista.Items.Count);
            using (Pomocnik.Odpowiadaj(DialogResult.Yes))
                Wywolaj(koszyk, "OnToolstripButtonWyczyscClick", null, EventArgs.Empty);
            // Yes empties the list, zeroes RezerwacjaId, and deletes the reservation document and
            // its rows. Stock drops by each remaining quantity: 2 for article 1, and 1 each for
            // articles 4 and 5.
            Assert.Empty(lista.Items);
            Assert.Equal(0, koszyk.RezerwacjaId);
            Assert.Null(Baza.Wartosc("SELECT dokmag_id FROM dokument_mag WHERE dokmag_id = @p0", rez));
            Assert.Null(Baza.Wartosc("SELECT poz_id FROM pozycja WHERE poz_id IN (@p0, @p1)", zwykla, oczekujaca));
            Assert.Equal(new[] { stan1 - 2, stan4 - 1, stan5 - 1 }, new[] { Stan(1), Stan(4), Stan(5) });
        }

        [Fact]
        public void SamWkladRegeneracyjnyOdlaczaOdRodzica()
        {
            int rez = Rezerwacja();
            int kaucja = Pozycja(rez, 5, 1);
            int alternator = Pozycja(rez, 4, 1);
            Baza.Polecenie("UPDATE pozycja SET reg_id = @p0 WHERE poz_id = @p1", kaucja, alternator);

            // Through the service, not the form, deleting the deposit row alone succeeds and
            // clears the alternator's reg_id instead of refusing.
            Assert.True(new ZWSprzedaz().UsunPozycjeZRezerwacji(5, kaucja, 1, 1, 1, rez, 0, 1));

            Assert.Null(Baza.Wartosc("SELECT reg_id FROM pozycja WHERE poz_id = @p0", alternator));
        }

        [Fact]
        public void UsuniecieZestawuZwalniaSkladniki()
        {
            int rez = Rezerwacja();
            int zestaw = Pozycja(rez, 6, 1, "F", false);
            // Two component rows point to the set row through poz_id_zestawu; the stock update
            // gives them the reservation that removing the set must undo.
            Baza.Polecenie("INSERT INTO pozycja (dokmag_id, art_id, ilosc, poz_id_zestawu) VALUES (@p0, 1, 1, @p1), (@p0, 2, 1, @p1)", rez, zestaw);
            Baza.Polecenie("UPDATE stan_magazynowy SET stan_rezerwacji = stan_rezerwacji + 1 WHERE art_id IN (1, 2) AND nr_magazynu = 1");
            decimal stan1 = Stan(1), stan2 = Stan(2), stan6 = Stan(6);

            Assert.True(new ZWSprzedaz().UsunPozycjeZestawZRezerwacji(6, zestaw, 1, 1, 1, rez, 1));

            // count(*) comes back as a 64-bit value, hence 0L; all three rows are gone, articles 1
            // and 2 drop by 1, and article 6 is unchanged.
            Assert.Equal(0L, Baza.Wartosc("SELECT count(*) FROM pozycja WHERE dokmag_id = @p0", rez));
            Assert.Equal(new[] { stan1 - 1, stan2 - 1, stan6 }, new[] { Stan(1), Stan(2), Stan(6) });
        }

        [Fact]
        public void SkasujRezerwacjeOdmawiaGdySaDokumenty()
        {
            int rez = Rezerwacja();
            int pozycja = Pozycja(rez, 3, 4);
            // A W document whose dokmag_id_zrodla is the reservation must block its deletion.
            Baza.Polecenie("INSERT INTO dokument_mag (typ, filia_id, nr_magazynu, nr_waluty, dokmag_id_zrodla) VALUES ('W', 1, 1, 1, @p0)", rez);
            decimal stan3 = Stan(3);

            Assert.False(new ZWSprzedaz().SkasujRezerwacje(rez, 1, 1, true));

            // On refusal nothing is touched: the row remains and Stan(3) is unchanged.
            Assert.Equal(pozycja, Baza.Wartosc("SELECT poz_id FROM pozycja WHERE poz_id = @p0", pozycja));
            Assert.Equal(stan3, Stan(3));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void SkasujRezerwacjeZwalniaStanyIOczekujaceWedlugAnulowania(bool anulowanie)
        {
            int rez = Rezerwacja();
            Pozycja(rez, 3, 4);
            int oczekujaca = Oczekujaca(rez, 14, "F");
            decimal stan3 = Stan(3);

            Assert.True(new ZWSprzedaz().SkasujRezerwacje(rez, 1, 1, anulowanie));

            Assert.Null(Baza.Wartosc("SELECT dokmag_id FROM dokument_mag WHERE dokmag_id = @p0", rez));
            Assert.Equal(stan3 - 4, Stan(3));
            // A waiting row with id_powiazanej NULL must remain only when anulowanie is false;
            // with true, no such row may be found.
            Assert.Equal(!anulowanie, Baza.Wartosc("SELECT poz_id FROM pozycja WHERE poz_id = @p0 AND id_powiazanej IS NULL", oczekujaca) != null);
        }

        private static void Zaznacz(ContainerListView lista, int pozId)
        {
            // First throws when no row carries the given PozId.
            lista.SetItemSelected(lista.Items.First(i => ((CLArtykulWKoszyku)i.Tag).PozId == pozId), true, true, true);
        }
    }
}
