using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SelroTro.Tests
{
    // Odpowiada na okna modalne (formatki i MessageBox) testow, zeby nic nie czekalo na uzytkownika
    public static class Pomocnik
    {
        // Teksty (lub tytuly) okien, na ktore odpowiedziano
        public static List<string> Okna { get; } = new List<string>();

        // Kolejne okna modalne dostaja kolejne wyniki (ostatni powtarza sie); Dispose() konczy odpowiadanie
        public static IDisposable Odpowiadaj(params DialogResult[] wyniki)
        {
            int nr = 0;
            Okna.Clear();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form okno = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (okno == null)
                    return;
                Okna.Add(TekstOkna(okno));
                okno.DialogResult = wyniki[Math.Min(nr++, wyniki.Length - 1)];
            };
            timer.Start();
            return timer;
        }

        // MessageBox pod Mono to formatka z trescia w polu msgbox_text
        private static string TekstOkna(Form okno)
        {
            object tresc = okno.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(okno);
            return tresc as string ?? okno.Text;
        }
    }
}
