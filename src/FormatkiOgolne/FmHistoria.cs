/*
 * Read-only list of field names and values for one object, titled with its type and id, closed by
 * Esc or the button.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using SelroTro.Ogolne;

namespace SelroTro.FormatkiOgolne
{
    // Historia rekordu: nazwa obiektu, jego id i lista pol z wartosciami (tylko do odczytu)
    public class FmHistoria : Form
    {
        private ListView lvPola;
        private Button btZamknij;

        public FmHistoria(string typObiektu, int id, Dictionary<string, string> slownikPoleWartosc)
        {
            InitializeComponent();
            // For example "Kontrahent [15]".
            Text = typObiektu + " [" + id + "]";
            btZamknij.Text = new CLKomunikaty().ZwrocTekst(109);
            // Rows follow the dictionary's enumeration order, one row per field.
            foreach (KeyValuePair<string, string> pole in slownikPoleWartosc)
            {
                lvPola.Items.Add(new ListViewItem(new[] { pole.Key, pole.Value }));
            }
        }

        private void InitializeComponent()
        {
            lvPola = new ListView();
            btZamknij = new Button();
            SuspendLayout();
            lvPola.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lvPola.Location = new System.Drawing.Point(8, 8);
            lvPola.Size = new System.Drawing.Size(464, 380);
            lvPola.View = View.Details;
            lvPola.FullRowSelect = true;
            lvPola.GridLines = true;
            lvPola.Columns.Add("Pole", 180);
            lvPola.Columns.Add("Wartość", 260);
            btZamknij.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btZamknij.Location = new System.Drawing.Point(392, 396);
            btZamknij.Size = new System.Drawing.Size(80, 24);
            btZamknij.DialogResult = DialogResult.Cancel;
            ClientSize = new System.Drawing.Size(480, 428);
            Controls.Add(lvPola);
            Controls.Add(btZamknij);
            CancelButton = btZamknij;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
