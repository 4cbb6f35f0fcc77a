/*
 * Edits one position of a waiting order from its basket article: quantity, net price, name and
 * remarks. On Save the price is parsed, zero quantity is refused, the margin is computed and the
 * pozycja row is updated. Only when exactly one row changes are the values copied back into the
 * CLPozycja and OK returned. The caller then reads them through the ZwrocX getters and MarzaWz.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelroTro.Ogolne;
using SelroTro.ObiektyDanych;
using SelroTro.Zwrotnica;

namespace SelroTro.DokumentPanel.ZamowienieOczekujace
{
    // Edycja pozycji zamowienia oczekujacego: ilosc, uwagi, nazwa, cena netto.
    // Abort = pozycji juz nie ma (kasuje sie ja z koszyka)
    public class FmEdycjaPozycji : Form
    {
        private CLKomunikaty Teksty;
        private CLPozycja _pozycja;
        private CLArtykulWKoszyku _artykulWKoszyku;
        private Label lbArtykul;
        private Label lbIlosc;
        private NumericUpDown edIlosc;
        private Label lbCena;
        private TextBox edCena;
        private Label lbNazwa;
        private TextBox edNazwa;
        private Label lbUwagi;
        private TextBox edUwagi;
        private Button btZapisz;
        private Button btAnuluj;

        public FmEdycjaPozycji(CLPozycja pozycja, CLKontrahent kontrahent, bool a, bool b, CLArtykulWKoszyku artykulWKoszyku, int c, bool d, string e, int f)
        {
            InitializeComponent();
            Teksty = new CLKomunikaty();
            _pozycja = pozycja;
            _artykulWKoszyku = artykulWKoszyku;
            lbArtykul.Text = artykulWKoszyku.Artykul.Prefiks + " " + artykulWKoszyku.Artykul.Indeks;
            edIlosc.Value = pozycja.Ilosc;
            edCena.Text = pozycja.Cena.ToString("0.00");
            // An empty changed name shows the article's own name; Save stores whatever the box
            // then holds as zmieniona_nazwa.
            edNazwa.Text = pozycja.ZmienionaNazwa == "" ? artykulWKoszyku.Artykul.Nazwa : pozycja.ZmienionaNazwa;
            edUwagi.Text = pozycja.Uwagi;
        }

        public decimal MarzaWz { get; set; }

        /// <summary>
        /// The getters read _pozycja, which changes only after a successful save, so after Cancel
        /// they return the original values.
        /// </summary>
        public decimal ZwrocCeneNetto()
        {
            return _pozycja.Cena;
        }

        public decimal ZwrocIlosc()
        {
            return _pozycja.Ilosc;
        }

        public string ZwrocNazwe()
        {
            return _pozycja.ZmienionaNazwa;
        }

        public string ZwrocUwagi()
        {
            return _pozycja.Uwagi;
        }

        private void btZapisz_Click(object sender, EventArgs e)
        {
            decimal cena;
            try
            {
                // Any exception from the conversion counts as an invalid price and focus returns
                // to the price box.
                cena = edCena.Text.ToDecimal();
            }
            catch
            {
                Teksty.Blad(553); //Podana wartość jest niepoprawna!
                ActiveControl = edCena;
                return;
            }
            // Zero quantity is refused and the dialog stays open.
            if (edIlosc.Value == 0)
            {
                Teksty.Uwaga(826);
                return;
            }
            // Margin as a percent of the selling price: price 100, purchase 80 gives
            // (100-80)/100*100 = 20.00. A zero price gives 0 and avoids dividing by zero.
            decimal marza = cena == 0 ? 0 : Math.Round((cena - _pozycja.CenaZakupu) / cena * 100, 2, MidpointRounding.AwayFromZero);
            // cena_pln is the price times the rate of the basket article's currency, to 4 places:
            // 10.00 × 4.2512 = 42.5120. Any affected row count other than 1 takes the Abort path.
            if (Baza.Polecenie("UPDATE pozycja SET ilosc = @p1, cena = @p2, cena_pln = @p3, zmieniona_nazwa = @p4, uwagi = @p5, marza_wz = @p6, data_modyfikacji = now() WHERE poz_id = @p0",
                _pozycja.PozId, edIlosc.Value, cena, Math.Round(cena * KursExportowy.ZwrocKursyExportowe()[_artykulWKoszyku.NrWaluty], 4), edNazwa.Text, edUwagi.Text, marza) != 1)
            {
                Teksty.Uwaga(1201);
                // Nothing is copied back into _pozycja on this path.
                DialogResult = DialogResult.Abort;
                return;
            }
            // Copied only after the database update succeeded, so the object matches the stored
            // row.
            _pozycja.Ilosc = edIlosc.Value;
            _pozycja.Cena = cena;
            _pozycja.ZmienionaNazwa = edNazwa.Text;
            _pozycja.Uwagi = edUwagi.Text;
            MarzaWz = marza;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lbArtykul = new Label();
            this.lbIlosc = new Label();
            this.edIlosc = new NumericUpDown();
            this.lbCena = new Label();
            this.edCena = new TextBox();
            this.lbNazwa = new Label();
            this.edNazwa = new TextBox();
            this.lbUwagi = new Label();
            this.edUwagi = new TextBox();
            this.btZapisz = new Button();
            this.btAnuluj = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.edIlosc)).BeginInit();
            this.SuspendLayout();
            // 
            // lbArtykul
            // 
            this.lbArtykul.Location = new Point(12, 12);
            this.lbArtykul.Name = "lbArtykul";
            this.lbArtykul.Size = new Size(360, 20);
            // 
            // lbIlosc
            // 
            this.lbIlosc.Location = new Point(12, 40);
            this.lbIlosc.Name = "lbIlosc";
            this.lbIlosc.Size = new Size(90, 20);
            this.lbIlosc.Text = "Ilość:";
            // 
            // edIlosc
            // 
            this.edIlosc.DecimalPlaces = 2;
            this.edIlosc.Location = new Point(110, 38);
            this.edIlosc.Maximum = 1000000;
            this.edIlosc.Name = "edIlosc";
            this.edIlosc.Size = new Size(100, 20);
            // 
            // lbCena
            // 
            this.lbCena.Location = new Point(12, 66);
            this.lbCena.Name = "lbCena";
            this.lbCena.Size = new Size(90, 20);
            this.lbCena.Text = "Cena netto:";
            // 
            // edCena
            // 
            this.edCena.Location = new Point(110, 64);
            this.edCena.Name = "edCena";
            this.edCena.Size = new Size(100, 20);
            // 
            // lbNazwa
            // 
            this.lbNazwa.Location = new Point(12, 92);
            this.lbNazwa.Name = "lbNazwa";
            this.lbNazwa.Size = new Size(90, 20);
            this.lbNazwa.Text = "Nazwa:";
            // 
            // edNazwa
            // 
            this.edNazwa.Location = new Point(110, 90);
            this.edNazwa.MaxLength = 50;
            this.edNazwa.Name = "edNazwa";
            this.edNazwa.Size = new Size(262, 20);
            // 
            // lbUwagi
            // 
            this.lbUwagi.Location = new Point(12, 118);
            this.lbUwagi.Name = "lbUwagi";
            this.lbUwagi.Size = new Size(90, 20);
            this.lbUwagi.Text = "Uwagi:";
            // 
            // edUwagi
            // 
            this.edUwagi.Location = new Point(110, 116);
            this.edUwagi.MaxLength = 200;
            this.edUwagi.Multiline = true;
            this.edUwagi.Name = "edUwagi";
            this.edUwagi.Size = new Size(262, 60);
            // 
            // btZapisz
            // 
            this.btZapisz.Location = new Point(166, 186);
            this.btZapisz.Name = "btZapisz";
            this.btZapisz.Size = new Size(100, 25);
            this.btZapisz.Text = ProfiResource.Zapisz;
            this.btZapisz.Click += new EventHandler(this.btZapisz_Click);
            // 
            // btAnuluj
            // 
            this.btAnuluj.DialogResult = DialogResult.Cancel;
            this.btAnuluj.Location = new Point(272, 186);
            this.btAnuluj.Name = "btAnuluj";
            this.btAnuluj.Size = new Size(100, 25);
            this.btAnuluj.Text = ProfiResource.Anuluj;
            // 
            // FmEdycjaPozycji
            // 
            this.AcceptButton = this.btZapisz;
            this.CancelButton = this.btAnuluj;
            this.ClientSize = new Size(384, 223);
            this.Controls.Add(this.lbArtykul);
            this.Controls.Add(this.lbIlosc);
            this.Controls.Add(this.edIlosc);
            this.Controls.Add(this.lbCena);
            this.Controls.Add(this.edCena);
            this.Controls.Add(this.lbNazwa);
            this.Controls.Add(this.edNazwa);
            this.Controls.Add(this.lbUwagi);
            this.Controls.Add(this.edUwagi);
            this.Controls.Add(this.btZapisz);
            this.Controls.Add(this.btAnuluj);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmEdycjaPozycji";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Pozycja zamówienia oczekującego";
            ((System.ComponentModel.ISupportInitialize)(this.edIlosc)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
