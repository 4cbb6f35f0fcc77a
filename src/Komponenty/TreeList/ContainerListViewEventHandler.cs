
/*
 * Delegate signature for the list's column-click and check-change events.
 */
namespace SelroTro.Komponenty.TreeList
{
    public delegate void ContainerListViewEventHandler(object sender, ContainerListViewEventArgs e);
}
