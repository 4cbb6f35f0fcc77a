/*
 * Keeps column wrappers in step with the inner ListView's columns. Add creates both objects and
 * Clear empties both lists, so positions in the two lists match and each wrapper's Index equals
 * its position.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SelroTro.Komponenty.TreeList
{
    public class ContainerListViewColumnHeaderCollection
    {
        /// <summary>
        /// Masks that group ContentAlignment values by their horizontal part: MiddleRight maps to
        /// Right, BottomCenter to Center, and TopLeft, or any left value, to Left.
        /// </summary>
        private const ContentAlignment _doPrawej = ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight;
        private const ContentAlignment _doSrodka = ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter;

        private readonly ListView _lista;
        private readonly List<ContainerListViewColumnHeader> _kolumny = new List<ContainerListViewColumnHeader>();

        internal ContainerListViewColumnHeaderCollection(ListView lista)
        {
            _lista = lista;
        }

        public ContainerListViewColumnHeader Add(string text, int width, ContentAlignment alignment)
        {
            ColumnHeader naglowek = new ColumnHeader();
            naglowek.Text = text;
            naglowek.Width = width;
            naglowek.TextAlign = (alignment & _doPrawej) != 0 ? HorizontalAlignment.Right
                : (alignment & _doSrodka) != 0 ? HorizontalAlignment.Center : HorizontalAlignment.Left;
            _lista.Columns.Add(naglowek);
            // The index is taken before the wrapper is added, so the first column gets 0.
            ContainerListViewColumnHeader kolumna = new ContainerListViewColumnHeader(naglowek, _kolumny.Count);
            _kolumny.Add(kolumna);
            return kolumna;
        }

        public void Clear()
        {
            // Both lists are emptied together, so the next Add starts Index at 0 again.
            _lista.Columns.Clear();
            _kolumny.Clear();
        }

        public ContainerListViewColumnHeader this[int index] => _kolumny[index];

        internal int Count => _kolumny.Count;

        internal IEnumerable<ContainerListViewColumnHeader> Wszystkie => _kolumny;
    }
}
