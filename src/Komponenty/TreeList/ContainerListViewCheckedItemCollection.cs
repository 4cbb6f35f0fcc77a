using System;
using System.Collections;
using System.Collections.Generic;

namespace SelroTro.Komponenty.TreeList
{
    public class ContainerListViewCheckedItemCollection : IEnumerable<ContainerListViewItem>
    {
        public void Clear()
        {
            throw new NotImplementedException();
        }

        public int Count { get; set; }

        public IEnumerator<ContainerListViewItem> GetEnumerator()
        {
            throw new NotImplementedException();
        }

        public ContainerListViewItem this[int index] { get { throw new NotImplementedException(); } }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
