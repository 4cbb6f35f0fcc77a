/*
 * Builds an action from an optional menu item and an optional toolbar button. Whichever of them
 * are non-null get the same text and tooltip and are handed to CLAkcja together with the right
 * code.
 */
using System.Linq;
using System.Windows.Forms;
using SelroTro.ObiektyDanych;

namespace SelroTro.ModulBazowy
{
    // Lista akcji modulu
    public class ListaAkcji
    {
        public CLAkcja Dodaj(string nazwa, object x, ToolStripMenuItem menuItem, ToolStripButton przycisk, string tekst, string podpowiedz, string kodPrawa)
        {
            ToolStripItem[] elementy = new ToolStripItem[] { menuItem, przycisk }.Where(e => e != null).ToArray();
            foreach (ToolStripItem element in elementy)
            {
                element.Text = tekst;
                element.ToolTipText = podpowiedz;
            }
            return new CLAkcja(kodPrawa, elementy);
        }
    }
}
