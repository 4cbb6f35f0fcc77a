/*
 * Error dialog that shows a message and the full exception text in a read-only scrollable box,
 * closed by Enter or Esc.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelroTro.FormatkiOgolne
{
    // Komunikat bledu ze szczegolami wyjatku
    public class FmError : Form
    {
        private Label lbKomunikat;
        private TextBox edSzczegoly;
        private Button btZamknij;

        public FmError(string komunikat, Exception ex, IWin32Window wlasciciel)
        {
            InitializeComponent();
            lbKomunikat.Text = komunikat;
            // Exception.ToString includes the type, message, stack trace and inner exceptions.
            edSzczegoly.Text = ex.ToString();
            // An owner that is not a Form leaves Owner null.
            Owner = wlasciciel as Form;
        }

        private void InitializeComponent()
        {
            this.lbKomunikat = new Label();
            this.edSzczegoly = new TextBox();
            this.btZamknij = new Button();
            this.SuspendLayout();
            // 
            // lbKomunikat
            // 
            this.lbKomunikat.Location = new Point(12, 12);
            this.lbKomunikat.Name = "lbKomunikat";
            this.lbKomunikat.Size = new Size(460, 35);
            // 
            // edSzczegoly
            // 
            this.edSzczegoly.Location = new Point(12, 50);
            this.edSzczegoly.Multiline = true;
            this.edSzczegoly.Name = "edSzczegoly";
            this.edSzczegoly.ReadOnly = true;
            this.edSzczegoly.ScrollBars = ScrollBars.Both;
            this.edSzczegoly.Size = new Size(460, 180);
            // 
            // btZamknij
            // 
            this.btZamknij.DialogResult = DialogResult.OK;
            this.btZamknij.Location = new Point(372, 240);
            this.btZamknij.Name = "btZamknij";
            this.btZamknij.Size = new Size(100, 25);
            this.btZamknij.Text = "Zamknij";
            // 
            // FmError
            // 
            this.AcceptButton = this.btZamknij;
            this.CancelButton = this.btZamknij;
            this.ClientSize = new Size(484, 277);
            this.Controls.Add(this.lbKomunikat);
            this.Controls.Add(this.edSzczegoly);
            this.Controls.Add(this.btZamknij);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmError";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Błąd";
            this.ResumeLayout(false);
        }
    }
}
