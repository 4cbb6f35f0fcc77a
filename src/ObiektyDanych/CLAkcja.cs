using System;
using System.Windows.Forms;

namespace SelroTro.ObiektyDanych
{
    public class CLAkcja
    {
        public CLAkcja(string kodPrawa)
        {
            throw new NotImplementedException();
        }

        public CLAkcja(string nazwa, object x, Button przycisk, string tekst, string podpowiedz, string kodPrawa)
        {
            throw new NotImplementedException();
        }

        public bool Checked { get; set; }

        public bool Enabled { get; set; }

        public static bool SprawdzPrawo(string kodPrawa)
        {
            throw new NotImplementedException();
        }

        public bool Visible { get; set; }
    }
}
