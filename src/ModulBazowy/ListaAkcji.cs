using System;
using System.Windows.Forms;
using SelroTro.ObiektyDanych;

namespace SelroTro.ModulBazowy
{
    public class ListaAkcji
    {
        public CLAkcja Dodaj(string nazwa, object x, ToolStripMenuItem menuItem, ToolStripButton przycisk, string tekst, string podpowiedz, string kodPrawa)
        {
            throw new NotImplementedException();
        }
    }
}
