/*
 * Selected rows are never stored. Every member filters the owning item collection by Selected and
 * copies the matches into a new list, keeping that collection's order. Count, the indexer and
 * enumeration each take their own snapshot, so an index read after the selection changes may point
 * at a different row. Clear walks such a snapshot, so unselecting rows during the loop doesn't
 * change which rows it visits.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace SelroTro.Komponenty.TreeList
{
    /// <summary>zaznaczone (wybrane) wiersze w kolejności pokazywania</summary>
    public class ContainerListViewSelectedItemCollection : IEnumerable<ContainerListViewItem>
    {
        private readonly ContainerListViewItemCollection _items;

        internal ContainerListViewSelectedItemCollection(ContainerListViewItemCollection items)
        {
            _items = items;
        }

        public void Clear()
        {
            foreach (ContainerListViewItem item in Wiersze())
                item.Selected = false;
        }

        public int Count => Wiersze().Count;

        public IEnumerator<ContainerListViewItem> GetEnumerator()
        {
            return Wiersze().GetEnumerator();
        }

        public ContainerListViewItem this[int index] => Wiersze()[index];

        private List<ContainerListViewItem> Wiersze()
        {
            return _items.Where(i => i.Selected).ToList();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
