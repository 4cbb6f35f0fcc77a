
namespace SelroTro.Komponenty.TreeList
{
    public class ContainerListViewColumnHeader
    {
        public int Index { get; set; }

        public SortDataType SortDataType { get; set; }

        public bool Visible { get; set; }
    }
}
