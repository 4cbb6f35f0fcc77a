/*
 * Wraps a WinForms ListView in a control whose rows and columns live in its own collections, while
 * the ListView only holds rebuilt copies. Changes to Items, the filter text or the sort order, and
 * the end of a BeginUpdate/EndUpdate block, all call Odswiez. Odswiez recreates shown rows for the
 * items whose cell text contains the filter and links each item to its row through Wiersz.
 * Selection and check state live on the items and are synced both ways. Writes from code run
 * inside BezZdarzen, so the ListView events they raise are ignored. User changes are copied back
 * and reported through SelectedItemsChanged and ItemCheckedChange. Column widths and order are
 * saved to CLConfig and read back from it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using SelroTro.Ogolne;

namespace SelroTro.Komponenty.TreeList
{
    /// <summary>
    /// lista wierszy z kolumnami oparta na ListView (widok Details, pola wyboru);
    /// wiersze i kolumny trzymane są we własnych kolekcjach, ListView pokazuje wiersze pasujące do filtra
    /// </summary>
    public class ContainerListView : Control
    {
        private readonly ListView _lista;
        private FilterTextBox _filterTextBox;
        private GridLines _gridLines;
        /// <summary>
        /// Nesting depth of BeginUpdate; while it is above zero, Odswiez does nothing and
        /// selection-change notices are postponed.
        /// </summary>
        private int _aktualizacja;
        /// <summary>
        /// Set while this control itself changes the ListView, so the ItemChecked and
        /// SelectedIndexChanged handlers skip changes that did not come from the user.
        /// </summary>
        private bool _bezZdarzen;
        /// <summary>
        /// Records a selection change that happened while updates were suspended, or one caused by
        /// the filter hiding selected items, so it can be reported later.
        /// </summary>
        private bool _zmianaZaznaczenia;
        /// <summary>
        /// Index of the column last sorted by, or -1 before any sort; Sort(bool) and SortColumns
        /// read it.
        /// </summary>
        private int _kolumnaSort = -1;
        private bool _rosnaco = true;

        public ContainerListView()
        {
            _lista = new ListView();
            _lista.Dock = DockStyle.Fill;
            _lista.View = View.Details;
            _lista.FullRowSelect = true;
            _lista.HideSelection = false;
            _lista.ItemChecked += OnListaItemChecked;
            _lista.SelectedIndexChanged += OnListaSelectedIndexChanged;
            _lista.ColumnClick += OnListaColumnClick;
            _lista.Click += (s, e) => OnClick(e);
            _lista.DoubleClick += (s, e) => OnDoubleClick(e);
            _lista.KeyDown += (s, e) => OnKeyDown(e);
            _lista.PreviewKeyDown += (s, e) => OnPreviewKeyDown(e);
            Controls.Add(_lista);

            Items = new ContainerListViewItemCollection(this);
            Columns = new ContainerListViewColumnHeaderCollection(_lista);
            SelectedItems = new ContainerListViewSelectedItemCollection(Items);
            CheckedItems = new ContainerListViewCheckedItemCollection(Items);
        }

        public bool AllowColumnReorder
        {
            get { return _lista.AllowColumnReorder; }
            set { _lista.AllowColumnReorder = value; }
        }

        public bool AllowMultiSelect
        {
            get { return _lista.MultiSelect; }
            set { _lista.MultiSelect = value; }
        }

        /// <summary>kolor tła co drugiego pokazanego wiersza</summary>
        public Color BackColorAlternating { get; set; }

        public void BeginUpdate()
        {
            // Only the outermost call suspends ListView drawing: two nested calls raise the
            // counter to 2, and drawing resumes only when EndUpdate brings it back to 0.
            if (_aktualizacja++ == 0)
                _lista.BeginUpdate();
        }

        public ContainerListViewCheckedItemCollection CheckedItems { get; }

        public bool CheckedListView
        {
            get { return _lista.CheckBoxes; }
            set { _lista.CheckBoxes = value; }
        }

        public event ContainerListViewEventHandler ColumnClick;

        public ContainerListViewColumnHeaderCollection Columns { get; }

        public int DefaultItemHeight { get; set; }

        public void EndUpdate()
        {
            // An unmatched EndUpdate is ignored, so the counter never goes negative.
            if (_aktualizacja == 0)
                return;
            if (--_aktualizacja == 0)
            {
                _lista.EndUpdate();
                // Rows added or sorted inside the block were not shown yet, so the outermost
                // EndUpdate rebuilds them once.
                Odswiez();
            }
        }

        public bool FilterStronicowanieObslugaWewnetrzna { get; set; }

        public FilterTextBox FilterTextBox
        {
            get { return _filterTextBox; }
            set
            {
                // Unhooks the old box, so typing in it no longer refreshes this list.
                if (_filterTextBox != null)
                    _filterTextBox.TextChanged -= OnFiltrTextChanged;
                _filterTextBox = value;
                if (_filterTextBox != null)
                    _filterTextBox.TextChanged += OnFiltrTextChanged;
                // Rebuilds at once so the new box's current text is applied.
                Odswiez();
            }
        }

        /// <summary>
        /// The first item, in Items order, that passes the filter.
        /// </summary>
        public ContainerListViewItem FirstVisibleItem => Items.FirstOrDefault(i => i.Wiersz != null);

        public Color GridLineColor { get; set; }

        public GridLines GridLines
        {
            get { return _gridLines; }
            set
            {
                _gridLines = value;
                // Only GridLines.Both turns on the ListView's own grid lines; any other value
                // turns them off.
                _lista.GridLines = value == GridLines.Both;
            }
        }

        public bool InactiveColors { get; set; }

        public event ContainerListViewEventHandler ItemCheckedChange;

        public ContextMenuStrip ItemContextMenu
        {
            get { return _lista.ContextMenuStrip; }
            set { _lista.ContextMenuStrip = value; }
        }

        public ContainerListViewItemCollection Items { get; }

        public bool KonfigurujKolumny { get; set; }

        public int RozmiarStrony { get; set; }

        public ContainerListViewSelectedItemCollection SelectedItems { get; }

        public event EventHandler SelectedItemsChanged;

        /// <summary>zaznacza tylko podany wiersz, ustawia na nim fokus i przewija do niego</summary>
        public void SetItemSelected(ContainerListViewItem item, bool a, bool b, bool c)
        {
            if (item == null)
                return;
            // Every other item is deselected, including items hidden by the filter.
            foreach (ContainerListViewItem element in Items)
                element.Selected = element == item;
            // An item hidden by the filter stays selected in Items but has no row to focus.
            if (item.Wiersz != null)
            {
                _lista.FocusedItem = item.Wiersz;
                item.Wiersz.EnsureVisible();
            }
            // The notice is raised even when the selection did not actually change; inside an
            // update block it is postponed.
            ZglosZmianeZaznaczenia();
        }

        /// <summary>ponawia ostatnie sortowanie</summary>
        public void Sort(bool x)
        {
            // The argument is not used; with no earlier sort there is nothing to repeat.
            if (_kolumnaSort >= 0)
                Sortuj();
        }

        /// <summary>sortuje rosnąco według kolumny i zapamiętuje ją</summary>
        public void Sort(int kolumna, bool a, bool b)
        {
            _kolumnaSort = kolumna;
            _rosnaco = true;
            Sortuj();
        }

        /// <summary>
        /// Holds at most one column, since only one sort column is remembered.
        /// </summary>
        public ContainerListViewColumnHeader[] SortColumns => _kolumnaSort < 0 ? new ContainerListViewColumnHeader[0] : new[] { Columns[_kolumnaSort] };

        public bool ToolTipNaCalejKolumnie { get; set; }

        /// <summary>przywraca zapisane szerokości i kolejność kolumn</summary>
        public void UstawKolumny()
        {
            // The stored value has one "width:position" part per column, in column order; for
            // example, "120:1;80:0" gives column 0 width 120 and shows it second, and gives column
            // 1 width 80 and shows it first.
            string wartosc = CLConfig.OdczytajWartosc(KluczKolumn);
            if (string.IsNullOrEmpty(wartosc))
                return;
            string[] czesci = wartosc.Split(';');
            SortedDictionary<int, ContainerListViewColumnHeader> kolejnosc = new SortedDictionary<int, ContainerListViewColumnHeader>();
            // Parts beyond the current column count and malformed parts are skipped, so a layout
            // saved for a different set of columns still loads in part.
            for (int i = 0; i < czesci.Length && i < Columns.Count; i++)
            {
                string[] pola = czesci[i].Split(':');
                if (pola.Length != 2 || !int.TryParse(pola[0], out int szerokosc) || !int.TryParse(pola[1], out int pozycja))
                    continue;
                Columns[i].Szerokosc = szerokosc;
                // The sorted dictionary applies positions from lowest to highest; positions out of
                // range are dropped, and a position given twice keeps the later column.
                if (pozycja < Columns.Count)
                    kolejnosc[pozycja] = Columns[i];
            }
            foreach (KeyValuePair<int, ContainerListViewColumnHeader> para in kolejnosc)
                para.Value.Naglowek.DisplayIndex = para.Key;
        }

        public int VScrollBarValue { get; set; }

        /// <summary>zapisuje szerokości i kolejność kolumn ("szerokość:pozycja;...")</summary>
        public void ZapiszKonfigKolumn()
        {
            // A hidden column saves its remembered width through Szerokosc, not 0.
            CLConfig.ZapiszKlucz(KluczKolumn, string.Join(";", Columns.Wszystkie.Select(k => k.Szerokosc + ":" + k.Naglowek.DisplayIndex)));
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Focus moves to the inner ListView; its key events are re-raised as this control's
            // own by the handlers hooked in the constructor.
            _lista.Focus();
        }

        /// <summary>
        /// Built from the form name and the control name; with no form, the middle part is empty.
        /// </summary>
        private string KluczKolumn => "Kolumny_" + FindForm()?.Name + "_" + Name;

        internal void BezZdarzen(Action akcja)
        {
            // The previous value is restored, not false, so nested calls stay suppressed until the
            // outermost one ends; finally restores it even if the action throws.
            bool poprzednio = _bezZdarzen;
            _bezZdarzen = true;
            try
            {
                akcja();
            }
            finally
            {
                _bezZdarzen = poprzednio;
            }
        }

        internal ContainerListViewItem NastepnyWidoczny(ContainerListViewItem item)
        {
            // IndexOf gives -1 for an item not in Items, so the search then starts at index 0.
            for (int i = Items.IndexOf(item) + 1; i < Items.Count; i++)
            {
                if (Items[i].Wiersz != null)
                    return Items[i];
            }
            return null;
        }

        /// <summary>buduje od nowa pokazane wiersze: pasujące do filtra, w kolejności Items</summary>
        internal void Odswiez()
        {
            // While updates are suspended, the rebuild is left to the outermost EndUpdate.
            if (_aktualizacja > 0)
                return;
            // An empty filter shows every item; otherwise an item is shown when any of its cells
            // contains the filter text, ignoring case in the current culture.
            string filtr = _filterTextBox?.Text ?? "";
            List<ListViewItem> wiersze = new List<ListViewItem>();
            foreach (ContainerListViewItem item in Items)
            {
                item.Wiersz = null;
                if (filtr != "" && !item.SubItems.Wszystkie.Any(s => s.Text.IndexOf(filtr, StringComparison.CurrentCultureIgnoreCase) >= 0))
                {
                    // A selected item hidden by the filter loses its selection, and that counts as
                    // a change to report after the rebuild.
                    _zmianaZaznaczenia |= item.Selected;
                    item.Selected = false;
                    continue;
                }
                ListViewItem wiersz = item.UtworzWiersz(Columns.Count);
                // Counts shown rows, not positions in Items, so the 2nd, 4th and later shown rows
                // get the alternate colour and the stripes stay regular under a filter.
                if (wiersze.Count % 2 == 1 && !BackColorAlternating.IsEmpty)
                    wiersz.BackColor = BackColorAlternating;
                wiersze.Add(wiersz);
                item.Wiersz = wiersz;
            }
            ContainerListViewItem zaznaczony = null;
            // Refilling the ListView raises selection and check events; they are suppressed so the
            // new rows do not overwrite the items' own state.
            BezZdarzen(() =>
            {
                _lista.BeginUpdate();
                _lista.Items.Clear();
                _lista.Items.AddRange(wiersze.ToArray());
                foreach (ContainerListViewItem item in Items.Where(i => i.Wiersz != null && i.Selected))
                {
                    item.Wiersz.Selected = true;
                    // The first selected shown item gets the focus and is scrolled into view.
                    zaznaczony = zaznaczony ?? item;
                }
                _lista.EndUpdate();
                if (zaznaczony != null)
                {
                    _lista.FocusedItem = zaznaczony.Wiersz;
                    zaznaczony.Wiersz.EnsureVisible();
                }
            });
            if (_zmianaZaznaczenia)
                ZglosZmianeZaznaczenia();
        }

        private void ZglosZmianeZaznaczenia()
        {
            // Inside an update block the flag stays set and the event waits; Odswiez, called by
            // the outermost EndUpdate, raises it then.
            _zmianaZaznaczenia = _aktualizacja > 0;
            if (!_zmianaZaznaczenia)
                SelectedItemsChanged?.Invoke(this, EventArgs.Empty);
        }

        private void Sortuj()
        {
            SortDataType typ = Columns[_kolumnaSort].SortDataType;
            // Compares the sort column's cell texts, parsed by the column's type; Items.Sortuj
            // keeps the earlier order for equal keys.
            Items.Sortuj(Comparer<ContainerListViewItem>.Create((x, y) => Porownaj(x.SubItems[_kolumnaSort].Text, y.SubItems[_kolumnaSort].Text, typ)), _rosnaco);
            Odswiez();
        }

        /// <summary>porównuje wartości według typu kolumny; teksty, których nie da się odczytać jako ten typ, idą przed wartościami i porównywane są jako tekst</summary>
        private static int Porownaj(string x, string y, SortDataType typ)
        {
            // For example, in an Integer column "10" sorts after "9" as a number, while "abc"
            // sorts before both because it cannot be parsed.
            IComparable wartoscX = Wartosc(x, typ);
            IComparable wartoscY = Wartosc(y, typ);
            if (wartoscX != null && wartoscY != null)
                return wartoscX.CompareTo(wartoscY);
            if (wartoscX != null || wartoscY != null)
                return wartoscX == null ? -1 : 1;
            return string.Compare(x, y, true, CultureInfo.CurrentCulture);
        }

        private static IComparable Wartosc(string tekst, SortDataType typ)
        {
            switch (typ)
            {
                case SortDataType.Float:
                    return decimal.TryParse(tekst, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal liczba) ? liczba : (IComparable)null;
                case SortDataType.Integer:
                    return int.TryParse(tekst, NumberStyles.Integer, CultureInfo.CurrentCulture, out int calkowita) ? calkowita : (IComparable)null;
                case SortDataType.DateTime:
                    return DateTime.TryParse(tekst, CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime data) ? data : (IComparable)null;
                // For any other column type, null values make Porownaj fall back to a
                // case-insensitive text comparison.
                default:
                    return null;
            }
        }

        private void OnFiltrTextChanged(object sender, EventArgs e)
        {
            Odswiez();
        }

        private void OnListaItemChecked(object sender, ItemCheckedEventArgs e)
        {
            ContainerListViewItem item = e.Item.Tag as ContainerListViewItem;
            CheckState stan = e.Item.Checked ? CheckState.Checked : CheckState.Unchecked;
            // Besides suppressed changes, a report that matches the item's stored state raises no
            // event.
            if (_bezZdarzen || item == null || item.CheckBoxState == stan)
                return;
            item.CheckBoxState = stan;
            ItemCheckedChange?.Invoke(this, new ContainerListViewEventArgs());
        }

        private void OnListaSelectedIndexChanged(object sender, EventArgs e)
        {
            if (_bezZdarzen)
                return;
            bool zmiana = false;
            // Only shown items are compared, so items hidden by the filter keep their selection
            // state.
            foreach (ContainerListViewItem item in Items.Where(i => i.Wiersz != null && i.Selected != i.Wiersz.Selected))
            {
                item.Selected = item.Wiersz.Selected;
                zmiana = true;
            }
            if (zmiana)
                ZglosZmianeZaznaczenia();
        }

        private void OnListaColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Clicking the same column again flips the direction, and a new column starts
            // ascending: two clicks on one column sort it ascending, then descending.
            _rosnaco = e.Column != _kolumnaSort || !_rosnaco;
            _kolumnaSort = e.Column;
            Sortuj();
            ColumnClick?.Invoke(this, new ContainerListViewEventArgs());
        }
    }
}
