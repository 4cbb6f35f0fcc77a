using System;

namespace SelroTro.Komponenty.TreeList
{
    public class ContainerListViewSubItemCollection
    {
        public ContainerListViewSubItem this[int index] { get { throw new NotImplementedException(); } }
    }
}
