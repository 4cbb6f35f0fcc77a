using System;
using System.Windows.Forms;

namespace SelroTro.FormatkiOgolne
{
    public class FmError : Form
    {
        public FmError(string komunikat, Exception ex, IWin32Window wlasciciel)
        {
            throw new NotImplementedException();
        }
    }
}
