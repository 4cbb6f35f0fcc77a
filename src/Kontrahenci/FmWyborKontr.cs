using System;
using System.Windows.Forms;
using SelroTro.ObiektyDanych;

namespace SelroTro.Kontrahenci
{
    public class FmWyborKontr : Form
    {
        public FmWyborKontr(int x)
        {
            throw new NotImplementedException();
        }

        public bool CzyUzytkownikKliknalDetal { get; set; }

        public CLKontrahent ZwrocWybranegoKontrahenta()
        {
            throw new NotImplementedException();
        }
    }
}
