/*
 * Modeless progress dialog whose cancel button only sets the Anuluj flag and never stops work
 * itself. Callers show it with Pokaz, call Krok after each unit of work, check Anuluj to leave
 * their own loop, and then call Zamknij. The bar's maximum is the step count given to the
 * constructor, and each Krok advances it by the fixed step size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelroTro.Ogolne
{
    // Okno postepu operacji z mozliwoscia przerwania
    public class FmProgress : Form
    {
        private readonly ProgressBar _pasek;
        private readonly int _krok;

        public FmProgress(string tekst, int liczbaKrokow, int krok)
        {
            _krok = krok;
            Text = tekst;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ControlBox = false;
            ClientSize = new Size(300, 70);
            // Maximum is at least 1, so a step count of zero or less still gives a valid bar.
            _pasek = new ProgressBar { Maximum = Math.Max(liczbaKrokow, 1), Location = new Point(10, 10), Size = new Size(280, 20) };
            Button przycisk = new Button { Text = ProfiResource.Anuluj, Location = new Point(110, 38) };
            przycisk.Click += (s, e) => Anuluj = true;
            Controls.Add(_pasek);
            Controls.Add(przycisk);
        }

        public bool Anuluj { get; private set; }

        public void Krok()
        {
            // The value is capped at Maximum because ProgressBar rejects values above it. DoEvents
            // lets the cancel click be handled while the caller's loop keeps the UI thread busy.
            _pasek.Value = Math.Min(_pasek.Value + _krok, _pasek.Maximum);
            Application.DoEvents();
        }

        public void Pokaz()
        {
            Show();
            // Refresh paints the dialog at once, before the caller's work starts blocking the
            // message loop.
            Refresh();
        }

        public void Zamknij()
        {
            Close();
        }
    }
}
