using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SelroTro.FormatkiOgolne
{
    public class FmHistoria : Form
    {
        public FmHistoria(string typObiektu, int id, Dictionary<string, string> slownikPoleWartosc)
        {
            throw new NotImplementedException();
        }
    }
}
