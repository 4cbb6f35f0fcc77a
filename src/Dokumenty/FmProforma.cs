/*
 * Builds a pro forma preview from basket articles. The constructor fills the list and sums net
 * (price × quantity rounded to 2) and gross (from each article's WartoscBrutto) into totals. On
 * Save, Zapisz writes a header with the next PF number, plus one line per article, inside one
 * Baza.Transakcja callback. Drukuj then prints plain text built from the on-screen rows and
 * labels. The stored header totals are the sums from the constructor, while remarks are read from
 * the text box at save time.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using SelroTro.Drukarki;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;

namespace SelroTro.Dokumenty
{
    // Faktura proforma z pozycji koszyka: podglad kontrahenta i pozycji, "Zapisz" zapisuje ja z numerem PF i drukuje
    public class FmProforma : Form
    {
        /// <summary>
        /// Digits are grouped by literal spaces; Trim at each use removes spaces left in front of
        /// small amounts.
        /// </summary>
        private const string FormatKwoty = "# ### ##0.00";

        private readonly CLKontrahent _kontrahent;
        private readonly List<CLArtykulWKoszyku> _artykuly;
        private readonly int _nrMagazynu;
        /// <summary>
        /// Accumulated once in the constructor and stored in the header by Zapisz.
        /// </summary>
        private decimal _sumaNetto;
        private decimal _sumaBrutto;

        private System.Windows.Forms.Label lbKontrahent;
        private System.Windows.Forms.ListView lvPozycje;
        private System.Windows.Forms.Label lbSuma;
        private System.Windows.Forms.Label lbUwagi;
        private System.Windows.Forms.TextBox edUwagi;
        private System.Windows.Forms.Button btZapisz;
        private System.Windows.Forms.Button btAnuluj;

        public FmProforma(CLKontrahent kontrahent, CLDokumentSp dokumentSp, List<CLArtykulWKoszyku> artykuly, int nrMagazynu, string uwagi)
        {
            InitializeComponent();
            _kontrahent = kontrahent;
            _artykuly = artykuly;
            _nrMagazynu = nrMagazynu;

            // NIP is left out when it is empty.
            lbKontrahent.Text = "Kontrahent: " + kontrahent.Skrot + (string.IsNullOrEmpty(kontrahent.Nip) ? "" : "   NIP: " + kontrahent.Nip);
            edUwagi.Text = uwagi;
            foreach (CLArtykulWKoszyku art in artykuly)
            {
                decimal netto = WartoscNetto(art);
                // Gross comes from the article itself under the global PrzeliczanieDokumentow
                // setting, not from the net value computed here.
                decimal brutto = art.WartoscBrutto(CLOgolne.PrzeliczanieDokumentow);
                _sumaNetto += netto;
                _sumaBrutto += brutto;
                lvPozycje.Items.Add(new ListViewItem(new[]
                {
                    art.Artykul.Prefiks + " " + art.Artykul.Indeks, art.ZwrocNazwe(), art.Ilosc.ToString("0.##"),
                    art.Cena.ToString(FormatKwoty).Trim(), netto.ToString(FormatKwoty).Trim(), brutto.ToString(FormatKwoty).Trim()
                }));
            }
            lbSuma.Text = "Razem netto: " + _sumaNetto.ToString(FormatKwoty).Trim() + "   brutto: " + _sumaBrutto.ToString(FormatKwoty).Trim();
        }

        private static decimal WartoscNetto(CLArtykulWKoszyku art)
        {
            // Uses default decimal rounding to even: 3 × 12.345 = 37.035 gives 37.04.
            return Math.Round(art.Cena * art.Ilosc, 2);
        }

        private void btZapisz_Click(object sender, EventArgs e)
        {
            // Save comes first because printing needs the number; an exception from Zapisz
            // propagates before anything is printed.
            string numer = Zapisz();
            Drukuj(numer);
            DialogResult = DialogResult.OK;
        }

        // Zapisuje naglowek z kolejnym numerem PF i pozycje w jednej transakcji, zwraca numer
        private string Zapisz()
        {
            return Baza.Transakcja(() =>
            {
                string numer = Baza.KolejnyNumer("PF");
                // RETURNING yields the new header id that links every line.
                int proformaId = Convert.ToInt32(Baza.Wartosc(
                    "INSERT INTO proforma (numer, kontr_id, nr_waluty, nr_magazynu, uzyt_id, uwagi, wartosc_netto, wartosc_brutto) " +
                    "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7) RETURNING proforma_id",
                    numer, _kontrahent.Kontr_id, _kontrahent.Nr_waluty, _nrMagazynu, CLUzytkownik.Uzytkownik.Uzyt_id, edUwagi.Text, _sumaNetto, _sumaBrutto));
                foreach (CLArtykulWKoszyku art in _artykuly)
                {
                    // Line values are recomputed with the same rounding used in the preview, so
                    // they match the displayed rows.
                    Baza.Polecenie("INSERT INTO proforma_pozycja (proforma_id, art_id, nazwa, ilosc, cena, rabat, wartosc_netto, wartosc_brutto) " +
                        "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
                        proformaId, art.Artykul.Art_id, art.ZwrocNazwe(), art.Ilosc, art.Cena, art.Rabat,
                        WartoscNetto(art), art.WartoscBrutto(CLOgolne.PrzeliczanieDokumentow));
                }
                return numer;
            });
        }

        // Wydruk proformy na drukarce
        private void Drukuj(string numer)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("FAKTURA PROFORMA " + numer + "   z dnia " + DateTime.Today.ToString("yyyy-MM-dd"));
            sb.AppendLine(lbKontrahent.Text);
            sb.AppendLine();
            // Rows are printed from the ListView texts, so the formats match the screen, with
            // columns joined by " | ".
            foreach (ListViewItem item in lvPozycje.Items)
            {
                List<string> pola = new List<string>();
                foreach (ListViewItem.ListViewSubItem sub in item.SubItems)
                    pola.Add(sub.Text);
                sb.AppendLine(string.Join(" | ", pola));
            }
            sb.AppendLine();
            sb.AppendLine(lbSuma.Text);
            sb.AppendLine(ProfiResource.Uwagi + ": " + edUwagi.Text);
            Drukarka.Drukuj(numer, sb.ToString());
        }

        private void InitializeComponent()
        {
            this.lbKontrahent = new System.Windows.Forms.Label();
            this.lvPozycje = new System.Windows.Forms.ListView();
            this.lbSuma = new System.Windows.Forms.Label();
            this.lbUwagi = new System.Windows.Forms.Label();
            this.edUwagi = new System.Windows.Forms.TextBox();
            this.btZapisz = new System.Windows.Forms.Button();
            this.btAnuluj = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // lbKontrahent
            //
            this.lbKontrahent.AutoSize = true;
            this.lbKontrahent.Location = new System.Drawing.Point(12, 12);
            this.lbKontrahent.Name = "lbKontrahent";
            //
            // lvPozycje
            //
            this.lvPozycje.Columns.Add("Indeks", 110);
            this.lvPozycje.Columns.Add(ProfiResource.Nazwa, 200);
            this.lvPozycje.Columns.Add("Ilość", 60, HorizontalAlignment.Right);
            this.lvPozycje.Columns.Add("Cena netto", 90, HorizontalAlignment.Right);
            this.lvPozycje.Columns.Add("Wartość netto", 100, HorizontalAlignment.Right);
            this.lvPozycje.Columns.Add("Wartość brutto", 100, HorizontalAlignment.Right);
            this.lvPozycje.FullRowSelect = true;
            this.lvPozycje.Location = new System.Drawing.Point(12, 36);
            this.lvPozycje.Name = "lvPozycje";
            this.lvPozycje.Size = new System.Drawing.Size(680, 240);
            this.lvPozycje.View = System.Windows.Forms.View.Details;
            //
            // lbSuma
            //
            this.lbSuma.AutoSize = true;
            this.lbSuma.Location = new System.Drawing.Point(12, 284);
            this.lbSuma.Name = "lbSuma";
            //
            // lbUwagi
            //
            this.lbUwagi.AutoSize = true;
            this.lbUwagi.Location = new System.Drawing.Point(12, 310);
            this.lbUwagi.Name = "lbUwagi";
            this.lbUwagi.Text = ProfiResource.Uwagi;
            //
            // edUwagi
            //
            this.edUwagi.Location = new System.Drawing.Point(80, 307);
            this.edUwagi.MaxLength = 200;
            this.edUwagi.Name = "edUwagi";
            this.edUwagi.Size = new System.Drawing.Size(612, 20);
            //
            // btZapisz
            //
            this.btZapisz.Location = new System.Drawing.Point(516, 340);
            this.btZapisz.Name = "btZapisz";
            this.btZapisz.Size = new System.Drawing.Size(85, 25);
            this.btZapisz.Text = ProfiResource.Zapisz;
            this.btZapisz.Click += new System.EventHandler(this.btZapisz_Click);
            //
            // btAnuluj
            //
            this.btAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btAnuluj.Location = new System.Drawing.Point(607, 340);
            this.btAnuluj.Name = "btAnuluj";
            this.btAnuluj.Size = new System.Drawing.Size(85, 25);
            this.btAnuluj.Text = ProfiResource.Anuluj;
            //
            // FmProforma
            //
            this.CancelButton = this.btAnuluj;
            this.ClientSize = new System.Drawing.Size(704, 377);
            this.Controls.Add(this.lbKontrahent);
            this.Controls.Add(this.lvPozycje);
            this.Controls.Add(this.lbSuma);
            this.Controls.Add(this.lbUwagi);
            this.Controls.Add(this.edUwagi);
            this.Controls.Add(this.btZapisz);
            this.Controls.Add(this.btAnuluj);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmProforma";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Faktura proforma";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
