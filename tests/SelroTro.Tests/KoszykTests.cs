/*
 * Opens the cart as the program does and checks the parts that depend on user rights and on saved
 * settings. The first test shows a cart, changes the warehouse, a column width and nothing else,
 * and closes it. It then opens a second cart to confirm those values were written on close and
 * read back. The other tests check that a user without the sales right gets one message and no
 * visible form, and that CLAkcja enables a toolbar button only when the logged-in user holds its
 * right code.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelroTro.Komponenty.TreeList;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;
using SelroTro.Sprzedaz;
using Xunit;
using static SelroTro.Tests.Pomocnik;

namespace SelroTro.Tests
{
    // Otwarcie koszyka tak jak robi to program, prawa i ustawienia, na ktorych stoi
    public class KoszykTests
    {
        [Fact]
        public void KoszykOtwieraSieIZapamietujeUstawienia()
        {
            FmKoszyk koszyk = Program.UtworzKoszyk(new string[0]);
            // Show followed by DoEvents lets the form finish its load-time setup before anything
            // is asserted.
            koszyk.Show();
            Application.DoEvents();

            Assert.Equal("Koszyk [CEN]", koszyk.Text);
            ContainerListView lista = Pole<ContainerListView>(koszyk, "ContainerListViewKoszyk");
            // Indexes 0–24 are probed through Kolumna, which returns null past the end, so the
            // list must have exactly 20 columns.
            Assert.Equal(20, Enumerable.Range(0, 25).Count(i => Kolumna(lista, i) != null));
            Assert.False(lista.Columns[14].Visible);
            Assert.False(lista.Columns[19].Visible);
            Assert.True(lista.Columns[15].Visible); // marza z prawem PRC
            Assert.True(lista.Columns[16].Visible); // dostawa z prawem SWD
            ComboBox magazyny = Pole<ComboBox>(koszyk, "ComboboxMagazyn");
            Assert.Equal(2, magazyny.Items.Count);
            ComboBox profile = Pole<ComboBox>(koszyk, "ComboBoxProfilRabatowy");
            // The first discount profile entry is an empty one with key 0, followed by two real
            // profiles.
            Assert.Equal(new KeyValuePair<int, string>(0, ""), profile.Items[0]);
            Assert.Equal(3, profile.Items.Count);
            Assert.Equal(CLPriorytetyWz.ZwrocSlownikPriorytetyWz().Count, Pole<ComboBox>(koszyk, "ComboboxPriorytetWz").Items.Count);
            // An empty cart shows "0" as its count of available positions.
            Assert.Equal("0", Pole<TextBox>(koszyk, "tbLiczbaPozycjiDostepne").Text);

            // These values are changed before Close so that the second cart can check they were
            // persisted.
            magazyny.SelectedIndex = 1;
            ((ListView)lista.Controls[0]).Columns[0].Width = 123;
            // The scan panel's visibility is recorded but not changed; the next cart must show the
            // same state.
            bool panelSkanowania = Pole<Panel>(koszyk, "PanelSkanowanie").Visible;
            koszyk.Close();

            FmKoszyk nastepny = Program.UtworzKoszyk(new string[0]);
            nastepny.Show();
            Application.DoEvents();
            Assert.Equal(1, Pole<ComboBox>(nastepny, "ComboboxMagazyn").SelectedIndex);
            Assert.Equal(123, ((ListView)Pole<ContainerListView>(nastepny, "ContainerListViewKoszyk").Controls[0]).Columns[0].Width);
            Assert.Equal(panelSkanowania, Pole<Panel>(nastepny, "PanelSkanowanie").Visible);
            nastepny.Close();
        }

        [Fact]
        public void UzytkownikBezPrawaSprzedazyNieOtwieraKoszyka()
        {
            CLUzytkownik.Zaloguj("bezpraw");
            FmKoszyk koszyk = new FmKoszyk(null);
            using (Pomocnik.Odpowiadaj(DialogResult.OK))
            {
                koszyk.Show();
                Application.DoEvents();
            }
            // Exactly one window appears, with the text of message 981 from CLKomunikaty.
            Assert.Equal(new[] { new CLKomunikaty().ZwrocTekst(981) }, Pomocnik.Okna);
            // After that refusal the form is not left visible.
            Assert.False(koszyk.Visible);
        }

        [Fact]
        public void PrawaAkcjiWedlugUzytkownika()
        {
            CLUzytkownik.Zaloguj("bezpraw");
            // "ALL" passes even for the limited user, while "RZE" does not.
            Assert.True(CLAkcja.SprawdzPrawo("ALL"));
            Assert.False(CLAkcja.SprawdzPrawo("RZE"));
            ToolStripButton przycisk = new ToolStripButton();
            CLAkcja akcja = new ListaAkcjiDoTestu().Dodaj(przycisk, "RZE");
            // Setting Enabled to true on an action whose right is missing leaves both the action
            // and its button disabled.
            akcja.Enabled = true;
            Assert.False(przycisk.Enabled);
            Assert.False(akcja.Enabled);
            CLUzytkownik.Zaloguj("sprzedawca");
            // Once the full user is logged in, the same assignment enables the button.
            akcja.Enabled = true;
            Assert.True(przycisk.Enabled);
            // Branch 99 yields a space as the permission character.
            Assert.Equal(' ', CLUzytkownik.Uzytkownik.ZwrocUprawnienieDoFilii(99));
        }

        /// <summary>
        /// Wraps the seven-argument Dodaj of ListaAkcji so a test can register a single button with
        /// a chosen right code.
        /// </summary>
        private class ListaAkcjiDoTestu : ModulBazowy.ListaAkcji
        {
            public CLAkcja Dodaj(ToolStripButton przycisk, string kodPrawa)
            {
                return Dodaj("test", null, null, przycisk, "tekst", "podpowiedz", kodPrawa);
            }
        }

        private static ContainerListViewColumnHeader Kolumna(ContainerListView lista, int i)
        {
            // The Columns indexer throws past the last column; the exception becomes null so the
            // count can stop there.
            try { return lista.Columns[i]; }
            catch (System.ArgumentOutOfRangeException) { return null; }
        }
    }
}
