/*
 * Wraps one ListView column and adds a sort type and hide/show by width. A hidden column stays in
 * the ListView at width 0, while its real width is kept in a field. Szerokosc reads or writes
 * whichever of the two is current, so saved layouts keep real widths.
 */
using System.Windows.Forms;

namespace SelroTro.Komponenty.TreeList
{
    public class ContainerListViewColumnHeader
    {
        private bool _visible = true;
        private int _szerokosc;

        internal ContainerListViewColumnHeader(ColumnHeader naglowek, int index)
        {
            Naglowek = naglowek;
            Index = index;
        }

        internal ColumnHeader Naglowek { get; }

        public int Index { get; }

        public SortDataType SortDataType { get; set; }

        /// <summary>ukryta kolumna ma szerokość 0 i pamięta szerokość do przywrócenia</summary>
        public bool Visible
        {
            get { return _visible; }
            set
            {
                if (value == _visible)
                    return;
                // Only hiding saves the width; showing restores the width saved on hiding or any
                // width set later through Szerokosc while hidden.
                if (!value)
                    _szerokosc = Naglowek.Width;
                _visible = value;
                Naglowek.Width = value ? _szerokosc : 0;
            }
        }

        /// <summary>szerokość kolumny (dla ukrytej: zapamiętana)</summary>
        internal int Szerokosc
        {
            get { return _visible ? Naglowek.Width : _szerokosc; }
            set
            {
                if (_visible)
                    Naglowek.Width = value;
                else
                    _szerokosc = value;
            }
        }
    }
}
