/*
 * Modal dialog that lists the incoming deliveries (rows of documents of type 'P') of one article
 * in one warehouse, newest first, and preselects the row whose id matches the passed one. The
 * caller shows it and, on OK, reads the chosen row id and its purchase price from the two getters.
 * "Bez dostawy" also returns OK, but with both values zero. Anuluj closes with Cancel and leaves
 * both fields as they were.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;

namespace SelroTro.FormatkiOgolne
{
    // Wybor dostawy (pozycji PZ) artykulu w magazynie z jej cena zakupu; "Bez dostawy" = 0 (usuwa powiazanie)
    public class FmWyborDostawy : Form
    {
        private Label lbArtykul;
        private ListView lvDostawy;
        private Button btWybierz;
        private Button btBezDostawy;
        private Button btAnuluj;
        private int _pozIdPz;
        private decimal _cena;

        public FmWyborDostawy(int artId, int nrMagazynu, string prefiksIndeks, string nazwa, decimal ilosc, int pozIdPz)
        {
            InitializeComponent();
            lbArtykul.Text = prefiksIndeks + " " + nazwa + ", ilość: " + ilosc;
            DataTable dostawy = Baza.Tabela("SELECT p.poz_id, d.numer, d.data_utworzenia, p.ilosc, p.cena_pln FROM pozycja p JOIN dokument_mag d ON d.dokmag_id = p.dokmag_id " +
                "WHERE d.typ = 'P' AND p.art_id = @p0 AND d.nr_magazynu = @p1 ORDER BY d.data_utworzenia DESC", artId, nrMagazynu);
            foreach (DataRow dr in dostawy.Rows)
            {
                ListViewItem it = new ListViewItem(new[] { dr["numer"].ToString(), ((DateTime)dr["data_utworzenia"]).ToString("yyyy-MM-dd"),
                    dr["ilosc"].ToDecimal().ToString("0.##"), dr["cena_pln"].ToDecimal().ToString("# ### ##0.00") });
                // The whole data row is kept in Tag so the click handler can read poz_id and
                // cena_pln without another query.
                it.Tag = dr;
                it.Selected = (int)dr["poz_id"] == pozIdPz;
                lvDostawy.Items.Add(it);
            }
            // When the passed id matches no row (for example 0 for no delivery), the newest
            // delivery is preselected, so Enter (the AcceptButton) picks it at once.
            if (lvDostawy.SelectedItems.Count == 0 && lvDostawy.Items.Count > 0)
                lvDostawy.Items[0].Selected = true;
        }

        public decimal ZwrocCeneZDostawy()
        {
            return _cena;
        }

        public int ZwrocWybranaDostawe()
        {
            return _pozIdPz;
        }

        /// <summary>
        /// Shared by the Wybierz button, the Enter key and a double-click on the list; with nothing
        /// selected it returns and the dialog stays open.
        /// </summary>
        private void btWybierz_Click(object sender, EventArgs e)
        {
            if (lvDostawy.SelectedItems.Count == 0)
                return;
            DataRow dr = (DataRow)lvDostawy.SelectedItems[0].Tag;
            _pozIdPz = (int)dr["poz_id"];
            _cena = dr["cena_pln"].ToDecimal();
            DialogResult = DialogResult.OK;
        }

        private void btBezDostawy_Click(object sender, EventArgs e)
        {
            // Zero in both results tells the caller to drop the link to a delivery and its price.
            _pozIdPz = 0;
            _cena = 0;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lbArtykul = new Label();
            this.lvDostawy = new ListView();
            this.btWybierz = new Button();
            this.btBezDostawy = new Button();
            this.btAnuluj = new Button();
            this.SuspendLayout();
            // 
            // lbArtykul
            // 
            this.lbArtykul.Location = new Point(12, 12);
            this.lbArtykul.Name = "lbArtykul";
            this.lbArtykul.Size = new Size(460, 20);
            // 
            // lvDostawy
            // 
            this.lvDostawy.Columns.Add("Dostawa", 150);
            this.lvDostawy.Columns.Add("Data", 100);
            this.lvDostawy.Columns.Add("Ilość", 80, HorizontalAlignment.Right);
            this.lvDostawy.Columns.Add("Cena zakupu", 100, HorizontalAlignment.Right);
            this.lvDostawy.FullRowSelect = true;
            this.lvDostawy.HideSelection = false;
            this.lvDostawy.Location = new Point(12, 35);
            this.lvDostawy.MultiSelect = false;
            this.lvDostawy.Name = "lvDostawy";
            this.lvDostawy.Size = new Size(460, 200);
            this.lvDostawy.View = View.Details;
            this.lvDostawy.DoubleClick += new EventHandler(this.btWybierz_Click);
            // 
            // btWybierz
            // 
            this.btWybierz.Location = new Point(160, 245);
            this.btWybierz.Name = "btWybierz";
            this.btWybierz.Size = new Size(100, 25);
            this.btWybierz.Text = "Wybierz";
            this.btWybierz.Click += new EventHandler(this.btWybierz_Click);
            // 
            // btBezDostawy
            // 
            this.btBezDostawy.Location = new Point(266, 245);
            this.btBezDostawy.Name = "btBezDostawy";
            this.btBezDostawy.Size = new Size(100, 25);
            this.btBezDostawy.Text = "Bez dostawy";
            this.btBezDostawy.Click += new EventHandler(this.btBezDostawy_Click);
            // 
            // btAnuluj
            // 
            this.btAnuluj.DialogResult = DialogResult.Cancel;
            this.btAnuluj.Location = new Point(372, 245);
            this.btAnuluj.Name = "btAnuluj";
            this.btAnuluj.Size = new Size(100, 25);
            this.btAnuluj.Text = "Anuluj";
            // 
            // FmWyborDostawy
            // 
            this.AcceptButton = this.btWybierz;
            this.CancelButton = this.btAnuluj;
            this.ClientSize = new Size(484, 282);
            this.Controls.Add(this.lbArtykul);
            this.Controls.Add(this.lvDostawy);
            this.Controls.Add(this.btWybierz);
            this.Controls.Add(this.btBezDostawy);
            this.Controls.Add(this.btAnuluj);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmWyborDostawy";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Wybór dostawy";
            this.ResumeLayout(false);
        }
    }
}
