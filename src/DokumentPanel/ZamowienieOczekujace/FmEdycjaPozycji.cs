using System;
using System.Windows.Forms;
using SelroTro.ObiektyDanych;

namespace SelroTro.DokumentPanel.ZamowienieOczekujace
{
    public class FmEdycjaPozycji : Form
    {
        public FmEdycjaPozycji(CLPozycja pozycja, CLKontrahent kontrahent, bool a, bool b, CLArtykulWKoszyku artykulWKoszyku, int c, bool d, string e, int f)
        {
            throw new NotImplementedException();
        }

        public decimal MarzaWz { get; set; }

        public decimal ZwrocCeneNetto()
        {
            throw new NotImplementedException();
        }

        public decimal ZwrocIlosc()
        {
            throw new NotImplementedException();
        }

        public string ZwrocNazwe()
        {
            throw new NotImplementedException();
        }

        public string ZwrocUwagi()
        {
            throw new NotImplementedException();
        }
    }
}
