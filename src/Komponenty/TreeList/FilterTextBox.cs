using System;
using System.Windows.Forms;

namespace SelroTro.Komponenty.TreeList
{
    public class FilterTextBox : UserControl
    {
        public int SelectionStart { get; set; }

        public string ToolTipEraseText { get; set; }
    }
}
