/*
 * Event data with no members, sent with column-click and check-change events.
 */
using System;

namespace SelroTro.Komponenty.TreeList
{
    public class ContainerListViewEventArgs : EventArgs
    {

    }
}
