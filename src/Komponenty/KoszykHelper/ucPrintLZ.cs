using System;
using System.Windows.Forms;

namespace SelroTro.Komponenty.KoszykHelper
{
    public class ucPrintLZ : UserControl
    {
        public bool ByContractor { get; set; }

        public bool ByLocal { get; set; }

        public bool Checked { get; set; }

        public void SetContractorChecked(bool zaznaczony)
        {
            throw new NotImplementedException();
        }

        public void SetControl()
        {
            throw new NotImplementedException();
        }
    }
}
