using SelroTro.Ogolne;
namespace SelroTro.Sprzedaz
{
    partial class FmWlasciwosciPozycji
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbPrefiksIndeks = new System.Windows.Forms.Label();
            this.edNazwa = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbMagazyn = new System.Windows.Forms.ComboBox();
            this.lbCenaOpis = new System.Windows.Forms.Label();
            this.edCena = new System.Windows.Forms.TextBox();
            this.lbWaluta = new System.Windows.Forms.Label();
            this.lbRabatOpis = new System.Windows.Forms.Label();
            this.lbIlosc = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbSztywnaCena = new System.Windows.Forms.CheckBox();
            this.btAnuluj = new System.Windows.Forms.Button();
            this.btZapisz = new System.Windows.Forms.Button();
            this.gbDocelowo = new System.Windows.Forms.GroupBox();
            this.rbReklama = new System.Windows.Forms.RadioButton();
            this.rbBezZmian = new System.Windows.Forms.RadioButton();
            this.rbNieokreslono = new System.Windows.Forms.RadioButton();
            this.rbPrzymiarka = new System.Windows.Forms.RadioButton();
            this.rbFaktura = new System.Windows.Forms.RadioButton();
            this.edIlosc = new System.Windows.Forms.NumericUpDown();
            this.gbMagazyn = new System.Windows.Forms.GroupBox();
            this.lbWybranaDostawa = new System.Windows.Forms.Label();
            this.lbStan = new System.Windows.Forms.Label();
            this.lbStanOpis = new System.Windows.Forms.Label();
            this.gbCeny = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lbMinDiscountRange = new System.Windows.Forms.Label();
            this.lbMaxDiscountRange = new System.Windows.Forms.Label();
            this.nuDiscount = new System.Windows.Forms.NumericUpDown();
            this.lbRabatBrutto = new System.Windows.Forms.Label();
            this.lbMarzaOpis = new System.Windows.Forms.Label();
            this.edMarza = new System.Windows.Forms.TextBox();
            this.edRabatBrutto = new System.Windows.Forms.TextBox();
            this.lbWalutaRB = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lbCenaBOpis = new System.Windows.Forms.Label();
            this.edCenaB = new System.Windows.Forms.TextBox();
            this.lbWalutaB = new System.Windows.Forms.Label();
            this.gbBrak = new System.Windows.Forms.GroupBox();
            this.rbBezAkcji = new System.Windows.Forms.RadioButton();
            this.rbSprzedazUtracona = new System.Windows.Forms.RadioButton();
            this.rbZamowienieOczekujace = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.btHistoria = new System.Windows.Forms.Button();
            this.cbPromocja = new System.Windows.Forms.CheckBox();
            this.btWyborDost = new System.Windows.Forms.Button();
            this.cbLada = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.edZaliczka = new System.Windows.Forms.TextBox();
            this.chbZaliczka = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.gbDocelowo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edIlosc)).BeginInit();
            this.gbMagazyn.SuspendLayout();
            this.gbCeny.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nuDiscount)).BeginInit();
            this.gbBrak.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbPrefiksIndeks
            // 
            this.lbPrefiksIndeks.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbPrefiksIndeks.ForeColor = System.Drawing.Color.Maroon;
            this.lbPrefiksIndeks.Location = new System.Drawing.Point(3, 14);
            this.lbPrefiksIndeks.Name = "lbPrefiksIndeks";
            this.lbPrefiksIndeks.Size = new System.Drawing.Size(308, 18);
            this.lbPrefiksIndeks.TabIndex = 3;
            this.lbPrefiksIndeks.Text = "prefiks indeks";
            this.lbPrefiksIndeks.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // edNazwa
            // 
            this.edNazwa.AcceptsReturn = true;
            this.edNazwa.Location = new System.Drawing.Point(17, 44);
            this.edNazwa.MaxLength = 50;
            this.edNazwa.Name = "edNazwa";
            this.edNazwa.Size = new System.Drawing.Size(278, 20);
            this.edNazwa.TabIndex = 0;
            this.edNazwa.KeyDown += new System.Windows.Forms.KeyEventHandler(this.edNazwa_KeyDown);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.LemonChiffon;
            this.panel1.Controls.Add(this.lbPrefiksIndeks);
            this.panel1.Controls.Add(this.edNazwa);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(314, 86);
            this.panel1.TabIndex = 5;
            // 
            // cbMagazyn
            // 
            this.cbMagazyn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMagazyn.FormattingEnabled = true;
            this.cbMagazyn.Location = new System.Drawing.Point(19, 31);
            this.cbMagazyn.Name = "cbMagazyn";
            this.cbMagazyn.Size = new System.Drawing.Size(278, 21);
            this.cbMagazyn.TabIndex = 0;
            this.cbMagazyn.SelectedIndexChanged += new System.EventHandler(this.cbMagazyn_SelectedIndexChanged);
            // 
            // lbCenaOpis
            // 
            this.lbCenaOpis.AutoSize = true;
            this.lbCenaOpis.Location = new System.Drawing.Point(12, 54);
            this.lbCenaOpis.Name = "lbCenaOpis";
            this.lbCenaOpis.Size = new System.Drawing.Size(58, 13);
            this.lbCenaOpis.TabIndex = 7;
            this.lbCenaOpis.Text = "cena netto";
            // 
            // edCena
            // 
            this.edCena.Location = new System.Drawing.Point(83, 51);
            this.edCena.MaxLength = 11;
            this.edCena.Name = "edCena";
            this.edCena.Size = new System.Drawing.Size(92, 20);
            this.edCena.TabIndex = 1;
            this.edCena.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.edCena.KeyDown += new System.Windows.Forms.KeyEventHandler(this.edCena_KeyDown);
            this.edCena.Leave += new System.EventHandler(this.edCena_Leave);
            // 
            // lbWaluta
            // 
            this.lbWaluta.AutoSize = true;
            this.lbWaluta.Location = new System.Drawing.Point(189, 55);
            this.lbWaluta.Name = "lbWaluta";
            this.lbWaluta.Size = new System.Drawing.Size(28, 13);
            this.lbWaluta.TabIndex = 9;
            this.lbWaluta.Text = "PLN";
            // 
            // lbRabatOpis
            // 
            this.lbRabatOpis.AutoSize = true;
            this.lbRabatOpis.Location = new System.Drawing.Point(12, 138);
            this.lbRabatOpis.Name = "lbRabatOpis";
            this.lbRabatOpis.Size = new System.Drawing.Size(31, 13);
            this.lbRabatOpis.TabIndex = 11;
            this.lbRabatOpis.Text = "rabat";
            // 
            // lbIlosc
            // 
            this.lbIlosc.AutoSize = true;
            this.lbIlosc.Location = new System.Drawing.Point(12, 26);
            this.lbIlosc.Name = "lbIlosc";
            this.lbIlosc.Size = new System.Drawing.Size(28, 13);
            this.lbIlosc.TabIndex = 12;
            this.lbIlosc.Text = "ilosc";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(153, 140);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(15, 13);
            this.label1.TabIndex = 15;
            this.label1.Text = "%";
            // 
            // cbSztywnaCena
            // 
            this.cbSztywnaCena.AutoSize = true;
            this.cbSztywnaCena.Location = new System.Drawing.Point(91, 190);
            this.cbSztywnaCena.Name = "cbSztywnaCena";
            this.cbSztywnaCena.Size = new System.Drawing.Size(91, 17);
            this.cbSztywnaCena.TabIndex = 6;
            this.cbSztywnaCena.Text = "sztywna cena";
            this.cbSztywnaCena.UseVisualStyleBackColor = true;
            // 
            // btAnuluj
            // 
            this.btAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btAnuluj.Location = new System.Drawing.Point(614, 344);
            this.btAnuluj.Name = "btAnuluj";
            this.btAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btAnuluj.TabIndex = 1;
            this.btAnuluj.Text = "anuluj";
            this.btAnuluj.UseVisualStyleBackColor = true;
            this.btAnuluj.Click += new System.EventHandler(this.btAnuluj_Click);
            // 
            // btZapisz
            // 
            this.btZapisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btZapisz.Location = new System.Drawing.Point(534, 344);
            this.btZapisz.Name = "btZapisz";
            this.btZapisz.Size = new System.Drawing.Size(75, 23);
            this.btZapisz.TabIndex = 0;
            this.btZapisz.Text = "zapisz";
            this.btZapisz.UseVisualStyleBackColor = true;
            this.btZapisz.Click += new System.EventHandler(this.btZapisz_Click);
            // 
            // gbDocelowo
            // 
            this.gbDocelowo.Controls.Add(this.rbReklama);
            this.gbDocelowo.Controls.Add(this.rbBezZmian);
            this.gbDocelowo.Controls.Add(this.rbNieokreslono);
            this.gbDocelowo.Controls.Add(this.rbPrzymiarka);
            this.gbDocelowo.Controls.Add(this.rbFaktura);
            this.gbDocelowo.Location = new System.Drawing.Point(256, 110);
            this.gbDocelowo.Name = "gbDocelowo";
            this.gbDocelowo.Size = new System.Drawing.Size(166, 166);
            this.gbDocelowo.TabIndex = 21;
            this.gbDocelowo.TabStop = false;
            this.gbDocelowo.Text = "docelowo";
            // 
            // rbReklama
            // 
            this.rbReklama.AutoSize = true;
            this.rbReklama.Location = new System.Drawing.Point(18, 106);
            this.rbReklama.Name = "rbReklama";
            this.rbReklama.Size = new System.Drawing.Size(62, 17);
            this.rbReklama.TabIndex = 4;
            this.rbReklama.TabStop = true;
            this.rbReklama.Text = "reklama";
            this.rbReklama.UseVisualStyleBackColor = true;
            this.rbReklama.CheckedChanged += new System.EventHandler(this.rbFaktura_CheckedChanged);
            // 
            // rbBezZmian
            // 
            this.rbBezZmian.AutoSize = true;
            this.rbBezZmian.Location = new System.Drawing.Point(18, 134);
            this.rbBezZmian.Name = "rbBezZmian";
            this.rbBezZmian.Size = new System.Drawing.Size(72, 17);
            this.rbBezZmian.TabIndex = 3;
            this.rbBezZmian.TabStop = true;
            this.rbBezZmian.Text = "bez zmian";
            this.rbBezZmian.UseVisualStyleBackColor = true;
            // 
            // rbNieokreslono
            // 
            this.rbNieokreslono.AutoSize = true;
            this.rbNieokreslono.Location = new System.Drawing.Point(18, 78);
            this.rbNieokreslono.Name = "rbNieokreslono";
            this.rbNieokreslono.Size = new System.Drawing.Size(85, 17);
            this.rbNieokreslono.TabIndex = 2;
            this.rbNieokreslono.TabStop = true;
            this.rbNieokreslono.Text = "nieokreślono";
            this.rbNieokreslono.UseVisualStyleBackColor = true;
            this.rbNieokreslono.CheckedChanged += new System.EventHandler(this.rbFaktura_CheckedChanged);
            // 
            // rbPrzymiarka
            // 
            this.rbPrzymiarka.AutoSize = true;
            this.rbPrzymiarka.Location = new System.Drawing.Point(18, 51);
            this.rbPrzymiarka.Name = "rbPrzymiarka";
            this.rbPrzymiarka.Size = new System.Drawing.Size(75, 17);
            this.rbPrzymiarka.TabIndex = 1;
            this.rbPrzymiarka.TabStop = true;
            this.rbPrzymiarka.Text = "przymiarka";
            this.rbPrzymiarka.UseVisualStyleBackColor = true;
            this.rbPrzymiarka.CheckedChanged += new System.EventHandler(this.rbFaktura_CheckedChanged);
            // 
            // rbFaktura
            // 
            this.rbFaktura.AutoSize = true;
            this.rbFaktura.Checked = true;
            this.rbFaktura.Location = new System.Drawing.Point(18, 24);
            this.rbFaktura.Name = "rbFaktura";
            this.rbFaktura.Size = new System.Drawing.Size(58, 17);
            this.rbFaktura.TabIndex = 0;
            this.rbFaktura.TabStop = true;
            this.rbFaktura.Text = "faktura";
            this.rbFaktura.UseVisualStyleBackColor = true;
            this.rbFaktura.CheckedChanged += new System.EventHandler(this.rbFaktura_CheckedChanged);
            // 
            // edIlosc
            // 
            this.edIlosc.DecimalPlaces = 2;
            this.edIlosc.Location = new System.Drawing.Point(83, 23);
            this.edIlosc.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.edIlosc.Name = "edIlosc";
            this.edIlosc.Size = new System.Drawing.Size(92, 20);
            this.edIlosc.TabIndex = 0;
            this.edIlosc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.edIlosc.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.edIlosc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.edIlosc_KeyDown);
            this.edIlosc.Leave += new System.EventHandler(this.edIlosc_Leave);
            // 
            // gbMagazyn
            // 
            this.gbMagazyn.Controls.Add(this.lbWybranaDostawa);
            this.gbMagazyn.Controls.Add(this.lbStan);
            this.gbMagazyn.Controls.Add(this.lbStanOpis);
            this.gbMagazyn.Controls.Add(this.cbMagazyn);
            this.gbMagazyn.Location = new System.Drawing.Point(339, 6);
            this.gbMagazyn.Name = "gbMagazyn";
            this.gbMagazyn.Size = new System.Drawing.Size(315, 92);
            this.gbMagazyn.TabIndex = 22;
            this.gbMagazyn.TabStop = false;
            this.gbMagazyn.Text = "magazyn";
            // 
            // lbWybranaDostawa
            // 
            this.lbWybranaDostawa.AutoSize = true;
            this.lbWybranaDostawa.ForeColor = System.Drawing.Color.Red;
            this.lbWybranaDostawa.Location = new System.Drawing.Point(143, 65);
            this.lbWybranaDostawa.Name = "lbWybranaDostawa";
            this.lbWybranaDostawa.Size = new System.Drawing.Size(93, 13);
            this.lbWybranaDostawa.TabIndex = 29;
            this.lbWybranaDostawa.Text = "Wybrana dostawa";
            // 
            // lbStan
            // 
            this.lbStan.AutoSize = true;
            this.lbStan.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbStan.Location = new System.Drawing.Point(88, 65);
            this.lbStan.Name = "lbStan";
            this.lbStan.Size = new System.Drawing.Size(21, 13);
            this.lbStan.TabIndex = 24;
            this.lbStan.Text = "60";
            // 
            // lbStanOpis
            // 
            this.lbStanOpis.AutoSize = true;
            this.lbStanOpis.Location = new System.Drawing.Point(16, 65);
            this.lbStanOpis.Name = "lbStanOpis";
            this.lbStanOpis.Size = new System.Drawing.Size(66, 13);
            this.lbStanOpis.TabIndex = 23;
            this.lbStanOpis.Text = "bieżący stan";
            // 
            // gbCeny
            // 
            this.gbCeny.Controls.Add(this.label8);
            this.gbCeny.Controls.Add(this.label9);
            this.gbCeny.Controls.Add(this.lbMinDiscountRange);
            this.gbCeny.Controls.Add(this.lbMaxDiscountRange);
            this.gbCeny.Controls.Add(this.nuDiscount);
            this.gbCeny.Controls.Add(this.lbRabatBrutto);
            this.gbCeny.Controls.Add(this.lbMarzaOpis);
            this.gbCeny.Controls.Add(this.edMarza);
            this.gbCeny.Controls.Add(this.edRabatBrutto);
            this.gbCeny.Controls.Add(this.lbWalutaRB);
            this.gbCeny.Controls.Add(this.label3);
            this.gbCeny.Controls.Add(this.lbCenaBOpis);
            this.gbCeny.Controls.Add(this.edCenaB);
            this.gbCeny.Controls.Add(this.lbWalutaB);
            this.gbCeny.Controls.Add(this.edIlosc);
            this.gbCeny.Controls.Add(this.lbCenaOpis);
            this.gbCeny.Controls.Add(this.edCena);
            this.gbCeny.Controls.Add(this.lbWaluta);
            this.gbCeny.Controls.Add(this.lbRabatOpis);
            this.gbCeny.Controls.Add(this.lbIlosc);
            this.gbCeny.Controls.Add(this.cbSztywnaCena);
            this.gbCeny.Controls.Add(this.label1);
            this.gbCeny.Location = new System.Drawing.Point(12, 110);
            this.gbCeny.Name = "gbCeny";
            this.gbCeny.Size = new System.Drawing.Size(230, 221);
            this.gbCeny.TabIndex = 23;
            this.gbCeny.TabStop = false;
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label8.Location = new System.Drawing.Point(165, 131);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(23, 13);
            this.label8.TabIndex = 29;
            this.label8.Text = "min";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label9.Location = new System.Drawing.Point(164, 147);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(26, 13);
            this.label9.TabIndex = 28;
            this.label9.Text = "max";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbMinDiscountRange
            // 
            this.lbMinDiscountRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbMinDiscountRange.Location = new System.Drawing.Point(187, 131);
            this.lbMinDiscountRange.Name = "lbMinDiscountRange";
            this.lbMinDiscountRange.Size = new System.Drawing.Size(40, 13);
            this.lbMinDiscountRange.TabIndex = 27;
            this.lbMinDiscountRange.Text = "5,00";
            this.lbMinDiscountRange.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbMaxDiscountRange
            // 
            this.lbMaxDiscountRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbMaxDiscountRange.Location = new System.Drawing.Point(187, 147);
            this.lbMaxDiscountRange.Name = "lbMaxDiscountRange";
            this.lbMaxDiscountRange.Size = new System.Drawing.Size(40, 13);
            this.lbMaxDiscountRange.TabIndex = 26;
            this.lbMaxDiscountRange.Text = "99,99";
            this.lbMaxDiscountRange.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nuDiscount
            // 
            this.nuDiscount.DecimalPlaces = 2;
            this.nuDiscount.Increment = new decimal(new int[] {
            10,
            0,
            0,
            131072});
            this.nuDiscount.Location = new System.Drawing.Point(83, 136);
            this.nuDiscount.Name = "nuDiscount";
            this.nuDiscount.Size = new System.Drawing.Size(66, 20);
            this.nuDiscount.TabIndex = 25;
            this.nuDiscount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nuDiscount.Value = new decimal(new int[] {
            9999,
            0,
            0,
            131072});
            // 
            // lbRabatBrutto
            // 
            this.lbRabatBrutto.AutoSize = true;
            this.lbRabatBrutto.Location = new System.Drawing.Point(12, 110);
            this.lbRabatBrutto.Name = "lbRabatBrutto";
            this.lbRabatBrutto.Size = new System.Drawing.Size(61, 13);
            this.lbRabatBrutto.TabIndex = 23;
            this.lbRabatBrutto.Text = "rabat brutto";
            // 
            // lbMarzaOpis
            // 
            this.lbMarzaOpis.AutoSize = true;
            this.lbMarzaOpis.Location = new System.Drawing.Point(12, 166);
            this.lbMarzaOpis.Name = "lbMarzaOpis";
            this.lbMarzaOpis.Size = new System.Drawing.Size(35, 13);
            this.lbMarzaOpis.TabIndex = 20;
            this.lbMarzaOpis.Text = "marza";
            // 
            // edMarza
            // 
            this.edMarza.Location = new System.Drawing.Point(83, 163);
            this.edMarza.MaxLength = 6;
            this.edMarza.Name = "edMarza";
            this.edMarza.Size = new System.Drawing.Size(92, 20);
            this.edMarza.TabIndex = 5;
            this.edMarza.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.edMarza.KeyDown += new System.Windows.Forms.KeyEventHandler(this.edMarza_KeyDown);
            this.edMarza.Leave += new System.EventHandler(this.edMarza_Leave);
            // 
            // edRabatBrutto
            // 
            this.edRabatBrutto.Location = new System.Drawing.Point(83, 107);
            this.edRabatBrutto.MaxLength = 11;
            this.edRabatBrutto.Name = "edRabatBrutto";
            this.edRabatBrutto.Size = new System.Drawing.Size(92, 20);
            this.edRabatBrutto.TabIndex = 3;
            this.edRabatBrutto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.edRabatBrutto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.edRabatBrutto_KeyDown);
            this.edRabatBrutto.Leave += new System.EventHandler(this.edRabatBrutto_Leave);
            // 
            // lbWalutaRB
            // 
            this.lbWalutaRB.AutoSize = true;
            this.lbWalutaRB.Location = new System.Drawing.Point(189, 111);
            this.lbWalutaRB.Name = "lbWalutaRB";
            this.lbWalutaRB.Size = new System.Drawing.Size(28, 13);
            this.lbWalutaRB.TabIndex = 24;
            this.lbWalutaRB.Text = "PLN";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(189, 169);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(15, 13);
            this.label3.TabIndex = 21;
            this.label3.Text = "%";
            // 
            // lbCenaBOpis
            // 
            this.lbCenaBOpis.AutoSize = true;
            this.lbCenaBOpis.Location = new System.Drawing.Point(12, 82);
            this.lbCenaBOpis.Name = "lbCenaBOpis";
            this.lbCenaBOpis.Size = new System.Drawing.Size(61, 13);
            this.lbCenaBOpis.TabIndex = 17;
            this.lbCenaBOpis.Text = "cena brutto";
            // 
            // edCenaB
            // 
            this.edCenaB.Location = new System.Drawing.Point(83, 79);
            this.edCenaB.MaxLength = 11;
            this.edCenaB.Name = "edCenaB";
            this.edCenaB.Size = new System.Drawing.Size(92, 20);
            this.edCenaB.TabIndex = 2;
            this.edCenaB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.edCenaB.KeyDown += new System.Windows.Forms.KeyEventHandler(this.edCenaB_KeyDown);
            this.edCenaB.Leave += new System.EventHandler(this.edCenaB_Leave);
            // 
            // lbWalutaB
            // 
            this.lbWalutaB.AutoSize = true;
            this.lbWalutaB.Location = new System.Drawing.Point(189, 83);
            this.lbWalutaB.Name = "lbWalutaB";
            this.lbWalutaB.Size = new System.Drawing.Size(28, 13);
            this.lbWalutaB.TabIndex = 18;
            this.lbWalutaB.Text = "PLN";
            // 
            // gbBrak
            // 
            this.gbBrak.Controls.Add(this.rbBezAkcji);
            this.gbBrak.Controls.Add(this.rbSprzedazUtracona);
            this.gbBrak.Controls.Add(this.rbZamowienieOczekujace);
            this.gbBrak.Location = new System.Drawing.Point(436, 110);
            this.gbBrak.Name = "gbBrak";
            this.gbBrak.Size = new System.Drawing.Size(218, 166);
            this.gbBrak.TabIndex = 24;
            this.gbBrak.TabStop = false;
            this.gbBrak.Text = "w przypadku braku stanu";
            // 
            // rbBezAkcji
            // 
            this.rbBezAkcji.AutoSize = true;
            this.rbBezAkcji.Checked = true;
            this.rbBezAkcji.Location = new System.Drawing.Point(24, 78);
            this.rbBezAkcji.Name = "rbBezAkcji";
            this.rbBezAkcji.Size = new System.Drawing.Size(67, 17);
            this.rbBezAkcji.TabIndex = 2;
            this.rbBezAkcji.TabStop = true;
            this.rbBezAkcji.Text = "bez akcji";
            this.rbBezAkcji.UseVisualStyleBackColor = true;
            this.rbBezAkcji.CheckedChanged += new System.EventHandler(this.rbZamowienieOczekujace_CheckedChanged);
            // 
            // rbSprzedazUtracona
            // 
            this.rbSprzedazUtracona.AutoSize = true;
            this.rbSprzedazUtracona.Location = new System.Drawing.Point(24, 52);
            this.rbSprzedazUtracona.Name = "rbSprzedazUtracona";
            this.rbSprzedazUtracona.Size = new System.Drawing.Size(112, 17);
            this.rbSprzedazUtracona.TabIndex = 1;
            this.rbSprzedazUtracona.TabStop = true;
            this.rbSprzedazUtracona.Text = "sprzedaz utracona";
            this.rbSprzedazUtracona.UseVisualStyleBackColor = true;
            this.rbSprzedazUtracona.CheckedChanged += new System.EventHandler(this.rbZamowienieOczekujace_CheckedChanged);
            // 
            // rbZamowienieOczekujace
            // 
            this.rbZamowienieOczekujace.AutoSize = true;
            this.rbZamowienieOczekujace.Location = new System.Drawing.Point(24, 26);
            this.rbZamowienieOczekujace.Name = "rbZamowienieOczekujace";
            this.rbZamowienieOczekujace.Size = new System.Drawing.Size(138, 17);
            this.rbZamowienieOczekujace.TabIndex = 0;
            this.rbZamowienieOczekujace.TabStop = true;
            this.rbZamowienieOczekujace.Text = "zamowienie oczekujace";
            this.rbZamowienieOczekujace.UseVisualStyleBackColor = true;
            this.rbZamowienieOczekujace.CheckedChanged += new System.EventHandler(this.rbZamowienieOczekujace_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(113, 349);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(116, 13);
            this.label2.TabIndex = 25;
            this.label2.Text = "CTRL-A (marża/narzut)";
            // 
            // btHistoria
            // 
            this.btHistoria.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btHistoria.Location = new System.Drawing.Point(14, 344);
            this.btHistoria.Name = "btHistoria";
            this.btHistoria.Size = new System.Drawing.Size(93, 23);
            this.btHistoria.TabIndex = 26;
            this.btHistoria.Text = "dziennik zmian";
            this.btHistoria.UseVisualStyleBackColor = true;
            this.btHistoria.Click += new System.EventHandler(this.btHistoria_Click);
            // 
            // cbPromocja
            // 
            this.cbPromocja.AutoSize = true;
            this.cbPromocja.Location = new System.Drawing.Point(256, 300);
            this.cbPromocja.Name = "cbPromocja";
            this.cbPromocja.Size = new System.Drawing.Size(120, 17);
            this.cbPromocja.TabIndex = 27;
            this.cbPromocja.Text = "Pozycja promocyjna";
            this.cbPromocja.UseVisualStyleBackColor = true;
            // 
            // btWyborDost
            // 
            this.btWyborDost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btWyborDost.Location = new System.Drawing.Point(413, 344);
            this.btWyborDost.Name = "btWyborDost";
            this.btWyborDost.Size = new System.Drawing.Size(115, 23);
            this.btWyborDost.TabIndex = 28;
            this.btWyborDost.Text = "wybierz dostawę";
            this.btWyborDost.UseVisualStyleBackColor = true;
            this.btWyborDost.Click += new System.EventHandler(this.btWyborDost_Click);
            // 
            // cbLada
            // 
            this.cbLada.AutoSize = true;
            this.cbLada.Location = new System.Drawing.Point(382, 300);
            this.cbLada.Name = "cbLada";
            this.cbLada.Size = new System.Drawing.Size(50, 17);
            this.cbLada.TabIndex = 29;
            this.cbLada.Text = "Lada";
            this.cbLada.UseVisualStyleBackColor = true;
            this.cbLada.CheckedChanged += new System.EventHandler(this.cbLada_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(230, 349);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(175, 13);
            this.label4.TabIndex = 30;
            this.label4.Text = "CTRL-P (pokaż/ukryj marża/narzut)";
            // 
            // edZaliczka
            // 
            this.edZaliczka.Enabled = false;
            this.edZaliczka.Location = new System.Drawing.Point(49, 22);
            this.edZaliczka.Name = "edZaliczka";
            this.edZaliczka.Size = new System.Drawing.Size(113, 20);
            this.edZaliczka.TabIndex = 31;
            this.edZaliczka.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.edZaliczka.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edZaliczka_KeyPress);
            // 
            // chbZaliczka
            // 
            this.chbZaliczka.AutoSize = true;
            this.chbZaliczka.Location = new System.Drawing.Point(8, 0);
            this.chbZaliczka.Name = "chbZaliczka";
            this.chbZaliczka.Size = new System.Drawing.Size(66, 17);
            this.chbZaliczka.TabIndex = 32;
            this.chbZaliczka.Text = "Zaliczka";
            this.chbZaliczka.UseVisualStyleBackColor = true;
            this.chbZaliczka.CheckedChanged += new System.EventHandler(this.chbZaliczka_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.edZaliczka);
            this.groupBox1.Controls.Add(this.chbZaliczka);
            this.groupBox1.Location = new System.Drawing.Point(436, 279);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(218, 59);
            this.groupBox1.TabIndex = 33;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Zaliczka";
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(172, 25);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(28, 13);
            this.label5.TabIndex = 33;
            this.label5.Text = "PLN";
            // 
            // FmWlasciwosciPozycji
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(701, 379);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbLada);
            this.Controls.Add(this.btWyborDost);
            this.Controls.Add(this.cbPromocja);
            this.Controls.Add(this.btHistoria);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.gbBrak);
            this.Controls.Add(this.gbCeny);
            this.Controls.Add(this.gbMagazyn);
            this.Controls.Add(this.gbDocelowo);
            this.Controls.Add(this.btZapisz);
            this.Controls.Add(this.btAnuluj);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmWlasciwosciPozycji";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FmWlasciwosciPozycji";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FmWlasciwosciPozycji_FormClosed);
            this.Shown += new System.EventHandler(this.FmWlasciwosciPozycji_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FmWlasciwosciPozycji_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.gbDocelowo.ResumeLayout(false);
            this.gbDocelowo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edIlosc)).EndInit();
            this.gbMagazyn.ResumeLayout(false);
            this.gbMagazyn.PerformLayout();
            this.gbCeny.ResumeLayout(false);
            this.gbCeny.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nuDiscount)).EndInit();
            this.gbBrak.ResumeLayout(false);
            this.gbBrak.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbPrefiksIndeks;
        private System.Windows.Forms.TextBox edNazwa;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cbMagazyn;
        private System.Windows.Forms.Label lbCenaOpis;
        private System.Windows.Forms.TextBox edCena;
        private System.Windows.Forms.Label lbWaluta;
        private System.Windows.Forms.Label lbRabatOpis;
        private System.Windows.Forms.Label lbIlosc;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox cbSztywnaCena;
        private System.Windows.Forms.Button btAnuluj;
        private System.Windows.Forms.Button btZapisz;
        private System.Windows.Forms.GroupBox gbDocelowo;
        private System.Windows.Forms.RadioButton rbNieokreslono;
        private System.Windows.Forms.RadioButton rbPrzymiarka;
        private System.Windows.Forms.RadioButton rbFaktura;
        private System.Windows.Forms.NumericUpDown edIlosc;
        private System.Windows.Forms.GroupBox gbMagazyn;
        private System.Windows.Forms.Label lbStan;
        private System.Windows.Forms.Label lbStanOpis;
        private System.Windows.Forms.GroupBox gbCeny;
        private System.Windows.Forms.GroupBox gbBrak;
        private System.Windows.Forms.RadioButton rbBezAkcji;
        private System.Windows.Forms.RadioButton rbSprzedazUtracona;
        private System.Windows.Forms.RadioButton rbZamowienieOczekujace;
        private System.Windows.Forms.RadioButton rbBezZmian;
        private System.Windows.Forms.Label lbCenaBOpis;
        private System.Windows.Forms.TextBox edCenaB;
        private System.Windows.Forms.Label lbWalutaB;
        private System.Windows.Forms.Label lbMarzaOpis;
        private System.Windows.Forms.TextBox edMarza;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton rbReklama;
        private System.Windows.Forms.Label lbRabatBrutto;
        private System.Windows.Forms.TextBox edRabatBrutto;
        private System.Windows.Forms.Label lbWalutaRB;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btHistoria;
        private System.Windows.Forms.CheckBox cbPromocja;
        private System.Windows.Forms.Button btWyborDost;
        private System.Windows.Forms.Label lbWybranaDostawa;
        private System.Windows.Forms.CheckBox cbLada;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox edZaliczka;
        private System.Windows.Forms.CheckBox chbZaliczka;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lbMinDiscountRange;
        private System.Windows.Forms.Label lbMaxDiscountRange;
        private System.Windows.Forms.NumericUpDown nuDiscount;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
    }
}
