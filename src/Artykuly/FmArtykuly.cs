/*
 * Shows up to 500 warehouse articles whose prefix plus index or index starts with the filter text,
 * or whose name contains it, with available stock and a discounted retail price for the current
 * contractor. WypelnijListe reruns the query on every keystroke and every warehouse change.
 * UstawMagazynFilie must be called first to fill the warehouse combo and set the warehouse number.
 * In selection mode OK, Enter or double-click closes the dialog with OK, and the caller then reads
 * ZwrocWybranyArtykul, which loads the article from the id kept in the row Tag.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SelroTro.ModulBazowy;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;

namespace SelroTro.Artykuly
{
    // Lista artykulow magazynu z filtrem (poczatek prefiksu z indeksem albo indeksu, fragment nazwy): prefiks, indeks, nazwa, stan dostepny, cena detaliczna dla kontrahenta;
    // wybor artykulu do koszyka albo karta artykulu (bez wyboru)
    public class FmArtykuly : FmModulBazowy
    {
        /// <summary>
        /// Warehouse used by the stock join and by ZwrocWybranyArtykul; it stays 0 until
        /// UstawMagazynFilie or the combo handler sets it.
        /// </summary>
        private int _nrMagazynu;
        /// <summary>
        /// Recomputed at the start of every WypelnijListe, so ZwrocWybranyArtykul uses the currency
        /// of the last refresh.
        /// </summary>
        private int _nrWaluty = CLOgolne.WalutaDomyslna;
        private bool _wyborEnter;
        /// <summary>
        /// True only while UstawMagazynFilie rebinds the combo, so the SelectedIndexChanged handler
        /// does not refresh during binding.
        /// </summary>
        private bool _inicjalizacja;
        private ComboBox cbMagazyn;
        private TextBox edFiltr;
        private ListView lvArtykuly;
        private Button btOK;
        private Button btZamknij;

        public FmArtykuly(object parametr)
        {
            InitializeComponent();
            lvArtykuly.Columns[0].Text = Teksty.ZwrocTekst(140);
            lvArtykuly.Columns[1].Text = Teksty.ZwrocTekst(141);
            lvArtykuly.Columns[2].Text = ProfiResource.Nazwa;
            lvArtykuly.Columns[3].Text = Teksty.ZwrocTekst(557);
            lvArtykuly.Columns[4].Text = Teksty.ZwrocTekst(2183);
            btZamknij.Text = Teksty.ZwrocTekst(109);
            // The form starts as an article card: OK is hidden and Enter does not close it.
            Wybor_Enter = false;
        }

        // Poczatek filtru (np. prefiks i indeks artykulu, ktorego karte pokazac)
        public string ArtNaPoczatek
        {
            // Assigning the text raises edFiltr_TextChanged, so the list refreshes straight away.
            set { edFiltr.Text = value; }
        }

        public void BlokujMagazyn(bool zablokuj)
        {
            cbMagazyn.Enabled = !zablokuj;
        }

        public void UstawMagazynFilie(int filiaId, int nrMagazynu)
        {
            _inicjalizacja = true;
            // The combo items expose Key (warehouse number, the value) and Value (the name shown).
            cbMagazyn.DataSource = new BindingSource(MagazynyDostepne.ZwrocMagazynyNazwa(true, filiaId), null);
            cbMagazyn.DisplayMember = "Value";
            cbMagazyn.ValueMember = "Key";
            cbMagazyn.SelectedValue = nrMagazynu;
            // Set directly because the handler is suppressed while _inicjalizacja is true; the
            // single refresh follows.
            _nrMagazynu = nrMagazynu;
            _inicjalizacja = false;
            WypelnijListe();
        }

        // true: wybor artykulu (OK, Enter, dwuklik zwracaja artykul); false: karta artykulu
        public bool Wybor_Enter
        {
            set
            {
                _wyborEnter = value;
                btOK.Visible = value;
                // With no AcceptButton, Enter in card mode does not close the dialog.
                AcceptButton = value ? btOK : null;
            }
        }

        public CLArtykul ZwrocWybranyArtykul()
        {
            if (lvArtykuly.SelectedItems.Count == 0)
                return null;
            // Tag holds the art_id stored by WypelnijListe.
            return CLArtykul.ZwrocArtykul((int)lvArtykuly.SelectedItems[0].Tag, KontrId, _nrWaluty, true, _nrMagazynu);
        }

        // Ceny w walucie kontrahenta z kontekstu (UstawKontekstKontrahenta) z jego rabatem na prefiks
        protected override void WypelnijListe()
        {
            // KontrId 0 means no contractor, so the default currency is used; otherwise the
            // contractor's own currency is read.
            _nrWaluty = KontrId == 0 ? CLOgolne.WalutaDomyslna : Baza.Wartosc("SELECT nr_waluty FROM kontrahent WHERE kontr_id = @p0", KontrId).ToInt();
            // Parameters: @p0 warehouse, @p1 contractor, @p2 prefix pattern with spaces removed,
            // @p3 rate of the chosen currency, @p4 name pattern. For filter "AB 12", @p2 is
            // "AB12%" and @p4 is "%AB 12%". Stock is total minus reserved minus stan_wz, or 0 when
            // the warehouse has no stock row. Price is retail divided by the rate, less the
            // contractor's discount for the prefix (0 without one), rounded to 2 places.
            DataTable dt = Baza.Tabela(
                "SELECT a.art_id, a.prefiks, a.indeks, a.nazwa, COALESCE(s.stan_calkowity - s.stan_rezerwacji - s.stan_wz, 0) AS stan, "
                + "round(a.cena_detaliczna / @p3 * (1 - COALESCE(r.rabat, 0) / 100), 2) AS cena FROM artykul a "
                + "LEFT JOIN stan_magazynowy s ON s.art_id = a.art_id AND s.nr_magazynu = @p0 "
                + "LEFT JOIN kontrahent_rabat r ON r.kontr_id = @p1 AND r.prefiks = a.prefiks "
                + "WHERE a.prefiks || a.indeks ILIKE @p2 OR a.indeks ILIKE @p2 OR a.nazwa ILIKE @p4 ORDER BY a.prefiks, a.indeks LIMIT 500",
                _nrMagazynu, KontrId, edFiltr.Text.Trim().Replace(" ", "") + "%", KursExportowy.ZwrocKursyExportowe()[_nrWaluty], "%" + edFiltr.Text.Trim() + "%");

            // Redraw is suspended while the rows are rebuilt.
            lvArtykuly.BeginUpdate();
            lvArtykuly.Items.Clear();
            foreach (DataRow dr in dt.Rows)
            {
                ListViewItem item = new ListViewItem(new[] { dr["prefiks"].ToString(), dr["indeks"].ToString(), dr["nazwa"].ToString(),
                    dr["stan"].ToDecimal().ToString("0.##"), dr["cena"].ToDecimal().ToString("0.00") });
                item.Tag = Convert.ToInt32(dr["art_id"]);
                lvArtykuly.Items.Add(item);
            }
            // The first row is preselected so OK or Enter works without a click.
            if (lvArtykuly.Items.Count > 0)
                lvArtykuly.Items[0].Selected = true;
            lvArtykuly.EndUpdate();
        }

        private void Wybierz()
        {
            // Does nothing in card mode or with no row selected, so the dialog stays open.
            if (!_wyborEnter || lvArtykuly.SelectedItems.Count == 0)
                return;
            DialogResult = DialogResult.OK;
        }

        private void cbMagazyn_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips events raised during binding and any selection value that is not an int.
            if (_inicjalizacja || !(cbMagazyn.SelectedValue is int))
                return;
            _nrMagazynu = (int)cbMagazyn.SelectedValue;
            WypelnijListe();
        }

        private void edFiltr_TextChanged(object sender, EventArgs e)
        {
            WypelnijListe();
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            Wybierz();
        }

        private void lvArtykuly_DoubleClick(object sender, EventArgs e)
        {
            Wybierz();
        }

        private void InitializeComponent()
        {
            this.cbMagazyn = new ComboBox();
            this.edFiltr = new TextBox();
            this.lvArtykuly = new ListView();
            this.btOK = new Button();
            this.btZamknij = new Button();
            this.SuspendLayout();
            // 
            // cbMagazyn
            // 
            this.cbMagazyn.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbMagazyn.Location = new System.Drawing.Point(12, 12);
            this.cbMagazyn.Name = "cbMagazyn";
            this.cbMagazyn.Size = new System.Drawing.Size(160, 21);
            this.cbMagazyn.TabIndex = 0;
            this.cbMagazyn.SelectedIndexChanged += new EventHandler(this.cbMagazyn_SelectedIndexChanged);
            // 
            // edFiltr
            // 
            this.edFiltr.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.edFiltr.Location = new System.Drawing.Point(178, 12);
            this.edFiltr.Name = "edFiltr";
            this.edFiltr.Size = new System.Drawing.Size(510, 20);
            this.edFiltr.TabIndex = 1;
            this.edFiltr.TextChanged += new EventHandler(this.edFiltr_TextChanged);
            // 
            // lvArtykuly
            // 
            this.lvArtykuly.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lvArtykuly.Columns.Add("Prefiks", 70);
            this.lvArtykuly.Columns.Add("Indeks", 120);
            this.lvArtykuly.Columns.Add("Nazwa", 260);
            this.lvArtykuly.Columns.Add("Stan", 80, HorizontalAlignment.Right);
            this.lvArtykuly.Columns.Add("Cena", 90, HorizontalAlignment.Right);
            this.lvArtykuly.FullRowSelect = true;
            this.lvArtykuly.HideSelection = false;
            this.lvArtykuly.Location = new System.Drawing.Point(12, 39);
            this.lvArtykuly.MultiSelect = false;
            this.lvArtykuly.Name = "lvArtykuly";
            this.lvArtykuly.Size = new System.Drawing.Size(676, 320);
            this.lvArtykuly.TabIndex = 2;
            this.lvArtykuly.View = View.Details;
            this.lvArtykuly.DoubleClick += new EventHandler(this.lvArtykuly_DoubleClick);
            // 
            // btOK
            // 
            this.btOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btOK.Location = new System.Drawing.Point(532, 367);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 3;
            this.btOK.Text = "OK";
            this.btOK.Click += new EventHandler(this.btOK_Click);
            // 
            // btZamknij
            // 
            this.btZamknij.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btZamknij.DialogResult = DialogResult.Cancel;
            this.btZamknij.Location = new System.Drawing.Point(613, 367);
            this.btZamknij.Name = "btZamknij";
            this.btZamknij.Size = new System.Drawing.Size(75, 23);
            this.btZamknij.TabIndex = 4;
            this.btZamknij.Text = "Zamknij";
            // 
            // FmArtykuly
            // 
            this.CancelButton = this.btZamknij;
            this.ClientSize = new System.Drawing.Size(700, 402);
            this.Controls.Add(this.cbMagazyn);
            this.Controls.Add(this.edFiltr);
            this.Controls.Add(this.lvArtykuly);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btZamknij);
            this.MinimizeBox = false;
            this.Name = "FmArtykuly";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Artykuły";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
