/*
 * Ordered store of a list's items that controls their link to the list. Insert creates an item
 * bound to the list. Removal and Clear set the item's Lista and Wiersz to null, so a detached item
 * no longer writes to the ListView. Each change except Sortuj ends with a call to the list's
 * Odswiez; Sortuj leaves that to its caller.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace SelroTro.Komponenty.TreeList
{
    public class ContainerListViewItemCollection : IEnumerable<ContainerListViewItem>
    {
        private readonly ContainerListView _lista;
        private List<ContainerListViewItem> _elementy = new List<ContainerListViewItem>();

        internal ContainerListViewItemCollection(ContainerListView lista)
        {
            _lista = lista;
        }

        public ContainerListViewItem Add(string text)
        {
            return Insert(_elementy.Count, text);
        }

        public void Clear()
        {
            foreach (ContainerListViewItem item in _elementy)
            {
                item.Lista = null;
                item.Wiersz = null;
            }
            _elementy.Clear();
            _lista.Odswiez();
        }

        public void CopyTo(ContainerListViewItem[] array, int index)
        {
            _elementy.CopyTo(array, index);
        }

        public int Count => _elementy.Count;

        public IEnumerator<ContainerListViewItem> GetEnumerator()
        {
            return _elementy.GetEnumerator();
        }

        public ContainerListViewItem this[int index] => _elementy[index];

        public ContainerListViewItem Insert(int index, string text)
        {
            // The new item is sized for the current column count, and its first cell takes the
            // given text.
            ContainerListViewItem item = new ContainerListViewItem(_lista, _lista.Columns.Count);
            item.SubItems[0].Text = text;
            _elementy.Insert(index, item);
            // Each insert rebuilds the whole shown list; inside BeginUpdate/EndUpdate, many
            // inserts lead to only one rebuild at the end.
            _lista.Odswiez();
            return item;
        }

        public void Remove(ContainerListViewItem item)
        {
            // Removing an item that is not in the collection triggers no rebuild.
            if (Usun(item))
                _lista.Odswiez();
        }

        public void RemoveRange(List<ContainerListViewItem> items)
        {
            // Items not present are skipped, and one rebuild covers them all.
            foreach (ContainerListViewItem item in items)
                Usun(item);
            _lista.Odswiez();
        }

        internal int IndexOf(ContainerListViewItem item)
        {
            return _elementy.IndexOf(item);
        }

        /// <summary>ustawia wiersze w podanej kolejności (sortowanie stabilne)</summary>
        internal void Sortuj(IComparer<ContainerListViewItem> porownanie, bool rosnaco)
        {
            // OrderBy and OrderByDescending are stable, so items with equal keys keep their
            // current relative order; the list is replaced with a new one.
            _elementy = (rosnaco ? _elementy.OrderBy(i => i, porownanie) : _elementy.OrderByDescending(i => i, porownanie)).ToList();
        }

        private bool Usun(ContainerListViewItem item)
        {
            if (!_elementy.Remove(item))
                return false;
            item.Lista = null;
            item.Wiersz = null;
            return true;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
