/*
 * Cells of one row are created lazily and kept in index order, so each cell's stored index equals
 * its position in the list.
 */
using System.Collections.Generic;

namespace SelroTro.Komponenty.TreeList
{
    public class ContainerListViewSubItemCollection
    {
        private readonly ContainerListViewItem _item;
        private readonly List<ContainerListViewSubItem> _komorki = new List<ContainerListViewSubItem>();

        internal ContainerListViewSubItemCollection(ContainerListViewItem item)
        {
            _item = item;
        }

        /// <summary>komórka wiersza; brakujące komórki do podanego indeksu tworzone są puste</summary>
        public ContainerListViewSubItem this[int index]
        {
            get
            {
                // Reading index 3 on an empty list creates cells 0 to 3. A negative index adds
                // nothing, and the list indexer then throws. Count reports only the cells created
                // so far.
                while (_komorki.Count <= index)
                    _komorki.Add(new ContainerListViewSubItem(_item, _komorki.Count));
                return _komorki[index];
            }
        }

        internal int Count => _komorki.Count;

        internal IEnumerable<ContainerListViewSubItem> Wszystkie => _komorki;
    }
}
