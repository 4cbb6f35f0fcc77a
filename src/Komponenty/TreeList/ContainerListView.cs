using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelroTro.Komponenty.TreeList
{
    public class ContainerListView : Control
    {
        public bool AllowColumnReorder { get; set; }

        public bool AllowMultiSelect { get; set; }

        public Color BackColorAlternating { get; set; }

        public void BeginUpdate()
        {
            throw new NotImplementedException();
        }

        public ContainerListViewCheckedItemCollection CheckedItems { get; set; }

        public bool CheckedListView { get; set; }

        public event ContainerListViewEventHandler ColumnClick;

        public ContainerListViewColumnHeaderCollection Columns { get; set; }

        public int DefaultItemHeight { get; set; }

        public void EndUpdate()
        {
            throw new NotImplementedException();
        }

        public bool FilterStronicowanieObslugaWewnetrzna { get; set; }

        public FilterTextBox FilterTextBox { get; set; }

        public ContainerListViewItem FirstVisibleItem { get; set; }

        public Color GridLineColor { get; set; }

        public GridLines GridLines { get; set; }

        public bool InactiveColors { get; set; }

        public event ContainerListViewEventHandler ItemCheckedChange;

        public ContextMenuStrip ItemContextMenu { get; set; }

        public ContainerListViewItemCollection Items { get; set; }

        public bool KonfigurujKolumny { get; set; }

        public int RozmiarStrony { get; set; }

        public ContainerListViewSelectedItemCollection SelectedItems { get; set; }

        public event EventHandler SelectedItemsChanged;

        public void SetItemSelected(ContainerListViewItem item, bool a, bool b, bool c)
        {
            throw new NotImplementedException();
        }

        public void Sort(bool x)
        {
            throw new NotImplementedException();
        }

        public void Sort(int kolumna, bool a, bool b)
        {
            throw new NotImplementedException();
        }

        public ContainerListViewColumnHeader[] SortColumns { get; set; }

        public bool ToolTipNaCalejKolumnie { get; set; }

        public void UstawKolumny()
        {
            throw new NotImplementedException();
        }

        public int VScrollBarValue { get; set; }

        public void ZapiszKonfigKolumn()
        {
            throw new NotImplementedException();
        }
    }
}
