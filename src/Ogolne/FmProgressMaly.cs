/*
 * Small "please wait" window that Pokaz shows without blocking and paints at once. Zamknij only
 * hides it, so the same instance can be shown again.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SelroTro.Ogolne
{
    // Male okno "Proszę czekać..." pokazywane podczas dluzszych operacji
    public class FmProgressMaly : Form
    {
        public FmProgressMaly()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ControlBox = false;
            Size = new Size(220, 70);
            Controls.Add(new Label { Text = "Proszę czekać...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        }

        public void Pokaz()
        {
            Show();
            Refresh();
        }

        public void Zamknij()
        {
            Hide();
        }
    }
}
