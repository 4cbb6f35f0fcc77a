/*
 * Three-way price question answered through DialogResult: OK keeps the price, Retry sets the
 * minimum-margin price, Cancel returns to editing. Enter picks Retry and Esc picks Cancel.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SelroTro.FormatkiOgolne
{
    // Pytanie o cene ponizej ceny z minimalna marza (lub zerowa):
    // OK = zostaw cene (tylko z prawem SMM/SCZ), Retry = ustaw cene z minimalna marza, Cancel = wroc do edycji ceny
    public class FmPytanieCena : Form
    {
        private Label lbPytanie;
        private Button btZostaw;
        private Button btCenaMinimalna;
        private Button btPopraw;

        public FmPytanieCena(bool mozliwaZmianaCeny, string prefiksIndeks)
        {
            InitializeComponent();
            lbPytanie.Text = "Cena artykułu " + prefiksIndeks + " jest niższa od ceny z minimalną marżą (lub zerowa).\nCo zrobić z ceną?";
            // Without the permission flag the OK button is disabled, leaving only Retry or Cancel.
            btZostaw.Enabled = mozliwaZmianaCeny;
        }

        private void InitializeComponent()
        {
            this.lbPytanie = new Label();
            this.btZostaw = new Button();
            this.btCenaMinimalna = new Button();
            this.btPopraw = new Button();
            this.SuspendLayout();
            // 
            // lbPytanie
            // 
            this.lbPytanie.Location = new Point(12, 12);
            this.lbPytanie.Name = "lbPytanie";
            this.lbPytanie.Size = new Size(400, 50);
            // 
            // btZostaw
            // 
            this.btZostaw.DialogResult = DialogResult.OK;
            this.btZostaw.Location = new Point(12, 72);
            this.btZostaw.Name = "btZostaw";
            this.btZostaw.Size = new Size(125, 25);
            this.btZostaw.Text = "Zostaw cenę";
            // 
            // btCenaMinimalna
            // 
            this.btCenaMinimalna.DialogResult = DialogResult.Retry;
            this.btCenaMinimalna.Location = new Point(149, 72);
            this.btCenaMinimalna.Name = "btCenaMinimalna";
            this.btCenaMinimalna.Size = new Size(125, 25);
            this.btCenaMinimalna.Text = "Cena minimalna";
            // 
            // btPopraw
            // 
            this.btPopraw.DialogResult = DialogResult.Cancel;
            this.btPopraw.Location = new Point(286, 72);
            this.btPopraw.Name = "btPopraw";
            this.btPopraw.Size = new Size(125, 25);
            this.btPopraw.Text = "Popraw cenę";
            // 
            // FmPytanieCena
            // 
            this.AcceptButton = this.btCenaMinimalna;
            this.CancelButton = this.btPopraw;
            this.ClientSize = new Size(424, 109);
            this.Controls.Add(this.lbPytanie);
            this.Controls.Add(this.btZostaw);
            this.Controls.Add(this.btCenaMinimalna);
            this.Controls.Add(this.btPopraw);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmPytanieCena";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Cena";
            this.ResumeLayout(false);
        }
    }
}
