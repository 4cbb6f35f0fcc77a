using System;
using System.Windows.Forms;

namespace SelroTro.FormatkiOgolne
{
    public class FmPytanieCena : Form
    {
        public FmPytanieCena(bool mozliwaZmianaCeny, string prefiksIndeks)
        {
            throw new NotImplementedException();
        }
    }
}
