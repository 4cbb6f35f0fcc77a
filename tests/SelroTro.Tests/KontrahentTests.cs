/*
 * Checks how the cart form picks a contractor and what that choice changes: the caption, currency,
 * route list, discount profile lock and the WZ priority. The form tests call the private
 * OnButtonKontrahentClick handler by reflection. A timer-based helper answers each modal window as
 * it appears, typing a filter into the selection dialog or pressing its retail button, and records
 * the window texts. The remaining tests call CLKontrahent, DostawyKontrahentaService,
 * KoszykPresenter and ZWDokument directly, using rows created by the Pomocnik helpers. The
 * logged-in user is static state, so a test that switches to "bezpraw" switches back to
 * "sprzedawca" in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelroTro.Kontrahenci;
using SelroTro.ObiektyDanych;
using SelroTro.Sprzedaz;
using SelroTro.Zwrotnica;
using Xunit;
using static SelroTro.Tests.Pomocnik;

namespace SelroTro.Tests
{
    // Wybor kontrahenta w koszyku (F3): kontekst kontrahenta, blokady, trasy
    public class KontrahentTests
    {
        [Fact]
        public void WyborKontrahentaUstawiaKoszyk()
        {
            // An empty argument array opens a new cart with no reservation loaded, through the
            // same factory the program uses.
            FmKoszyk koszyk = Program.UtworzKoszyk(new string[0]);

            // kontrahent z uwagami i zadluzeniem: okno FmUwagiKontr, priorytet WZ z karty
            Assert.Contains("Uwagi kontrahenta", WybierzKontrahenta(koszyk, "SERWIS-UWAGI"));
            // The filter "SERWIS-UWAGI" resolves to contractor id 5 in the test data, so this
            // confirms that the dialog's choice reached the form.
            Assert.Equal(5, koszyk.KontrahentIdAsReadonly);
            Assert.Equal(1, Pole<ComboBox>(koszyk, "ComboboxPriorytetWz").SelectedValue);
            Assert.Empty(koszyk.TrasyKontrahenta);

            // kontrahent na dwoch trasach z ta sama dostawa: jedna trasa do wyboru
            WybierzKontrahenta(koszyk, "TRASA-KLIENT");
            // With a contractor chosen, the caption is "Koszyk [CEN] - shortcut (name, city)";
            // choosing retail later brings it back to the bare "Koszyk [CEN]".
            Assert.Equal("Koszyk [CEN] - TRASA-KLIENT (Warsztat na trasie, Myślenice)", koszyk.Text);
            Assert.Equal("PLN", Pole<Label>(koszyk, "LabelWaluta").Text);
            Assert.Equal(new[] { "Trasa Myślenice" }, koszyk.TrasyKontrahenta.Select(t => t.Trasa));
            Assert.True(koszyk.CzyComboboxTrasaKontrahentaJestAktywny);
            // The discount profile combo stays locked while a contractor is set and is unlocked
            // again for retail.
            Assert.False(Pole<ComboBox>(koszyk, "ComboBoxProfilRabatowy").Enabled);

            // odbior osobisty: bez tras
            Pole<CheckBox>(koszyk, "CheckboxOdbiorOsobisty").Checked = true;
            // Ticking personal pickup clears the routes at once, without choosing the contractor
            // again.
            Assert.Empty(koszyk.TrasyKontrahenta);

            // kontrahent walutowy
            WybierzKontrahenta(koszyk, "EURO-PARTS");
            Assert.Equal("EUR", Pole<Label>(koszyk, "LabelWaluta").Text);
            // Currency id 2 goes with the "EUR" label; the same id shows up as nr_waluty after the
            // document switch in the last test.
            Assert.Equal(2, koszyk.WalutaKontrahentaIdAsReadonly);

            // detal: bez kontrahenta i tras, profile rabatowe odblokowane
            WybierzKontrahenta(koszyk, null);
            Assert.Equal("Koszyk [CEN]", koszyk.Text);
            // Retail resets the contractor id to 0, the same id that CLKontrahent treats as empty.
            Assert.Equal(0, koszyk.KontrahentIdAsReadonly);
            Assert.Equal("PLN", Pole<Label>(koszyk, "LabelWaluta").Text);
            Assert.Empty(koszyk.TrasyKontrahenta);
            Assert.True(Pole<ComboBox>(koszyk, "ComboBoxProfilRabatowy").Enabled);
            // lista artykulow (F2) tworzona od nowa, bez cen poprzedniego kontrahenta
            Assert.Null(Pole<object>(koszyk, "_fmArtykuly"));
        }

        /// <summary>
        /// Each case runs under a user without the SZK right and expects its exact message among
        /// the answered windows.
        /// </summary>
        [Theory]
        [InlineData("ZABLOKOWANY", "Wprowadzanie zleceń zablokowane.")]
        [InlineData("TECHNICZNY", "Kontrahent techniczny nie może być wybrany dla sprzedaży.")]
        public void KontrahentZablokowanyLubTechnicznyOdrzucony(string skrot, string komunikat)
        {
            CLUzytkownik.Zaloguj("bezpraw"); // bez prawa SZK
            // The form is built directly while the limited user is logged in, so the rights checks
            // see that user.
            FmKoszyk koszyk = new FmKoszyk(null);
            List<string> okna;
            // The finally block restores the default user even if the selection throws, because
            // later tests depend on the static login.
            try
            {
                okna = WybierzKontrahenta(koszyk, skrot);
            }
            finally
            {
                CLUzytkownik.Zaloguj("sprzedawca");
            }

            Assert.Contains(komunikat, okna);
            // A rejected contractor leaves the id at 0, so nothing was assigned.
            Assert.Equal(0, koszyk.KontrahentIdAsReadonly);
        }

        [Fact]
        public void PustyKontrahentDlaIdZeroINieznanego()
        {
            // Id 0 and an id with no row must both give the same empty object, not null and not an
            // exception.
            foreach (int id in new[] { 0, 999999 })
            {
                CLKontrahent k = CLKontrahent.ZaladujKontrahenta(id);
                Assert.True(k.NieIstnieje);
                Assert.Equal(0, k.Kontr_id);
                // The shortcut of the empty contractor is an empty string, not null.
                Assert.Equal("", k.Skrot);
            }
        }

        [Fact]
        public void TrasyKontrahentaBezPowtorzonychDostaw()
        {
            // Routes for contractor 7 are read through ZWTrasyDostawy; the service keeps one entry
            // per delivery, so only delivery 1 on route 1 remains.
            List<TrasaKontrahentaViewModel> trasy = new DostawyKontrahentaService(new ZWTrasyDostawy()).ZwrocTrasyKontrahenta(7);

            Assert.Single(trasy);
            Assert.Equal(1, trasy[0].DostawaId);
            Assert.Equal(1, trasy[0].TrasaId);
        }

        [Fact]
        public void BladLadowaniaTrasZglaszanyWyjatkiem()
        {
            FmKoszyk koszyk = Program.UtworzKoszyk(new string[0]);
            // Setting the context can open a window, so any modal is answered with OK while it
            // runs.
            using (Pomocnik.Odpowiadaj(DialogResult.OK))
                koszyk.UstawKontekstKontrahenta(7, "");

            // A service with a null source cannot load routes; the presenter must report that as
            // its own exception type.
            KoszykPresenter presenter = new KoszykPresenter(koszyk, new DostawyKontrahentaService(null));

            Assert.Throws<BladPodczasLadowaniaTrasKontrahentaException>(() => presenter.LadujTrasyKontrahenta());
        }

        [Fact]
        public void ZmianaKontrahentaRezerwacjiZmieniaDocelowoIWalute()
        {
            int rez = Rezerwacja(1);
            // Both positions leave stock untouched and have price 0; one is destined "F" and the
            // other "N".
            int pozF = Pozycja(rez, 1, 1, "F", rezerwuje: false, uzytId: 0, cena: 0);
            int pozN = Pozycja(rez, 1, 1, "N", rezerwuje: false, uzytId: 0, cena: 0);
            ZWDokument zw = new ZWDokument();

            // With contractor id 0 (the fourth argument) the "F" position is stored as "G".
            Assert.True(zw.ZmienKontrahentaDokumentu(rez, "X", false, 0, 1, 0));
            Assert.Equal("G", Baza.Wartosc("SELECT docelowo FROM pozycja WHERE poz_id = @p0", pozF));

            // Switching to contractor 4 turns it back into "F", leaves "N" alone and sets the
            // document currency to 2.
            Assert.True(zw.ZmienKontrahentaDokumentu(rez, "X", false, 4, 1, 0)); // EURO-PARTS: tylko faktura, EUR
            Assert.Equal("F", Baza.Wartosc("SELECT docelowo FROM pozycja WHERE poz_id = @p0", pozF));
            Assert.Equal("N", Baza.Wartosc("SELECT docelowo FROM pozycja WHERE poz_id = @p0", pozN));
            Assert.Equal(2, Baza.Wartosc("SELECT nr_waluty FROM dokument_mag WHERE dokmag_id = @p0", rez));
            // A negative document id makes the call return false rather than throw.
            Assert.False(zw.ZmienKontrahentaDokumentu(-1, "X", false, 4, 1, 0));

            // przeliczenie ceny po zmianie (966): cena PLN po kursie EUR 4,30, znacznik lady
            Assert.True(new ZWPozycje().EdytujPozycjeRezerwacji(pozF, 10m, 5m, 'F', "", 'N', 1, true));
            Assert.Equal(43m, Baza.Wartosc("SELECT cena_pln FROM pozycja WHERE poz_id = @p0", pozF));
            Assert.Equal(1, Baza.Wartosc("SELECT znacznik FROM pozycja WHERE poz_id = @p0", pozF));

            // pozycja oczekujaca przechodzi do dokumentu oczekujacych nowego kontrahenta
            Assert.True(zw.ZmienKontrahentaNaRZOczek(new[] { pozN }, 4, 2, 1, 1, 1, false));
            // Concatenating the document type and contractor id gives "O4", meaning a waiting
            // ('O') document for contractor 4.
            Assert.Equal("O4", Baza.Wartosc("SELECT d.typ || d.kontr_id FROM pozycja p JOIN dokument_mag d USING (dokmag_id) WHERE poz_id = @p0", pozN));
        }

        // Klika "Kontrahent" (F3): w oknie wyboru wpisuje filtr i wybiera (null = "Detal"), pozostale okna zamyka OK; zwraca ich teksty
        private static List<string> WybierzKontrahenta(FmKoszyk koszyk, string filtr)
        {
            // Only windows closed with OK are recorded; the selection dialog closed through its
            // retail button is left out.
            List<string> okna = new List<string>();
            using (Obsluguj(okno =>
            {
                // For retail the handler returns without setting DialogResult, so the dialog
                // closes through its own btDetal button.
                if (okno is FmWyborKontr && filtr == null)
                {
                    ((Button)okno.Controls.Find("btDetal", true)[0]).PerformClick();
                    return;
                }
                if (okno is FmWyborKontr)
                    okno.Controls.Find("edFiltr", true)[0].Text = filtr;
                okna.Add(TekstOkna(okno));
                // Every other modal, including the selection dialog after filtering, is closed
                // with OK. The helper polls every 50 ms, so this runs inside the modal loop that
                // the handler call started.
                okno.DialogResult = DialogResult.OK;
            }))
                Wywolaj(koszyk, "OnButtonKontrahentClick", null, EventArgs.Empty);
            return okna;
        }
    }
}
