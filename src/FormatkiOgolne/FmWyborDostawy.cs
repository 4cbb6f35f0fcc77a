using System;
using System.Windows.Forms;

namespace SelroTro.FormatkiOgolne
{
    public class FmWyborDostawy : Form
    {
        public FmWyborDostawy(int artId, int nrMagazynu, string prefiksIndeks, string nazwa, decimal ilosc, int pozIdPz)
        {
            throw new NotImplementedException();
        }

        public decimal ZwrocCeneZDostawy()
        {
            throw new NotImplementedException();
        }

        public int ZwrocWybranaDostawe()
        {
            throw new NotImplementedException();
        }
    }
}
