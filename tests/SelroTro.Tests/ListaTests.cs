/*
 * Tests ContainerListView, a wrapper whose first child control is a plain ListView. Each test
 * builds a small list through Lista and then either drives the wrapper's API or acts on the inner
 * ListView the way a user would. The tests cover check events, text filtering, insertion by Lp,
 * sorting that follows each column's data type, and saving and restoring column layout. The column
 * layout test writes a layout from one list and reads it into a second list that has the same
 * name.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelroTro.Komponenty.TreeList;
using Xunit;

namespace SelroTro.Tests
{
    public class ListaTests
    {
        // lista z kolumnami: nazwa (tekst), ilość (Integer), cena (Float), ukryta
        private static ContainerListView Lista(params string[] wiersze)
        {
            // Both lists in the layout test get this name, and the second one reads back what the
            // first saved.
            ContainerListView lista = new ContainerListView { Name = "ListaTest", CheckedListView = true, AllowMultiSelect = true };
            lista.Columns.Add("Nazwa", 150, ContentAlignment.MiddleLeft);
            // The Integer and Float sort types make the numeric columns sort by value instead of
            // as text.
            lista.Columns.Add("Ilosc", 60, ContentAlignment.MiddleCenter).SortDataType = SortDataType.Integer;
            lista.Columns.Add("Cena", 80, ContentAlignment.MiddleRight).SortDataType = SortDataType.Float;
            // The hidden column shows width 0 in the inner view until it is made visible.
            lista.Columns.Add("Ukryta", 70, ContentAlignment.MiddleRight).Visible = false;
            // BeginUpdate and EndUpdate wrap the whole fill.
            lista.BeginUpdate();
            foreach (string wiersz in wiersze)
            {
                // Each row string has the form "name|quantity|price".
                string[] pola = wiersz.Split('|');
                ContainerListViewItem item = lista.Items.Add(pola[0]);
                item.SubItems[1].Text = pola[1];
                // The price is parsed with invariant culture and written in the current culture,
                // so "12.5" appears with the local decimal separator, which the Float sort has to
                // read.
                item.SubItems[2].Text = decimal.Parse(pola[2], System.Globalization.CultureInfo.InvariantCulture).ToString();
                // Every row starts checked, so the check test starts from three checked items.
                item.CheckBoxState = CheckState.Checked;
            }
            lista.EndUpdate();
            return lista;
        }

        /// <summary>
        /// The inner ListView is the wrapper's first child control.
        /// </summary>
        private static ListView Wewnetrzna(ContainerListView lista) => (ListView)lista.Controls[0];

        /// <summary>
        /// Joins the texts of column k in the current item order, for example "A,B,C".
        /// </summary>
        private static string Kolumna(ContainerListView lista, int k) => string.Join(",", lista.Items.Select(i => i.SubItems[k].Text));

        [Fact]
        public void TylkoZaznaczenieUzytkownikaZglaszaZmianeZaznaczonych()
        {
            ContainerListView lista = Lista("Filtr|10|12.5", "Klocki|2|100", "Olej|1|9.99");
            int zdarzenia = 0;
            lista.ItemCheckedChange += (s, e) => zdarzenia++;

            // Unchecking in code changes the checked set but does not raise ItemCheckedChange.
            lista.Items[1].CheckBoxState = CheckState.Unchecked;
            Assert.Equal(2, lista.CheckedItems.Count);
            Assert.Equal(0, zdarzenia);

            // Checking through the inner ListView counts as a user action and raises exactly one
            // event.
            Wewnetrzna(lista).Items[1].Checked = true;
            Assert.Equal(3, lista.CheckedItems.Count);
            Assert.Equal(1, zdarzenia);

            // Clear empties the checked items of both the wrapper and the inner view without
            // raising an event.
            lista.CheckedItems.Clear();
            Assert.Empty(lista.CheckedItems);
            Assert.Empty(Wewnetrzna(lista).CheckedItems.Cast<ListViewItem>());
            Assert.Equal(1, zdarzenia);
        }

        [Fact]
        public void FiltrPokazujeWierszeZTekstemIOdznaczaUkryte()
        {
            ContainerListView lista = Lista("Filtr oleju|10|12.5", "Klocki|2|100", "Olej 5W30|1|9.99");
            FilterTextBox filtr = new FilterTextBox();
            lista.FilterTextBox = filtr;
            // "Klocki" is selected before filtering so the test can check that hiding it also
            // drops its selection.
            lista.SetItemSelected(lista.Items[1], true, true, true);

            // "OLE" matches "Filtr oleju" and "Olej 5W30" regardless of case, but not "Klocki".
            filtr.Text = "OLE";

            Assert.Same(lista.Items[0], lista.FirstVisibleItem);
            Assert.Same(lista.Items[2], lista.FirstVisibleItem.NextVisibleItem);
            Assert.Null(lista.Items[2].NextVisibleItem);
            // The inner view shows only the two matches, while the wrapper still holds all three
            // items.
            Assert.Equal(2, Wewnetrzna(lista).Items.Count);
            Assert.Empty(lista.SelectedItems);
            Assert.Equal(3, lista.Items.Count);
        }

        [Fact]
        public void WstawienieNaLpWracaNaToSamoMiejsce()
        {
            ContainerListView lista = Lista("A|1|1", "B|2|2", "C|3|3");
            ContainerListViewItem b = lista.Items[1];
            // Lp counts from 1, so B has Lp 2 and inserting at lp − 1 = 1 puts the new item back
            // in B's place.
            int lp = b.Lp;

            lista.Items.Remove(b);
            ContainerListViewItem nowy = lista.Items.Insert(lp - 1, "B2");

            Assert.Equal(2, nowy.Lp);
            Assert.Equal("A,B2,C", Kolumna(lista, 0));
            // The new item's hidden fourth column starts empty.
            Assert.Equal("", nowy.SubItems[3].Text);
        }

        [Fact]
        public void SortowanieWedlugTypuKolumnyIPrzelaczanieKierunku()
        {
            ContainerListView lista = Lista("A|10|12.5", "B|2|100", "C|1|9.99");
            int kolumnaSortowania = -1;
            lista.ColumnClick += (s, e) => kolumnaSortowania = lista.SortColumns[0].Index;

            // By quantity as integers, 1 < 2 < 10 gives C,B,A; text order would put "10" before
            // "2".
            lista.Sort(1, true, true);
            Assert.Equal("C,B,A", Kolumna(lista, 0));
            // By price as floats, 9.99 < 12.5 < 100 gives C,A,B.
            lista.Sort(2, true, true);
            Assert.Equal("C,A,B", Kolumna(lista, 0));

            // Clicking the header of the column already sorted flips it to descending (B,A,C), and
            // the wrapper's ColumnClick reports column 2.
            Pomocnik.Wywolaj(Wewnetrzna(lista), "OnColumnClick", new ColumnClickEventArgs(2));
            Assert.Equal("B,A,C", Kolumna(lista, 0));
            Assert.Equal(2, kolumnaSortowania);

            // D has price 50; sorting again with the current column and direction gives 100, 50,
            // 12.5, 9.99, that is B,D,A,C.
            lista.Items.Add("D").SubItems[2].Text = "50";
            lista.Sort(false);
            Assert.Equal("B,D,A,C", Kolumna(lista, 0));
        }

        [Fact]
        public void KonfiguracjaKolumnWracaPoZapisie()
        {
            ContainerListView lista = Lista();
            ListView widok = Wewnetrzna(lista);
            // The first column is widened and the price column moved to display position 0 before
            // saving.
            widok.Columns[0].Width = 222;
            widok.Columns[2].DisplayIndex = 0;
            lista.ZapiszKonfigKolumn();

            ContainerListView nowa = Lista();
            // A fresh list with the same name applies the saved layout.
            nowa.UstawKolumny();

            ListView nowyWidok = Wewnetrzna(nowa);
            Assert.Equal(new[] { 222, 60, 80, 0 }, nowyWidok.Columns.Cast<ColumnHeader>().Select(c => c.Width));
            // Moving column 2 to display position 0 shifts columns 0 and 1 to positions 1 and 2.
            Assert.Equal(new[] { 1, 2, 0, 3 }, nowyWidok.Columns.Cast<ColumnHeader>().Select(c => c.DisplayIndex));
            nowa.Columns[3].Visible = true;
            // Making the hidden column visible restores the width it was defined with, 70.
            Assert.Equal(70, nowyWidok.Columns[3].Width);
        }
    }
}
