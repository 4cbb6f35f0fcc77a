/*
 * One row of the list, holding its own cell texts, selection, check state and colour. Each setter
 * stores the value and then, if the row is shown, pushes it to the ListView row inside BezZdarzen.
 * The list's handlers therefore do not treat these writes as user changes. Items hidden by the
 * filter keep their state, and UtworzWiersz applies it again when a fresh row is built.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelroTro.Komponenty.TreeList
{
    public class ContainerListViewItem
    {
        private CheckState _checkBoxState;
        private Color _foreColor;
        private bool _selected;

        internal ContainerListViewItem(ContainerListView lista, int liczbaKolumn)
        {
            Lista = lista;
            SubItems = new ContainerListViewSubItemCollection(this);
            // The indexer is read only for its effect and the value is discarded; the index is the
            // column count minus one, and never below 0.
            _ = SubItems[Math.Max(liczbaKolumn, 1) - 1];
        }

        /// <summary>lista, do której należy wiersz (null po usunięciu)</summary>
        internal ContainerListView Lista { get; set; }

        /// <summary>wiersz pokazany w ListView (null, gdy wiersz nie jest pokazany)</summary>
        internal ListViewItem Wiersz { get; set; }

        public CheckState CheckBoxState
        {
            get { return _checkBoxState; }
            set
            {
                _checkBoxState = value;
                if (Wiersz != null)
                    Lista.BezZdarzen(() => Wiersz.Checked = value == CheckState.Checked);
            }
        }

        public Color ForeColor
        {
            get { return _foreColor; }
            set
            {
                _foreColor = value;
                if (Wiersz != null)
                    Wiersz.ForeColor = value;
            }
        }

        public int Id { get; set; }

        /// <summary>pozycja wiersza w Items liczona od 1</summary>
        public int Lp => Lista == null ? 0 : Lista.Items.IndexOf(this) + 1;

        public ContainerListViewItem NextVisibleItem => Lista?.NastepnyWidoczny(this);

        public bool Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                if (Wiersz != null)
                    Lista.BezZdarzen(() => Wiersz.Selected = value);
            }
        }

        public ContainerListViewSubItemCollection SubItems { get; }

        public object Tag { get; set; }

        internal void PokazTekst(int indeks, string tekst)
        {
            // An item that is not shown has no row to update.
            if (Wiersz == null)
                return;
            // Pads the shown row with empty cells until the index exists: index 4 on a 2-cell row
            // adds three cells.
            while (Wiersz.SubItems.Count <= indeks)
                Wiersz.SubItems.Add("");
            Wiersz.SubItems[indeks].Text = tekst;
        }

        internal ListViewItem UtworzWiersz(int liczbaKolumn)
        {
            ListViewItem wiersz = new ListViewItem(SubItems[0].Text);
            // Copies as many cells as the larger of the column count and the item's cell count.
            for (int i = 1; i < Math.Max(liczbaKolumn, SubItems.Count); i++)
                wiersz.SubItems.Add(SubItems[i].Text);
            wiersz.Checked = _checkBoxState == CheckState.Checked;
            if (!_foreColor.IsEmpty)
                wiersz.ForeColor = _foreColor;
            // Tag links the ListView row back to this item; the list's check handler relies on it.
            wiersz.Tag = this;
            return wiersz;
        }
    }
}
