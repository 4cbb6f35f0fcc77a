/*
 * Drives the basket form through barcode entry. Each test builds a form with Program.UtworzKoszyk,
 * sets its private controls through Pole, and invokes private handlers through Wywolaj. It then
 * checks the windows collected in Pomocnik.Okna, the basket list and reservation stock. The last
 * test calls CLArtykul.ZwrocArtykul directly, with no form.
 */
using System.Windows.Forms;
using SelroTro.Komponenty.TreeList;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;
using SelroTro.Sprzedaz;
using Xunit;
using static SelroTro.Tests.Pomocnik;

namespace SelroTro.Tests
{
    // Skanowanie kodu kreskowego w koszyku
    public class SkanowanieTests
    {
        [Fact]
        public void ZeskanowanyKodDodajePozycjeWIlosciSprzedaznej()
        {
            FmKoszyk koszyk = Program.UtworzKoszyk(new string[0]);
            koszyk.Show();
            Pole<ComboBox>(koszyk, "ComboboxMagazyn").SelectedValue = 1;
            // Read before the scan so the check below can prove it grew by exactly the quantity
            // put in the basket.
            decimal rezerwacjaPrzed = Stan(3);
            Pole<TextBox>(koszyk, "TextboxKod").Text = "MP5901234123464"; // etykieta MP: art 3, NGK BKR6E, ilosc sprzedazna 4
            // The counter is set to 2 yet the assertions expect 4, so the label's own sale
            // quantity wins over the counter; afterwards the field is cleared and the counter
            // falls back to 1.
            Pole<NumericUpDown>(koszyk, "NumericUpDownIloscZeskanowana").Value = 2;

            // Enter ('\r') on the code field triggers the scan; the empty Okna assertion proves no
            // window opened, so Cancel is never used.
            using (Pomocnik.Odpowiadaj(DialogResult.Cancel))
                Wywolaj(koszyk, "OnTextboxKodKeyPress", null, new KeyPressEventArgs('\r'));

            Assert.Empty(Pomocnik.Okna);
            ContainerListView lista = Pole<ContainerListView>(koszyk, "ContainerListViewKoszyk");
            Assert.Equal(1, lista.Items.Count);
            CLArtykulWKoszyku pozycja = (CLArtykulWKoszyku)lista.Items[0].Tag;
            Assert.Equal(3, pozycja.Artykul.Art_id);
            Assert.Equal(4m, pozycja.Ilosc);
            // Worked number: if Stan(3) read 10 before, it must now read 14, matching the 4 units
            // in the list row.
            Assert.Equal(rezerwacjaPrzed + 4, Stan(3));
            Assert.Equal("", Pole<TextBox>(koszyk, "TextboxKod").Text);
            Assert.Equal(1m, Pole<NumericUpDown>(koszyk, "NumericUpDownIloscZeskanowana").Value);
            koszyk.Dispose();
        }

        [Fact]
        public void ZlaSumaKontrolnaINieznanyKodOstrzegaja()
        {
            FmKoszyk koszyk = Program.UtworzKoszyk(new string[0]);
            koszyk.Show();
            using (Pomocnik.Odpowiadaj(DialogResult.OK))
            {
                Pole<TextBox>(koszyk, "TextboxKod").Text = "5901234123458";
                // Both codes go through the confirm button rather than Enter, and each must raise
                // its own window, texts 1456 then 1457, in that order.
                Wywolaj(koszyk, "OnButtonZatwierdzSkanClick", null, null);
                Pole<TextBox>(koszyk, "TextboxKod").Text = "96385074";
                Wywolaj(koszyk, "OnButtonZatwierdzSkanClick", null, null);
            }
            CLKomunikaty teksty = new CLKomunikaty();
            Assert.Equal(new[] { teksty.ZwrocTekst(1456), teksty.ZwrocTekst(1457) }, Pomocnik.Okna);
            koszyk.Dispose();
        }

        [Fact]
        public void SchowekBezKontrahentaCenaWWalucieDomyslnej()
        {
            // koszyk bez kontrahenta podaje ze schowka walute 0 (OnTimerSchowekTick)
            Assert.Equal(12.50m, CLArtykul.ZwrocArtykul("NGKBKR6E", 0, 0, false, 1).CenaDetaliczna);
            // Lookup by id must give the same price as the lookup by index above.
            Assert.Equal(12.50m, CLArtykul.ZwrocArtykul(3, 0, 0, false, 1).CenaDetaliczna);
        }
    }
}
