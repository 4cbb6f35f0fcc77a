/*
 * A modal dialog for choosing a contractor. The list is rebuilt from the database when the form is
 * built and on every filter keystroke. There are three ways to close it: OK (button, Enter or
 * double click) sets DialogResult.OK only when a row is selected; Detal sets Ignore and
 * CzyUzytkownikKliknalDetal; Anuluj sets Cancel. After OK the caller loads the chosen contractor
 * through ZwrocWybranegoKontrahenta, which reads the id kept in the selected row's Tag.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SelroTro.ObiektyDanych;
using SelroTro.Zwrotnica;

namespace SelroTro.Kontrahenci
{
    // Wybor kontrahenta z listy z filtrem; "Detal" = sprzedaz detaliczna (bez kontrahenta)
    public class FmWyborKontr : Form
    {
        private readonly int _filiaId;
        private TextBox edFiltr;
        private ListView lvKontrahenci;
        private Button btOK;
        private Button btDetal;
        private Button btAnuluj;

        // filiaId: 0 = kontrahenci wszystkich filii
        public FmWyborKontr(int filiaId)
        {
            InitializeComponent();
            _filiaId = filiaId;
            // Runs only after InitializeComponent has created edFiltr and after _filiaId is set,
            // because the query reads both.
            WypelnijListe();
        }

        public bool CzyUzytkownikKliknalDetal { get; private set; }

        public CLKontrahent ZwrocWybranegoKontrahenta()
        {
            return CLKontrahent.ZaladujKontrahenta((int)lvKontrahenci.SelectedItems[0].Tag);
        }

        private void WypelnijListe()
        {
            // The trimmed filter text is wrapped in % and matched without regard to case against
            // skrot, fiks and nip. A % or _ typed by the user also acts as a wildcard.
            DataTable dt = Baza.Tabela(
                "SELECT k.kontr_id, k.skrot, k.fiks, k.nip, f.skrot AS filia FROM kontrahent k LEFT JOIN filia f ON f.filia_id = k.filia_id " +
                "WHERE NOT k.usuniety AND (@p0 = 0 OR k.filia_id = @p0) " +
                "AND (k.skrot ILIKE @p1 OR k.fiks ILIKE @p1 OR k.nip ILIKE @p1) ORDER BY k.skrot",
                _filiaId, "%" + edFiltr.Text.Trim() + "%");

            lvKontrahenci.BeginUpdate();
            lvKontrahenci.Items.Clear();
            foreach (DataRow dr in dt.Rows)
            {
                ListViewItem item = new ListViewItem(new[] { dr["skrot"].ToString(), dr["fiks"].ToString(), dr["nip"].ToString(), dr["filia"].ToString() });
                item.Tag = Convert.ToInt32(dr["kontr_id"]);
                lvKontrahenci.Items.Add(item);
            }
            // Selecting the first row lets OK or Enter pick it without a click.
            if (lvKontrahenci.Items.Count > 0)
                lvKontrahenci.Items[0].Selected = true;
            lvKontrahenci.EndUpdate();
        }

        private void Wybierz()
        {
            if (lvKontrahenci.SelectedItems.Count == 0)
                return;
            DialogResult = DialogResult.OK;
        }

        private void edFiltr_TextChanged(object sender, EventArgs e)
        {
            WypelnijListe();
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            Wybierz();
        }

        private void lvKontrahenci_DoubleClick(object sender, EventArgs e)
        {
            Wybierz();
        }

        private void btDetal_Click(object sender, EventArgs e)
        {
            CzyUzytkownikKliknalDetal = true;
            DialogResult = DialogResult.Ignore;
        }

        private void InitializeComponent()
        {
            this.edFiltr = new TextBox();
            this.lvKontrahenci = new ListView();
            this.btOK = new Button();
            this.btDetal = new Button();
            this.btAnuluj = new Button();
            this.SuspendLayout();
            // 
            // edFiltr
            // 
            this.edFiltr.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.edFiltr.Location = new System.Drawing.Point(12, 12);
            this.edFiltr.Name = "edFiltr";
            this.edFiltr.Size = new System.Drawing.Size(576, 20);
            this.edFiltr.TabIndex = 0;
            this.edFiltr.TextChanged += new EventHandler(this.edFiltr_TextChanged);
            // 
            // lvKontrahenci
            // 
            this.lvKontrahenci.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lvKontrahenci.Columns.Add("Skrót", 120);
            this.lvKontrahenci.Columns.Add("Nazwa", 260);
            this.lvKontrahenci.Columns.Add("NIP", 100);
            this.lvKontrahenci.Columns.Add("Filia", 70);
            this.lvKontrahenci.FullRowSelect = true;
            this.lvKontrahenci.HideSelection = false;
            this.lvKontrahenci.Location = new System.Drawing.Point(12, 38);
            this.lvKontrahenci.MultiSelect = false;
            this.lvKontrahenci.Name = "lvKontrahenci";
            this.lvKontrahenci.Size = new System.Drawing.Size(576, 320);
            this.lvKontrahenci.TabIndex = 1;
            this.lvKontrahenci.View = View.Details;
            this.lvKontrahenci.DoubleClick += new EventHandler(this.lvKontrahenci_DoubleClick);
            // 
            // btOK
            // 
            this.btOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btOK.Location = new System.Drawing.Point(351, 366);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 2;
            this.btOK.Text = "OK";
            this.btOK.Click += new EventHandler(this.btOK_Click);
            // 
            // btDetal
            // 
            this.btDetal.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btDetal.Location = new System.Drawing.Point(432, 366);
            this.btDetal.Name = "btDetal";
            this.btDetal.Size = new System.Drawing.Size(75, 23);
            this.btDetal.TabIndex = 3;
            this.btDetal.Text = "Detal";
            this.btDetal.Click += new EventHandler(this.btDetal_Click);
            // 
            // btAnuluj
            // 
            this.btAnuluj.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btAnuluj.DialogResult = DialogResult.Cancel;
            this.btAnuluj.Location = new System.Drawing.Point(513, 366);
            this.btAnuluj.Name = "btAnuluj";
            this.btAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btAnuluj.TabIndex = 4;
            this.btAnuluj.Text = "Anuluj";
            // 
            // FmWyborKontr
            // 
            this.AcceptButton = this.btOK;
            this.CancelButton = this.btAnuluj;
            this.ClientSize = new System.Drawing.Size(600, 401);
            this.Controls.Add(this.edFiltr);
            this.Controls.Add(this.lvKontrahenci);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btDetal);
            this.Controls.Add(this.btAnuluj);
            this.MinimizeBox = false;
            this.Name = "FmWyborKontr";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Wybór kontrahenta";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
