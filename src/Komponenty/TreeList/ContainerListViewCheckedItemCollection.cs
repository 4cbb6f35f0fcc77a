/*
 * Live view of a list's items whose check state is Checked. Each member call filters the whole
 * item collection again into a new list, so Count, indexing and enumeration reflect the current
 * state. An index counts position among the checked items, in Items order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SelroTro.Komponenty.TreeList
{
    /// <summary>wiersze z zaznaczonym polem wyboru</summary>
    public class ContainerListViewCheckedItemCollection : IEnumerable<ContainerListViewItem>
    {
        private readonly ContainerListViewItemCollection _items;

        internal ContainerListViewCheckedItemCollection(ContainerListViewItemCollection items)
        {
            _items = items;
        }

        /// <summary>odznacza wszystkie wiersze</summary>
        public void Clear()
        {
            // The loop runs over a snapshot list, so unchecking items during it does not disturb
            // enumeration; each change also updates the shown row's checkbox.
            foreach (ContainerListViewItem item in Wiersze())
                item.CheckBoxState = CheckState.Unchecked;
        }

        public int Count => Wiersze().Count;

        public IEnumerator<ContainerListViewItem> GetEnumerator()
        {
            return Wiersze().GetEnumerator();
        }

        public ContainerListViewItem this[int index] => Wiersze()[index];

        private List<ContainerListViewItem> Wiersze()
        {
            return _items.Where(i => i.CheckBoxState == CheckState.Checked).ToList();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
