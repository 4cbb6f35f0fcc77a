/*
 * Ties a right code to toolbar and menu items, or to a plain button, and keeps their Enabled,
 * Visible and Checked state in step. Enabled combines the requested flag with a live rights check.
 * Because that combined value is what gets pushed to the controls, they stay disabled for a user
 * without the right even after Enabled = true.
 */
using System.Windows.Forms;

namespace SelroTro.ObiektyDanych
{
    // Akcja modulu powiazana z pozycja menu i przyciskiem, dostepna gdy uzytkownik ma prawo o danym kodzie
    public class CLAkcja
    {
        private readonly string _kodPrawa;
        private readonly ToolStripItem[] _elementy;
        private readonly Control _przycisk;
        private bool _enabled = true;

        public CLAkcja(string kodPrawa)
        {
            _kodPrawa = kodPrawa;
            _elementy = new ToolStripItem[0];
        }

        public CLAkcja(string nazwa, object x, Button przycisk, string tekst, string podpowiedz, string kodPrawa)
            : this(kodPrawa)
        {
            _przycisk = przycisk;
            if (!string.IsNullOrEmpty(tekst))
                przycisk.Text = tekst;
            // Assigning Enabled here applies the rights check to the button from the start.
            Enabled = true;
        }

        public CLAkcja(string kodPrawa, params ToolStripItem[] elementy)
            : this(kodPrawa)
        {
            _elementy = elementy;
            Enabled = true;
        }

        public bool Checked
        {
            set
            {
                foreach (ToolStripItem element in _elementy)
                {
                    // Only menu items and toolbar buttons have a check state; other item kinds and
                    // the plain button are left untouched.
                    if (element is ToolStripMenuItem menu) menu.Checked = value;
                    if (element is ToolStripButton przycisk) przycisk.Checked = value;
                }
            }
        }

        public bool Enabled
        {
            // Rights are checked on each read, so a rights change shows here at once but reaches
            // the controls only at the next assignment.
            get { return _enabled && SprawdzPrawo(_kodPrawa); }
            set
            {
                _enabled = value;
                foreach (ToolStripItem element in _elementy)
                    element.Enabled = Enabled;
                if (_przycisk != null)
                    _przycisk.Enabled = Enabled;
            }
        }

        public static bool SprawdzPrawo(string kodPrawa)
        {
            // ALL passes for every user.
            return kodPrawa == "ALL" || CLUzytkownik.Uzytkownik.Prawa.Contains(kodPrawa);
        }

        public bool Visible
        {
            set
            {
                foreach (ToolStripItem element in _elementy)
                    element.Visible = value;
                if (_przycisk != null)
                    _przycisk.Visible = value;
            }
        }
    }
}
