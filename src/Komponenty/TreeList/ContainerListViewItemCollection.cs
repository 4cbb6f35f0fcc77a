using System;
using System.Collections;
using System.Collections.Generic;

namespace SelroTro.Komponenty.TreeList
{
    public class ContainerListViewItemCollection : IEnumerable<ContainerListViewItem>
    {
        public ContainerListViewItem Add(string text)
        {
            throw new NotImplementedException();
        }

        public void Clear()
        {
            throw new NotImplementedException();
        }

        public void CopyTo(ContainerListViewItem[] array, int index)
        {
            throw new NotImplementedException();
        }

        public int Count { get; set; }

        public IEnumerator<ContainerListViewItem> GetEnumerator()
        {
            throw new NotImplementedException();
        }

        public ContainerListViewItem this[int index] { get { throw new NotImplementedException(); } }

        public ContainerListViewItem Insert(int index, string text)
        {
            throw new NotImplementedException();
        }

        public void Remove(ContainerListViewItem item)
        {
            throw new NotImplementedException();
        }

        public void RemoveRange(List<ContainerListViewItem> items)
        {
            throw new NotImplementedException();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
