using System;
using System.Drawing;

namespace SelroTro.Komponenty.TreeList
{
    public class ContainerListViewColumnHeaderCollection
    {
        public ContainerListViewColumnHeader Add(string text, int width, ContentAlignment alignment)
        {
            throw new NotImplementedException();
        }

        public void Clear()
        {
            throw new NotImplementedException();
        }

        public ContainerListViewColumnHeader this[int index] { get { throw new NotImplementedException(); } }
    }
}
