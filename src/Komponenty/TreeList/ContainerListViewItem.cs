using System.Drawing;
using System.Windows.Forms;

namespace SelroTro.Komponenty.TreeList
{
    public class ContainerListViewItem
    {
        public CheckState CheckBoxState { get; set; }

        public Color ForeColor { get; set; }

        public int Id { get; set; }

        public int Lp { get; set; }

        public ContainerListViewItem NextVisibleItem { get; set; }

        public bool Selected { get; set; }

        public ContainerListViewSubItemCollection SubItems { get; set; }

        public object Tag { get; set; }
    }
}
