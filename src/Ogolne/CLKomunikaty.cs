/*
 * Shows message boxes and looks up numbered texts from the komunikat table. The first instance
 * created loads the whole table into a static dictionary. Later instances skip the query and share
 * that dictionary, so texts added to the table afterwards are not seen. Each overload that takes a
 * number resolves it through ZwrocTekst and passes the text to the matching string overload.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using SelroTro.Zwrotnica;

namespace SelroTro.Ogolne
{
    // Teksty numerowane z tabeli komunikat i okna komunikatow
    public class CLKomunikaty
    {
        private static Dictionary<int, string> _teksty;

        public CLKomunikaty()
        {
            if (_teksty != null)
                return;
            _teksty = new Dictionary<int, string>();
            foreach (DataRow dr in Baza.Tabela("SELECT nr, tekst FROM komunikat").Rows)
                _teksty[Convert.ToInt32(dr["nr"])] = dr["tekst"].ToString();
        }

        public void Blad(int nrKomunikatu)
        {
            Blad(ZwrocTekst(nrKomunikatu));
        }

        public void Blad(string tresc)
        {
            MessageBox.Show(tresc, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// A warning box with a fixed text that is not read from komunikat.
        /// </summary>
        public void BrakUprawnien()
        {
            Uwaga("Brak uprawnień.");
        }

        public void Info(string tresc)
        {
            Informacja(tresc);
        }

        public void Informacja(int nrKomunikatu)
        {
            Informacja(ZwrocTekst(nrKomunikatu));
        }

        public void Informacja(string tresc)
        {
            MessageBox.Show(tresc, ProfiResource.Informacja, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public DialogResult Pytanie(int nrKomunikatu)
        {
            return Pytanie(ZwrocTekst(nrKomunikatu));
        }

        public DialogResult Pytanie(string tresc)
        {
            return MessageBox.Show(tresc, "Pytanie", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        // Pytanie z domyslna odpowiedzia "Nie"
        public DialogResult PytanieCDomNie(string tresc)
        {
            // Button2 makes "No" the default, so pressing Enter answers No.
            return MessageBox.Show(tresc, "Pytanie", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
        }

        public DialogResult PytanieTakNieAnuluj(int nrKomunikatu)
        {
            // Returns Yes, No or Cancel; closing the box with Esc or the close button also gives
            // Cancel.
            return MessageBox.Show(ZwrocTekst(nrKomunikatu), "Pytanie", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        public void Uwaga(int nrKomunikatu)
        {
            Uwaga(ZwrocTekst(nrKomunikatu));
        }

        public void Uwaga(string tresc)
        {
            MessageBox.Show(tresc, "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public string ZwrocTekst(int nrTekstu)
        {
            string tekst;
            // A number missing from the table shows as "#" plus the number, e.g. 123 gives "#123",
            // instead of throwing.
            return _teksty.TryGetValue(nrTekstu, out tekst) ? tekst : "#" + nrTekstu;
        }
    }
}
