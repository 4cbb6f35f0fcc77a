
namespace SelroTro.Komponenty.TreeList
{
    public class ContainerListViewSubItem
    {
        public ContainerListViewItem Item { get; set; }

        public string Text { get; set; }
    }
}
