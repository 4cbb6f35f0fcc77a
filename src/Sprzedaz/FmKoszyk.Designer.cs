using System;
using System.Drawing;
using System.Windows.Forms;
using SelroTro.ModulBazowy;

namespace SelroTro.Sprzedaz
{
    /// <summary>
    /// Koszyk edycji dokumentow magazynowych
    /// </summary>
    public partial class FmKoszyk : FmModulBazowy, IKoszykView
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmKoszyk));
            panel1 = new System.Windows.Forms.Panel();
            ButtonUtworzProforme = new System.Windows.Forms.Button();
            label6 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            ButtonHistoria = new System.Windows.Forms.Button();
            ButtonAnuluj = new System.Windows.Forms.Button();
            ButtonZapiszRezerwacje = new Button();
            ButtonUtworzDokumenty = new System.Windows.Forms.Button();
            panel2 = new System.Windows.Forms.Panel();
            ButtonZastosujDoWszystkichArtykulow = new Button();
            LabelTrasaKontrahenta = new Label();
            ComboboxTrasaKontrahenta = new ComboBox();
            UcOpcjePodgladuArtykuluPodglad = new FormatkiOgolne.UcOpcjePodgladuArtykulu();
            ToolStripButtonArtykul = new ToolStripButton();
            tsbKatalog = new ToolStripButton();
            CheckboxOdbiorOsobisty = new CheckBox();
            PanelSkanowanie = new Panel();
            ButtonWyczyscSkan = new Button();
            ButtonZatwierdzSkan = new Button();
            label1 = new Label();
            NumericUpDownIloscZeskanowana = new NumericUpDown();
            TextboxKod = new TextBox();
            panLista = new System.Windows.Forms.Panel();
            LabelProfilRabatowy = new System.Windows.Forms.Label();
            ComboBoxProfilRabatowy = new System.Windows.Forms.ComboBox();
            ComboboxMagazyn = new System.Windows.Forms.ComboBox();
            LabelMagazynOpis = new System.Windows.Forms.Label();
            ContainerListViewKoszyk = new SelroTro.Komponenty.TreeList.ContainerListView();
            filterTextBox1 = new SelroTro.Komponenty.TreeList.FilterTextBox();
            contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(components);
            ToolstripMenuItemUsun = new ToolStripMenuItem();
            ToolstripMenuItemWlasciwosci = new ToolStripMenuItem();
            ToolstripMenuItemKopiujIndeks = new ToolStripMenuItem();
            LabelWalutaOpis = new System.Windows.Forms.Label();
            LabelWaluta = new System.Windows.Forms.Label();
            CheckboxSpecjalna = new System.Windows.Forms.CheckBox();
            CheckboxWydanieMagazynowe = new System.Windows.Forms.CheckBox();
            LabelUwagi = new System.Windows.Forms.Label();
            CheckboxDrukowanieUwag = new System.Windows.Forms.CheckBox();
            TextboxUwagi = new System.Windows.Forms.TextBox();
            GroupboxDokument = new System.Windows.Forms.GroupBox();
            ucPrintLZ = new SelroTro.Komponenty.KoszykHelper.ucPrintLZ();
            LabelPriorytetWz = new System.Windows.Forms.Label();
            ComboboxPriorytetWz = new System.Windows.Forms.ComboBox();
            CheckboxWydrukPDF = new CheckBox();
            CheckboxRozdziel = new System.Windows.Forms.CheckBox();
            CheckboxDrukujWydanieZewnetrzne = new System.Windows.Forms.CheckBox();
            CheckboxDrukujSp = new System.Windows.Forms.CheckBox();
            kLinia2 = new Komponenty.kLinia();
            panel3 = new System.Windows.Forms.Panel();
            toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            lbDostepnePozycje = new System.Windows.Forms.Label();
            lbZaznaczonePozycje = new System.Windows.Forms.Label();
            tbDetalDostepne = new System.Windows.Forms.TextBox();
            lbDetalDostepne = new System.Windows.Forms.Label();
            tbRabatDostepne = new System.Windows.Forms.TextBox();
            lbRabatDostepne = new System.Windows.Forms.Label();
            tbBruttoDostepne = new System.Windows.Forms.TextBox();
            lbBruttoDostepne = new System.Windows.Forms.Label();
            tbNettoPLNDostepne = new System.Windows.Forms.TextBox();
            tbNettoWalDostepne = new System.Windows.Forms.TextBox();
            tbIloscDostepne = new System.Windows.Forms.TextBox();
            tbLiczbaPozycjiDostepne = new System.Windows.Forms.TextBox();
            lbNettoPLNDostepne = new System.Windows.Forms.Label();
            lbLiczbaPozycjiDostepne = new System.Windows.Forms.Label();
            lbIloscDostepne = new System.Windows.Forms.Label();
            lbNettoWalDostepne = new System.Windows.Forms.Label();
            tbSumaDetalZaznaczone = new System.Windows.Forms.TextBox();
            lbSumaDetalZaznaczone = new System.Windows.Forms.Label();
            tbRabatZaznaczone = new System.Windows.Forms.TextBox();
            lbRabatZaznaczone = new System.Windows.Forms.Label();
            tbBruttoZaznaczone = new System.Windows.Forms.TextBox();
            tbNettoPLNZaznaczone = new System.Windows.Forms.TextBox();
            tbNettoWalZaznaczone = new System.Windows.Forms.TextBox();
            tbIloscZaznaczona = new System.Windows.Forms.TextBox();
            tbLiczbaPozycjiZaznaczonych = new System.Windows.Forms.TextBox();
            lbNettoPLNZaznaczone = new System.Windows.Forms.Label();
            lbBruttoZaznaczone = new System.Windows.Forms.Label();
            lbLiczbaPozycjiZaznaczonych = new System.Windows.Forms.Label();
            lbIloscZaznaczona = new System.Windows.Forms.Label();
            lbNettoWalZaznaczone = new System.Windows.Forms.Label();
            toolStrip1 = new System.Windows.Forms.ToolStrip();
            ToolstripButtonKontrahent = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            ToolstripButtonNowaPozycja = new System.Windows.Forms.ToolStripButton();
            ToolstripButtonUsun = new System.Windows.Forms.ToolStripButton();
            ToolstripButtonWlasciwosci = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            ToolstripButtonDoPliku = new System.Windows.Forms.ToolStripButton();
            ToolstripButtonImportKoszyka = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            ToolstripButtonWyczysc = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            ToolstripButtonSkanowanie = new System.Windows.Forms.ToolStripButton();
            ToolstripButtonZaznaczWidoczne = new System.Windows.Forms.ToolStripButton();
            ToolstripButtonOdznaczWidoczne = new System.Windows.Forms.ToolStripButton();
            ToolstripButtonUtworzZamowienie = new System.Windows.Forms.ToolStripButton();
            TimerSchowek = new System.Windows.Forms.Timer(this.components);

            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.UcOpcjePodgladuArtykuluPodglad.SuspendLayout();
            this.PanelSkanowanie.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownIloscZeskanowana)).BeginInit();
            this.panLista.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.GroupboxDokument.SuspendLayout();
            this.panel3.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            SuspendLayout();

            this.panel1.Controls.Add(this.ButtonUtworzProforme);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.ButtonHistoria);
            this.panel1.Controls.Add(this.ButtonAnuluj);
            this.panel1.Controls.Add(this.ButtonZapiszRezerwacje);
            this.panel1.Controls.Add(this.ButtonUtworzDokumenty);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 729);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1186, 35);
            this.panel1.TabIndex = 0;
            // 
            // ButtonUtworzProforme
            // 
            this.ButtonUtworzProforme.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonUtworzProforme.Location = new System.Drawing.Point(781, 6);
            this.ButtonUtworzProforme.Name = "ButtonUtworzProforme";
            this.ButtonUtworzProforme.Size = new System.Drawing.Size(105, 23);
            this.ButtonUtworzProforme.TabIndex = 17;
            this.ButtonUtworzProforme.Text = "Utwórz proformę";
            this.ButtonUtworzProforme.UseVisualStyleBackColor = true;
            this.ButtonUtworzProforme.Click += new System.EventHandler(this.ButtonUtworzProforme_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(640, 11);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(125, 13);
            this.label6.TabIndex = 16;
            this.label6.Text = "CTRL+F (Utwórz fakturę)";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(492, 11);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(142, 13);
            this.label5.TabIndex = 15;
            this.label5.Text = "CTRL+W (Drukuj dokument)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(349, 11);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(146, 13);
            this.label4.TabIndex = 14;
            this.label4.Text = "CTRL+R (Zapisz rezerwację) ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(206, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(146, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "CTRL+D (Utwórz dokumenty)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(117, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "CTRL+O (Uwagi)";
            // 
            // ButtonHistoria
            // 
            this.ButtonHistoria.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ButtonHistoria.Location = new System.Drawing.Point(9, 6);
            this.ButtonHistoria.Name = "ButtonHistoria";
            this.ButtonHistoria.Size = new System.Drawing.Size(102, 23);
            this.ButtonHistoria.TabIndex = 11;
            this.ButtonHistoria.Text = "dziennik zmian";
            this.ButtonHistoria.UseVisualStyleBackColor = true;
            this.ButtonHistoria.Click += new System.EventHandler(this.OnButtonHistoriaClick);
            // 
            // ButtonAnuluj
            // 
            this.ButtonAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonAnuluj.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ButtonAnuluj.Location = new System.Drawing.Point(1113, 6);
            this.ButtonAnuluj.Name = "ButtonAnuluj";
            this.ButtonAnuluj.Size = new System.Drawing.Size(75, 23);
            this.ButtonAnuluj.TabIndex = 5;
            this.ButtonAnuluj.Text = "anuluj";
            this.ButtonAnuluj.UseVisualStyleBackColor = true;
            this.ButtonAnuluj.Click += new System.EventHandler(this.OnButtonAnulujClick);
            // 
            // ButtonZapiszRezerwacje
            // 
            this.ButtonZapiszRezerwacje.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonZapiszRezerwacje.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ButtonZapiszRezerwacje.Location = new System.Drawing.Point(1003, 6);
            this.ButtonZapiszRezerwacje.Name = "ButtonZapiszRezerwacje";
            this.ButtonZapiszRezerwacje.Size = new System.Drawing.Size(104, 23);
            this.ButtonZapiszRezerwacje.TabIndex = 4;
            this.ButtonZapiszRezerwacje.Text = "zapisz rezerwację";
            this.ButtonZapiszRezerwacje.UseVisualStyleBackColor = true;
            this.ButtonZapiszRezerwacje.Click += new System.EventHandler(this.OnButtonZapiszRezerwacjeClick);
            // 
            // ButtonUtworzDokumenty
            // 
            this.ButtonUtworzDokumenty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonUtworzDokumenty.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ButtonUtworzDokumenty.Location = new System.Drawing.Point(892, 6);
            this.ButtonUtworzDokumenty.Name = "ButtonUtworzDokumenty";
            this.ButtonUtworzDokumenty.Size = new System.Drawing.Size(105, 23);
            this.ButtonUtworzDokumenty.TabIndex = 2;
            this.ButtonUtworzDokumenty.Text = "tworz dokumenty";
            this.ButtonUtworzDokumenty.UseVisualStyleBackColor = true;
            this.ButtonUtworzDokumenty.Click += new System.EventHandler(this.OnButtonUtworzDokumentyClick);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.ButtonZastosujDoWszystkichArtykulow);
            this.panel2.Controls.Add(this.LabelTrasaKontrahenta);
            this.panel2.Controls.Add(this.ComboboxTrasaKontrahenta);
            this.panel2.Controls.Add(this.UcOpcjePodgladuArtykuluPodglad);
            this.panel2.Controls.Add(this.CheckboxOdbiorOsobisty);
            this.panel2.Controls.Add(this.PanelSkanowanie);
            this.panel2.Controls.Add(this.panLista);
            this.panel2.Controls.Add(this.CheckboxSpecjalna);
            this.panel2.Controls.Add(this.CheckboxWydanieMagazynowe);
            this.panel2.Controls.Add(this.LabelUwagi);
            this.panel2.Controls.Add(this.CheckboxDrukowanieUwag);
            this.panel2.Controls.Add(this.TextboxUwagi);
            this.panel2.Controls.Add(this.GroupboxDokument);
            this.panel2.Controls.Add(this.kLinia2);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.toolStrip1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1186, 729);
            this.panel2.TabIndex = 1;
            // 
            // ButtonZastosujDoWszystkichArtykulow
            // 
            this.ButtonZastosujDoWszystkichArtykulow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonZastosujDoWszystkichArtykulow.Location = new System.Drawing.Point(989, 106);
            this.ButtonZastosujDoWszystkichArtykulow.Name = "ButtonZastosujDoWszystkichArtykulow";
            this.ButtonZastosujDoWszystkichArtykulow.Size = new System.Drawing.Size(190, 23);
            this.ButtonZastosujDoWszystkichArtykulow.TabIndex = 26;
            this.ButtonZastosujDoWszystkichArtykulow.Text = "Zastosuj do wszystkich artykułów";
            this.ButtonZastosujDoWszystkichArtykulow.UseVisualStyleBackColor = true;
            this.ButtonZastosujDoWszystkichArtykulow.Click += new System.EventHandler(this.ButtonZastosujDoWszystkichArtykulow_Click);
            // 
            // LabelTrasaKontrahenta
            // 
            this.LabelTrasaKontrahenta.AutoSize = true;
            this.LabelTrasaKontrahenta.Location = new System.Drawing.Point(461, 43);
            this.LabelTrasaKontrahenta.Name = "LabelTrasaKontrahenta";
            this.LabelTrasaKontrahenta.Size = new System.Drawing.Size(34, 13);
            this.LabelTrasaKontrahenta.TabIndex = 25;
            this.LabelTrasaKontrahenta.Text = "Trasa";
            // 
            // ComboboxTrasaKontrahenta
            // 
            this.ComboboxTrasaKontrahenta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboboxTrasaKontrahenta.FormattingEnabled = true;
            this.ComboboxTrasaKontrahenta.Location = new System.Drawing.Point(396, 65);
            this.ComboboxTrasaKontrahenta.Name = "ComboboxTrasaKontrahenta";
            this.ComboboxTrasaKontrahenta.Size = new System.Drawing.Size(188, 21);
            this.ComboboxTrasaKontrahenta.TabIndex = 24;
            // 
            // UcOpcjePodgladuArtykuluPodglad
            // 
            this.UcOpcjePodgladuArtykuluPodglad.Dock = DockStyle.None;
            this.UcOpcjePodgladuArtykuluPodglad.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { ToolStripButtonArtykul, tsbKatalog });
            this.UcOpcjePodgladuArtykuluPodglad.Location = new System.Drawing.Point(359, 0);
            this.UcOpcjePodgladuArtykuluPodglad.Name = "UcOpcjePodgladuArtykuluPodglad";
            this.UcOpcjePodgladuArtykuluPodglad.Size = new System.Drawing.Size(160, 33);
            this.UcOpcjePodgladuArtykuluPodglad.TabIndex = 23;
            this.UcOpcjePodgladuArtykuluPodglad.Text = "UcOpcjePodgladuArtykuluPodglad";
            // 
            // ToolStripButtonArtykul
            // 
            this.ToolStripButtonArtykul.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolStripButtonArtykul.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripButtonArtykul.Image")));
            this.ToolStripButtonArtykul.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonArtykul.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonArtykul.Name = "ToolStripButtonArtykul";
            this.ToolStripButtonArtykul.Size = new System.Drawing.Size(30, 30);
            this.ToolStripButtonArtykul.Text = "Artykuł";
            this.ToolStripButtonArtykul.Click += new System.EventHandler(this.OnToolstripButtonArtykulClick);
            // 
            // tsbKatalog
            // 
            this.tsbKatalog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbKatalog.Image = ((System.Drawing.Image)(resources.GetObject("tsbKatalog.Image")));
            this.tsbKatalog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbKatalog.Name = "tsbKatalog";
            this.tsbKatalog.Size = new System.Drawing.Size(23, 30);
            this.tsbKatalog.Text = "Katalog szczegóły";
            this.tsbKatalog.Click += new System.EventHandler(this.tsbKatalog_Click);
            // 
            // CheckboxOdbiorOsobisty
            // 
            this.CheckboxOdbiorOsobisty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CheckboxOdbiorOsobisty.AutoSize = true;
            this.CheckboxOdbiorOsobisty.Location = new System.Drawing.Point(717, 16);
            this.CheckboxOdbiorOsobisty.Name = "CheckboxOdbiorOsobisty";
            this.CheckboxOdbiorOsobisty.Size = new System.Drawing.Size(116, 17);
            this.CheckboxOdbiorOsobisty.TabIndex = 22;
            this.CheckboxOdbiorOsobisty.Text = "Czy odbiór osobisty";
            this.CheckboxOdbiorOsobisty.UseVisualStyleBackColor = true;
            this.CheckboxOdbiorOsobisty.Visible = false;
            this.CheckboxOdbiorOsobisty.CheckedChanged += new System.EventHandler(this.OnCheckboxOdbiorOsobistyCheckedChanged);
            // 
            // PanelSkanowanie
            // 
            this.PanelSkanowanie.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.PanelSkanowanie.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.PanelSkanowanie.Controls.Add(this.ButtonWyczyscSkan);
            this.PanelSkanowanie.Controls.Add(this.ButtonZatwierdzSkan);
            this.PanelSkanowanie.Controls.Add(this.label1);
            this.PanelSkanowanie.Controls.Add(this.NumericUpDownIloscZeskanowana);
            this.PanelSkanowanie.Controls.Add(this.TextboxKod);
            this.PanelSkanowanie.Location = new System.Drawing.Point(12, 197);
            this.PanelSkanowanie.Name = "PanelSkanowanie";
            this.PanelSkanowanie.Size = new System.Drawing.Size(1172, 65);
            this.PanelSkanowanie.TabIndex = 21;
            // 
            // ButtonWyczyscSkan
            // 
            this.ButtonWyczyscSkan.Location = new System.Drawing.Point(825, 32);
            this.ButtonWyczyscSkan.Name = "ButtonWyczyscSkan";
            this.ButtonWyczyscSkan.Size = new System.Drawing.Size(75, 23);
            this.ButtonWyczyscSkan.TabIndex = 4;
            this.ButtonWyczyscSkan.Text = "Wyczyść";
            this.ButtonWyczyscSkan.UseVisualStyleBackColor = true;
            this.ButtonWyczyscSkan.Click += new System.EventHandler(this.OnButtonWyczyscSkanClick);
            // 
            // ButtonZatwierdzSkan
            // 
            this.ButtonZatwierdzSkan.Location = new System.Drawing.Point(742, 32);
            this.ButtonZatwierdzSkan.Name = "ButtonZatwierdzSkan";
            this.ButtonZatwierdzSkan.Size = new System.Drawing.Size(75, 23);
            this.ButtonZatwierdzSkan.TabIndex = 3;
            this.ButtonZatwierdzSkan.Text = "Zatwierdź";
            this.ButtonZatwierdzSkan.UseVisualStyleBackColor = true;
            this.ButtonZatwierdzSkan.Click += new System.EventHandler(this.OnButtonZatwierdzSkanClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(282, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(27, 31);
            this.label1.TabIndex = 2;
            this.label1.Text = "x";
            // 
            // NumericUpDownIloscZeskanowana
            // 
            this.NumericUpDownIloscZeskanowana.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.NumericUpDownIloscZeskanowana.Location = new System.Drawing.Point(197, 11);
            this.NumericUpDownIloscZeskanowana.Name = "NumericUpDownIloscZeskanowana";
            this.NumericUpDownIloscZeskanowana.Size = new System.Drawing.Size(79, 44);
            this.NumericUpDownIloscZeskanowana.TabIndex = 1;
            this.NumericUpDownIloscZeskanowana.TextAlign = HorizontalAlignment.Right;
            this.NumericUpDownIloscZeskanowana.Value = new decimal(new int[] {1, 0, 0, 0});
            // 
            // TextboxKod
            // 
            this.TextboxKod.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.TextboxKod.Location = new System.Drawing.Point(313, 11);
            this.TextboxKod.Name = "TextboxKod";
            this.TextboxKod.Size = new System.Drawing.Size(423, 44);
            this.TextboxKod.TabIndex = 0;
            this.TextboxKod.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextboxKod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnTextboxKodKeyPress);
            // 
            // panLista
            // 
            this.panLista.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panLista.Controls.Add(this.LabelProfilRabatowy);
            this.panLista.Controls.Add(this.ComboBoxProfilRabatowy);
            this.panLista.Controls.Add(this.ComboboxMagazyn);
            this.panLista.Controls.Add(this.LabelMagazynOpis);
            this.panLista.Controls.Add(this.ContainerListViewKoszyk);
            this.panLista.Controls.Add(this.filterTextBox1);
            this.panLista.Controls.Add(this.LabelWalutaOpis);
            this.panLista.Controls.Add(this.LabelWaluta);
            this.panLista.Location = new System.Drawing.Point(12, 268);
            this.panLista.Name = "panLista";
            this.panLista.Size = new System.Drawing.Size(1176, 382);
            this.panLista.TabIndex = 20;
            // 
            // LabelProfilRabatowy
            // 
            this.LabelProfilRabatowy.AutoSize = true;
            this.LabelProfilRabatowy.Location = new System.Drawing.Point(435, 8);
            this.LabelProfilRabatowy.Name = "LabelProfilRabatowy";
            this.LabelProfilRabatowy.Size = new System.Drawing.Size(79, 13);
            this.LabelProfilRabatowy.TabIndex = 16;
            this.LabelProfilRabatowy.Text = "Profil rabatowy:";
            // 
            // ComboBoxProfilRabatowy
            // 
            this.ComboBoxProfilRabatowy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxProfilRabatowy.FormattingEnabled = true;
            this.ComboBoxProfilRabatowy.Location = new System.Drawing.Point(520, 5);
            this.ComboBoxProfilRabatowy.Name = "ComboBoxProfilRabatowy";
            this.ComboBoxProfilRabatowy.Size = new System.Drawing.Size(156, 21);
            this.ComboBoxProfilRabatowy.TabIndex = 15;
            this.ComboBoxProfilRabatowy.SelectedIndexChanged += new System.EventHandler(this.ComboBoxProfilRabatowy_SelectedIndexChanged);
            // 
            // ComboboxMagazyn
            // 
            this.ComboboxMagazyn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboboxMagazyn.FormattingEnabled = true;
            this.ComboboxMagazyn.Location = new System.Drawing.Point(222, 4);
            this.ComboboxMagazyn.Name = "ComboboxMagazyn";
            this.ComboboxMagazyn.Size = new System.Drawing.Size(146, 21);
            this.ComboboxMagazyn.TabIndex = 14;
            this.ComboboxMagazyn.SelectedIndexChanged += new System.EventHandler(this.OnComboboxMagazynSelectedIndexChanged);
            // 
            // LabelMagazynOpis
            // 
            this.LabelMagazynOpis.AutoSize = true;
            this.LabelMagazynOpis.Location = new System.Drawing.Point(164, 8);
            this.LabelMagazynOpis.Name = "LabelMagazynOpis";
            this.LabelMagazynOpis.Size = new System.Drawing.Size(49, 13);
            this.LabelMagazynOpis.TabIndex = 13;
            this.LabelMagazynOpis.Text = "magazyn";
            // 
            // ContainerListViewKoszyk
            // 
            this.ContainerListViewKoszyk.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ContainerListViewKoszyk.AllowColumnReorder = true;
            this.ContainerListViewKoszyk.AllowMultiSelect = true;
            this.ContainerListViewKoszyk.BackColorAlternating = System.Drawing.Color.AliceBlue;
            this.ContainerListViewKoszyk.CheckedListView = true;
            this.ContainerListViewKoszyk.DefaultItemHeight = 20;
            this.ContainerListViewKoszyk.FilterStronicowanieObslugaWewnetrzna = false;
            this.ContainerListViewKoszyk.FilterTextBox = this.filterTextBox1;
            this.ContainerListViewKoszyk.GridLineColor = System.Drawing.Color.Silver;
            this.ContainerListViewKoszyk.GridLines = SelroTro.Komponenty.TreeList.GridLines.Both;
            this.ContainerListViewKoszyk.InactiveColors = false;
            this.ContainerListViewKoszyk.ItemContextMenu = this.contextMenuStrip1;
            this.ContainerListViewKoszyk.KonfigurujKolumny = true;
            this.ContainerListViewKoszyk.Location = new System.Drawing.Point(0, 29);
            this.ContainerListViewKoszyk.Name = "ContainerListViewKoszyk";
            this.ContainerListViewKoszyk.RozmiarStrony = 50;
            this.ContainerListViewKoszyk.Size = new System.Drawing.Size(1175, 353);
            this.ContainerListViewKoszyk.TabIndex = 0;
            this.ContainerListViewKoszyk.ToolTipNaCalejKolumnie = false;
            this.ContainerListViewKoszyk.VScrollBarValue = 0;
            this.ContainerListViewKoszyk.ItemCheckedChange += new SelroTro.Komponenty.TreeList.ContainerListViewEventHandler(this.ContainerListViewKoszyk_ItemCheckedChange);
            this.ContainerListViewKoszyk.SelectedItemsChanged += new System.EventHandler(this.OnTreeViewKoszykSelectedItemsChanged);
            this.ContainerListViewKoszyk.ColumnClick += new SelroTro.Komponenty.TreeList.ContainerListViewEventHandler(this.OnTreeViewKoszykColumnClick);
            this.ContainerListViewKoszyk.Click += new System.EventHandler(this.OnTreeViewKoszykClick);
            this.ContainerListViewKoszyk.DoubleClick += new System.EventHandler(this.OnTreeViewKoszykDoubleClick);
            this.ContainerListViewKoszyk.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnTreeViewKoszykKeyDown);
            this.ContainerListViewKoszyk.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.ContainerListViewKoszyk_PreviewKeyDown);
            // 
            // filterTextBox1
            // 
            this.filterTextBox1.Location = new System.Drawing.Point(0, 3);
            this.filterTextBox1.Name = "filterTextBox1";
            this.filterTextBox1.SelectionStart = 0;
            this.filterTextBox1.Size = new System.Drawing.Size(140, 20);
            this.filterTextBox1.TabIndex = 9;
            this.filterTextBox1.ToolTipEraseText = null;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { ToolstripMenuItemUsun, ToolstripMenuItemWlasciwosci, ToolstripMenuItemKopiujIndeks });
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(145, 70);
            // 
            // ToolstripMenuItemUsun
            // 
            this.ToolstripMenuItemUsun.Name = "ToolstripMenuItemUsun";
            this.ToolstripMenuItemUsun.Size = new System.Drawing.Size(144, 22);
            this.ToolstripMenuItemUsun.Text = "usun";
            this.ToolstripMenuItemUsun.Click += new System.EventHandler(this.ToolstripMenuItemUsun_Click);
            // 
            // ToolstripMenuItemWlasciwosci
            // 
            this.ToolstripMenuItemWlasciwosci.Name = "ToolstripMenuItemWlasciwosci";
            this.ToolstripMenuItemWlasciwosci.Size = new System.Drawing.Size(144, 22);
            this.ToolstripMenuItemWlasciwosci.Text = "wlasciwosci";
            this.ToolstripMenuItemWlasciwosci.Click += new System.EventHandler(this.OnButtonWlasciwosciClick);
            // 
            // ToolstripMenuItemKopiujIndeks
            // 
            this.ToolstripMenuItemKopiujIndeks.Name = "ToolstripMenuItemKopiujIndeks";
            this.ToolstripMenuItemKopiujIndeks.Size = new System.Drawing.Size(144, 22);
            this.ToolstripMenuItemKopiujIndeks.Text = "kopiuj indeks";
            this.ToolstripMenuItemKopiujIndeks.Click += new System.EventHandler(this.OnToolstripMenuItemKopiujIndeksClick);
            // 
            // LabelWalutaOpis
            // 
            this.LabelWalutaOpis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LabelWalutaOpis.AutoSize = true;
            this.LabelWalutaOpis.Location = new System.Drawing.Point(1091, 10);
            this.LabelWalutaOpis.Name = "LabelWalutaOpis";
            this.LabelWalutaOpis.Size = new System.Drawing.Size(38, 13);
            this.LabelWalutaOpis.TabIndex = 11;
            this.LabelWalutaOpis.Text = "waluta";
            // 
            // LabelWaluta
            // 
            this.LabelWaluta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LabelWaluta.AutoSize = true;
            this.LabelWaluta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LabelWaluta.ForeColor = System.Drawing.Color.Maroon;
            this.LabelWaluta.Location = new System.Drawing.Point(1142, 10);
            this.LabelWaluta.Name = "LabelWaluta";
            this.LabelWaluta.Size = new System.Drawing.Size(31, 13);
            this.LabelWaluta.TabIndex = 12;
            this.LabelWaluta.Text = "PLN";
            // 
            // CheckboxSpecjalna
            // 
            this.CheckboxSpecjalna.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CheckboxSpecjalna.AutoSize = true;
            this.CheckboxSpecjalna.Location = new System.Drawing.Point(849, 16);
            this.CheckboxSpecjalna.Name = "CheckboxSpecjalna";
            this.CheckboxSpecjalna.Size = new System.Drawing.Size(71, 17);
            this.CheckboxSpecjalna.TabIndex = 19;
            this.CheckboxSpecjalna.Text = "specjalna";
            this.CheckboxSpecjalna.UseVisualStyleBackColor = true;
            this.CheckboxSpecjalna.CheckedChanged += new System.EventHandler(this.OnCheckboxSpecjalnaCheckedChanged);
            // 
            // CheckboxWydanieMagazynowe
            // 
            this.CheckboxWydanieMagazynowe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CheckboxWydanieMagazynowe.AutoSize = true;
            this.CheckboxWydanieMagazynowe.Checked = true;
            this.CheckboxWydanieMagazynowe.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckboxWydanieMagazynowe.Location = new System.Drawing.Point(934, 16);
            this.CheckboxWydanieMagazynowe.Name = "CheckboxWydanieMagazynowe";
            this.CheckboxWydanieMagazynowe.Size = new System.Drawing.Size(130, 17);
            this.CheckboxWydanieMagazynowe.TabIndex = 18;
            this.CheckboxWydanieMagazynowe.Text = "wydanie magazynowe";
            this.CheckboxWydanieMagazynowe.UseVisualStyleBackColor = true;
            this.CheckboxWydanieMagazynowe.CheckedChanged += new System.EventHandler(this.OnCheckboxWydanieMagazynoweCheckedChanged);
            // 
            // LabelUwagi
            // 
            this.LabelUwagi.AutoSize = true;
            this.LabelUwagi.Location = new System.Drawing.Point(589, 20);
            this.LabelUwagi.Name = "LabelUwagi";
            this.LabelUwagi.Size = new System.Drawing.Size(35, 13);
            this.LabelUwagi.TabIndex = 17;
            this.LabelUwagi.Text = "uwagi";
            // 
            // CheckboxDrukowanieUwag
            // 
            this.CheckboxDrukowanieUwag.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CheckboxDrukowanieUwag.AutoSize = true;
            this.CheckboxDrukowanieUwag.Location = new System.Drawing.Point(1081, 16);
            this.CheckboxDrukowanieUwag.Name = "CheckboxDrukowanieUwag";
            this.CheckboxDrukowanieUwag.Size = new System.Drawing.Size(110, 17);
            this.CheckboxDrukowanieUwag.TabIndex = 5;
            this.CheckboxDrukowanieUwag.Text = "drukowanie uwag";
            this.CheckboxDrukowanieUwag.UseVisualStyleBackColor = true;
            // 
            // TextboxUwagi
            // 
            this.TextboxUwagi.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TextboxUwagi.Location = new System.Drawing.Point(592, 36);
            this.TextboxUwagi.MaxLength = 200;
            this.TextboxUwagi.Multiline = true;
            this.TextboxUwagi.Name = "TextboxUwagi";
            this.TextboxUwagi.ScrollBars = ScrollBars.Vertical;
            this.TextboxUwagi.Size = new System.Drawing.Size(598, 65);
            this.TextboxUwagi.TabIndex = 16;
            this.TextboxUwagi.TextChanged += new System.EventHandler(this.OnTextboxUwagiTextChanged);
            this.TextboxUwagi.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnTextBoxUwagiKeyDown);
            // 
            // GroupboxDokument
            // 
            this.GroupboxDokument.Controls.Add(this.ucPrintLZ);
            this.GroupboxDokument.Controls.Add(this.LabelPriorytetWz);
            this.GroupboxDokument.Controls.Add(this.ComboboxPriorytetWz);
            this.GroupboxDokument.Controls.Add(this.CheckboxWydrukPDF);
            this.GroupboxDokument.Controls.Add(this.CheckboxRozdziel);
            this.GroupboxDokument.Controls.Add(this.CheckboxDrukujWydanieZewnetrzne);
            this.GroupboxDokument.Controls.Add(this.CheckboxDrukujSp);
            this.GroupboxDokument.Location = new System.Drawing.Point(12, 36);
            this.GroupboxDokument.Name = "GroupboxDokument";
            this.GroupboxDokument.Size = new System.Drawing.Size(378, 148);
            this.GroupboxDokument.TabIndex = 14;
            this.GroupboxDokument.TabStop = false;
            this.GroupboxDokument.Text = "dokumenty";
            // 
            // ucPrintLZ
            // 
            this.ucPrintLZ.ByContractor = true;
            this.ucPrintLZ.ByLocal = false;
            this.ucPrintLZ.Checked = false;
            this.ucPrintLZ.Location = new System.Drawing.Point(6, 19);
            this.ucPrintLZ.Name = "ucPrintLZ";
            this.ucPrintLZ.Size = new System.Drawing.Size(251, 65);
            this.ucPrintLZ.TabIndex = 28;
            // 
            // LabelPriorytetWz
            // 
            this.LabelPriorytetWz.AutoSize = true;
            this.LabelPriorytetWz.Location = new System.Drawing.Point(6, 123);
            this.LabelPriorytetWz.Name = "LabelPriorytetWz";
            this.LabelPriorytetWz.Size = new System.Drawing.Size(64, 13);
            this.LabelPriorytetWz.TabIndex = 8;
            this.LabelPriorytetWz.Text = "Priorytet Wz";
            // 
            // ComboboxPriorytetWz
            // 
            this.ComboboxPriorytetWz.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboboxPriorytetWz.FormattingEnabled = true;
            this.ComboboxPriorytetWz.Location = new System.Drawing.Point(110, 119);
            this.ComboboxPriorytetWz.Name = "ComboboxPriorytetWz";
            this.ComboboxPriorytetWz.Size = new System.Drawing.Size(238, 21);
            this.ComboboxPriorytetWz.TabIndex = 7;
            // 
            // CheckboxWydrukPDF
            // 
            this.CheckboxWydrukPDF.AutoSize = true;
            this.CheckboxWydrukPDF.Location = new System.Drawing.Point(263, 29);
            this.CheckboxWydrukPDF.Name = "CheckboxWydrukPDF";
            this.CheckboxWydrukPDF.Size = new System.Drawing.Size(100, 17);
            this.CheckboxWydrukPDF.TabIndex = 6;
            this.CheckboxWydrukPDF.Text = "wydr. FA do pdf";
            this.CheckboxWydrukPDF.UseVisualStyleBackColor = true;
            // 
            // CheckboxRozdziel
            // 
            this.CheckboxRozdziel.AutoSize = true;
            this.CheckboxRozdziel.Location = new System.Drawing.Point(9, 90);
            this.CheckboxRozdziel.Name = "CheckboxRozdziel";
            this.CheckboxRozdziel.Size = new System.Drawing.Size(118, 17);
            this.CheckboxRozdziel.TabIndex = 5;
            this.CheckboxRozdziel.Text = "rozdziel rezerwacje ";
            this.CheckboxRozdziel.UseVisualStyleBackColor = true;
            // 
            // CheckboxDrukujWydanieZewnetrzne
            // 
            this.CheckboxDrukujWydanieZewnetrzne.AutoSize = true;
            this.CheckboxDrukujWydanieZewnetrzne.Location = new System.Drawing.Point(288, 29);
            this.CheckboxDrukujWydanieZewnetrzne.Name = "CheckboxDrukujWydanieZewnetrzne";
            this.CheckboxDrukujWydanieZewnetrzne.Size = new System.Drawing.Size(71, 17);
            this.CheckboxDrukujWydanieZewnetrzne.TabIndex = 3;
            this.CheckboxDrukujWydanieZewnetrzne.Text = "drukuj wz";
            this.CheckboxDrukujWydanieZewnetrzne.UseVisualStyleBackColor = true;
            this.CheckboxDrukujWydanieZewnetrzne.Visible = false;
            this.CheckboxDrukujWydanieZewnetrzne.CheckedChanged += new System.EventHandler(this.OnCheckboxDrukujWydanieZewnetrzneCheckedChanged);
            // 
            // CheckboxDrukujSp
            // 
            this.CheckboxDrukujSp.AutoSize = true;
            this.CheckboxDrukujSp.Location = new System.Drawing.Point(222, 90);
            this.CheckboxDrukujSp.Name = "CheckboxDrukujSp";
            this.CheckboxDrukujSp.Size = new System.Drawing.Size(91, 17);
            this.CheckboxDrukujSp.TabIndex = 4;
            this.CheckboxDrukujSp.Text = "drukuj fakture";
            this.CheckboxDrukujSp.UseVisualStyleBackColor = true;
            this.CheckboxDrukujSp.CheckStateChanged += new System.EventHandler(this.OnCheckboxDrukujSpCheckStateChanged);
            // 
            // kLinia2
            // 
            this.kLinia2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.kLinia2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.kLinia2.Location = new System.Drawing.Point(10, 190);
            this.kLinia2.Name = "kLinia2";
            this.kLinia2.Size = new System.Drawing.Size(1176, 1);
            this.kLinia2.TabIndex = 13;
            this.kLinia2.TabStop = false;
            this.kLinia2.Text = "kLinia2";
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.AutoScroll = true;
            this.panel3.BackColor = System.Drawing.Color.LightGray;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.lbDostepnePozycje);
            this.panel3.Controls.Add(this.lbZaznaczonePozycje);
            this.panel3.Controls.Add(this.tbDetalDostepne);
            this.panel3.Controls.Add(this.lbDetalDostepne);
            this.panel3.Controls.Add(this.tbRabatDostepne);
            this.panel3.Controls.Add(this.lbRabatDostepne);
            this.panel3.Controls.Add(this.tbBruttoDostepne);
            this.panel3.Controls.Add(this.lbBruttoDostepne);
            this.panel3.Controls.Add(this.tbNettoPLNDostepne);
            this.panel3.Controls.Add(this.tbNettoWalDostepne);
            this.panel3.Controls.Add(this.tbIloscDostepne);
            this.panel3.Controls.Add(this.tbLiczbaPozycjiDostepne);
            this.panel3.Controls.Add(this.lbNettoPLNDostepne);
            this.panel3.Controls.Add(this.lbLiczbaPozycjiDostepne);
            this.panel3.Controls.Add(this.lbIloscDostepne);
            this.panel3.Controls.Add(this.lbNettoWalDostepne);
            this.panel3.Controls.Add(this.tbSumaDetalZaznaczone);
            this.panel3.Controls.Add(this.lbSumaDetalZaznaczone);
            this.panel3.Controls.Add(this.tbRabatZaznaczone);
            this.panel3.Controls.Add(this.lbRabatZaznaczone);
            this.panel3.Controls.Add(this.tbBruttoZaznaczone);
            this.panel3.Controls.Add(this.tbNettoPLNZaznaczone);
            this.panel3.Controls.Add(this.tbNettoWalZaznaczone);
            this.panel3.Controls.Add(this.tbIloscZaznaczona);
            this.panel3.Controls.Add(this.tbLiczbaPozycjiZaznaczonych);
            this.panel3.Controls.Add(this.lbNettoPLNZaznaczone);
            this.panel3.Controls.Add(this.lbBruttoZaznaczone);
            this.panel3.Controls.Add(this.lbLiczbaPozycjiZaznaczonych);
            this.panel3.Controls.Add(this.lbIloscZaznaczona);
            this.panel3.Controls.Add(this.lbNettoWalZaznaczone);
            this.panel3.Location = new System.Drawing.Point(12, 656);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1174, 73);
            this.panel3.TabIndex = 8;
            // 
            // lbDostepnePozycje
            // 
            this.lbDostepnePozycje.AutoSize = true;
            this.lbDostepnePozycje.Location = new System.Drawing.Point(13, 10);
            this.lbDostepnePozycje.Name = "lbDostepnePozycje";
            this.lbDostepnePozycje.Size = new System.Drawing.Size(95, 13);
            this.lbDostepnePozycje.TabIndex = 53;
            this.lbDostepnePozycje.Text = "Dostępne pozycje:";
            // 
            // lbZaznaczonePozycje
            // 
            this.lbZaznaczonePozycje.AutoSize = true;
            this.lbZaznaczonePozycje.Location = new System.Drawing.Point(13, 35);
            this.lbZaznaczonePozycje.Name = "lbZaznaczonePozycje";
            this.lbZaznaczonePozycje.Size = new System.Drawing.Size(108, 13);
            this.lbZaznaczonePozycje.TabIndex = 52;
            this.lbZaznaczonePozycje.Text = "Zaznaczone pozycje:";
            // 
            // tbDetalDostepne
            // 
            this.tbDetalDostepne.BackColor = System.Drawing.Color.LightGray;
            this.tbDetalDostepne.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tbDetalDostepne.ForeColor = System.Drawing.Color.Blue;
            this.tbDetalDostepne.Location = new System.Drawing.Point(1043, 8);
            this.tbDetalDostepne.Name = "tbDetalDostepne";
            this.tbDetalDostepne.ReadOnly = true;
            this.tbDetalDostepne.Size = new System.Drawing.Size(89, 20);
            this.tbDetalDostepne.TabIndex = 50;
            this.tbDetalDostepne.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbDetalDostepne
            // 
            this.lbDetalDostepne.AutoSize = true;
            this.lbDetalDostepne.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbDetalDostepne.Location = new System.Drawing.Point(938, 10);
            this.lbDetalDostepne.Name = "lbDetalDostepne";
            this.lbDetalDostepne.Size = new System.Drawing.Size(66, 13);
            this.lbDetalDostepne.TabIndex = 48;
            this.lbDetalDostepne.Text = "Detal pln :";
            // 
            // tbRabatDostepne
            // 
            this.tbRabatDostepne.BackColor = System.Drawing.Color.LightGray;
            this.tbRabatDostepne.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tbRabatDostepne.ForeColor = System.Drawing.Color.Blue;
            this.tbRabatDostepne.Location = new System.Drawing.Point(877, 8);
            this.tbRabatDostepne.Name = "tbRabatDostepne";
            this.tbRabatDostepne.ReadOnly = true;
            this.tbRabatDostepne.Size = new System.Drawing.Size(55, 20);
            this.tbRabatDostepne.TabIndex = 47;
            this.tbRabatDostepne.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbRabatDostepne
            // 
            this.lbRabatDostepne.AutoSize = true;
            this.lbRabatDostepne.Location = new System.Drawing.Point(823, 10);
            this.lbRabatDostepne.Name = "lbRabatDostepne";
            this.lbRabatDostepne.Size = new System.Drawing.Size(51, 13);
            this.lbRabatDostepne.TabIndex = 46;
            this.lbRabatDostepne.Text = "rabat pln:";
            // 
            // tbBruttoDostepne
            // 
            this.tbBruttoDostepne.BackColor = System.Drawing.Color.LightGray;
            this.tbBruttoDostepne.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tbBruttoDostepne.ForeColor = System.Drawing.Color.Blue;
            this.tbBruttoDostepne.Location = new System.Drawing.Point(724, 8);
            this.tbBruttoDostepne.Name = "tbBruttoDostepne";
            this.tbBruttoDostepne.ReadOnly = true;
            this.tbBruttoDostepne.Size = new System.Drawing.Size(89, 20);
            this.tbBruttoDostepne.TabIndex = 45;
            this.tbBruttoDostepne.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbBruttoDostepne
            // 
            this.lbBruttoDostepne.AutoSize = true;
            this.lbBruttoDostepne.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbBruttoDostepne.Location = new System.Drawing.Point(664, 10);
            this.lbBruttoDostepne.Name = "lbBruttoDostepne";
            this.lbBruttoDostepne.Size = new System.Drawing.Size(65, 13);
            this.lbBruttoDostepne.TabIndex = 44;
            this.lbBruttoDostepne.Text = "brutto pln:";
            // 
            // tbNettoPLNDostepne
            // 
            this.tbNettoPLNDostepne.BackColor = System.Drawing.Color.LightGray;
            this.tbNettoPLNDostepne.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tbNettoPLNDostepne.ForeColor = System.Drawing.Color.Blue;
            this.tbNettoPLNDostepne.Location = new System.Drawing.Point(575, 8);
            this.tbNettoPLNDostepne.Name = "tbNettoPLNDostepne";
            this.tbNettoPLNDostepne.ReadOnly = true;
            this.tbNettoPLNDostepne.Size = new System.Drawing.Size(74, 20);
            this.tbNettoPLNDostepne.TabIndex = 42;
            this.tbNettoPLNDostepne.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbNettoWalDostepne
            // 
            this.tbNettoWalDostepne.BackColor = System.Drawing.Color.LightGray;
            this.tbNettoWalDostepne.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tbNettoWalDostepne.ForeColor = System.Drawing.Color.Blue;
            this.tbNettoWalDostepne.Location = new System.Drawing.Point(429, 8);
            this.tbNettoWalDostepne.Name = "tbNettoWalDostepne";
            this.tbNettoWalDostepne.ReadOnly = true;
            this.tbNettoWalDostepne.Size = new System.Drawing.Size(74, 20);
            this.tbNettoWalDostepne.TabIndex = 41;
            this.tbNettoWalDostepne.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbIloscDostepne
            // 
            this.tbIloscDostepne.BackColor = System.Drawing.Color.LightGray;
            this.tbIloscDostepne.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tbIloscDostepne.ForeColor = System.Drawing.Color.Blue;
            this.tbIloscDostepne.Location = new System.Drawing.Point(311, 8);
            this.tbIloscDostepne.Name = "tbIloscDostepne";
            this.tbIloscDostepne.ReadOnly = true;
            this.tbIloscDostepne.Size = new System.Drawing.Size(54, 20);
            this.tbIloscDostepne.TabIndex = 40;
            this.tbIloscDostepne.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbLiczbaPozycjiDostepne
            // 
            this.tbLiczbaPozycjiDostepne.BackColor = System.Drawing.Color.LightGray;
            this.tbLiczbaPozycjiDostepne.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tbLiczbaPozycjiDostepne.ForeColor = System.Drawing.Color.Blue;
            this.tbLiczbaPozycjiDostepne.Location = new System.Drawing.Point(222, 8);
            this.tbLiczbaPozycjiDostepne.Name = "tbLiczbaPozycjiDostepne";
            this.tbLiczbaPozycjiDostepne.ReadOnly = true;
            this.tbLiczbaPozycjiDostepne.Size = new System.Drawing.Size(33, 20);
            this.tbLiczbaPozycjiDostepne.TabIndex = 39;
            this.tbLiczbaPozycjiDostepne.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbNettoPLNDostepne
            // 
            this.lbNettoPLNDostepne.AutoSize = true;
            this.lbNettoPLNDostepne.Location = new System.Drawing.Point(518, 10);
            this.lbNettoPLNDostepne.Name = "lbNettoPLNDostepne";
            this.lbNettoPLNDostepne.Size = new System.Drawing.Size(51, 13);
            this.lbNettoPLNDostepne.TabIndex = 36;
            this.lbNettoPLNDostepne.Text = "netto pln:";
            // 
            // lbLiczbaPozycjiDostepne
            // 
            this.lbLiczbaPozycjiDostepne.AutoSize = true;
            this.lbLiczbaPozycjiDostepne.Location = new System.Drawing.Point(144, 10);
            this.lbLiczbaPozycjiDostepne.Name = "lbLiczbaPozycjiDostepne";
            this.lbLiczbaPozycjiDostepne.Size = new System.Drawing.Size(72, 13);
            this.lbLiczbaPozycjiDostepne.TabIndex = 34;
            this.lbLiczbaPozycjiDostepne.Text = "liczba pozycji:";
            // 
            // lbIloscDostepne
            // 
            this.lbIloscDostepne.AutoSize = true;
            this.lbIloscDostepne.Location = new System.Drawing.Point(273, 10);
            this.lbIloscDostepne.Name = "lbIloscDostepne";
            this.lbIloscDostepne.Size = new System.Drawing.Size(32, 13);
            this.lbIloscDostepne.TabIndex = 35;
            this.lbIloscDostepne.Text = "Ilość:";
            // 
            // lbNettoWalDostepne
            // 
            this.lbNettoWalDostepne.AutoSize = true;
            this.lbNettoWalDostepne.Location = new System.Drawing.Point(374, 10);
            this.lbNettoWalDostepne.Name = "lbNettoWalDostepne";
            this.lbNettoWalDostepne.Size = new System.Drawing.Size(49, 13);
            this.lbNettoWalDostepne.TabIndex = 37;
            this.lbNettoWalDostepne.Text = "netto eur";
            // 
            // tbSumaDetalZaznaczone
            // 
            this.tbSumaDetalZaznaczone.BackColor = System.Drawing.Color.LightGray;
            this.tbSumaDetalZaznaczone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tbSumaDetalZaznaczone.ForeColor = System.Drawing.Color.Blue;
            this.tbSumaDetalZaznaczone.Location = new System.Drawing.Point(1043, 33);
            this.tbSumaDetalZaznaczone.Name = "tbSumaDetalZaznaczone";
            this.tbSumaDetalZaznaczone.ReadOnly = true;
            this.tbSumaDetalZaznaczone.Size = new System.Drawing.Size(89, 20);
            this.tbSumaDetalZaznaczone.TabIndex = 33;
            this.tbSumaDetalZaznaczone.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbSumaDetalZaznaczone
            // 
            this.lbSumaDetalZaznaczone.AutoSize = true;
            this.lbSumaDetalZaznaczone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbSumaDetalZaznaczone.Location = new System.Drawing.Point(938, 35);
            this.lbSumaDetalZaznaczone.Name = "lbSumaDetalZaznaczone";
            this.lbSumaDetalZaznaczone.Size = new System.Drawing.Size(66, 13);
            this.lbSumaDetalZaznaczone.TabIndex = 32;
            this.lbSumaDetalZaznaczone.Text = "Detal pln :";
            // 
            // tbRabatZaznaczone
            // 
            this.tbRabatZaznaczone.BackColor = System.Drawing.Color.LightGray;
            this.tbRabatZaznaczone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tbRabatZaznaczone.ForeColor = System.Drawing.Color.Blue;
            this.tbRabatZaznaczone.Location = new System.Drawing.Point(877, 33);
            this.tbRabatZaznaczone.Name = "tbRabatZaznaczone";
            this.tbRabatZaznaczone.ReadOnly = true;
            this.tbRabatZaznaczone.Size = new System.Drawing.Size(55, 20);
            this.tbRabatZaznaczone.TabIndex = 31;
            this.tbRabatZaznaczone.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbRabatZaznaczone
            // 
            this.lbRabatZaznaczone.AutoSize = true;
            this.lbRabatZaznaczone.Location = new System.Drawing.Point(823, 35);
            this.lbRabatZaznaczone.Name = "lbRabatZaznaczone";
            this.lbRabatZaznaczone.Size = new System.Drawing.Size(51, 13);
            this.lbRabatZaznaczone.TabIndex = 30;
            this.lbRabatZaznaczone.Text = "rabat pln:";
            // 
            // tbBruttoZaznaczone
            // 
            this.tbBruttoZaznaczone.BackColor = System.Drawing.Color.LightGray;
            this.tbBruttoZaznaczone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tbBruttoZaznaczone.ForeColor = System.Drawing.Color.Blue;
            this.tbBruttoZaznaczone.Location = new System.Drawing.Point(724, 33);
            this.tbBruttoZaznaczone.Name = "tbBruttoZaznaczone";
            this.tbBruttoZaznaczone.ReadOnly = true;
            this.tbBruttoZaznaczone.Size = new System.Drawing.Size(89, 20);
            this.tbBruttoZaznaczone.TabIndex = 29;
            this.tbBruttoZaznaczone.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbNettoPLNZaznaczone
            // 
            this.tbNettoPLNZaznaczone.BackColor = System.Drawing.Color.LightGray;
            this.tbNettoPLNZaznaczone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tbNettoPLNZaznaczone.ForeColor = System.Drawing.Color.Blue;
            this.tbNettoPLNZaznaczone.Location = new System.Drawing.Point(575, 33);
            this.tbNettoPLNZaznaczone.Name = "tbNettoPLNZaznaczone";
            this.tbNettoPLNZaznaczone.ReadOnly = true;
            this.tbNettoPLNZaznaczone.Size = new System.Drawing.Size(74, 20);
            this.tbNettoPLNZaznaczone.TabIndex = 27;
            this.tbNettoPLNZaznaczone.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbNettoWalZaznaczone
            // 
            this.tbNettoWalZaznaczone.BackColor = System.Drawing.Color.LightGray;
            this.tbNettoWalZaznaczone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tbNettoWalZaznaczone.ForeColor = System.Drawing.Color.Blue;
            this.tbNettoWalZaznaczone.Location = new System.Drawing.Point(429, 33);
            this.tbNettoWalZaznaczone.Name = "tbNettoWalZaznaczone";
            this.tbNettoWalZaznaczone.ReadOnly = true;
            this.tbNettoWalZaznaczone.Size = new System.Drawing.Size(74, 20);
            this.tbNettoWalZaznaczone.TabIndex = 26;
            this.tbNettoWalZaznaczone.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbIloscZaznaczona
            // 
            this.tbIloscZaznaczona.BackColor = System.Drawing.Color.LightGray;
            this.tbIloscZaznaczona.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tbIloscZaznaczona.ForeColor = System.Drawing.Color.Blue;
            this.tbIloscZaznaczona.Location = new System.Drawing.Point(311, 33);
            this.tbIloscZaznaczona.Name = "tbIloscZaznaczona";
            this.tbIloscZaznaczona.ReadOnly = true;
            this.tbIloscZaznaczona.Size = new System.Drawing.Size(54, 20);
            this.tbIloscZaznaczona.TabIndex = 25;
            this.tbIloscZaznaczona.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbLiczbaPozycjiZaznaczonych
            // 
            this.tbLiczbaPozycjiZaznaczonych.BackColor = System.Drawing.Color.LightGray;
            this.tbLiczbaPozycjiZaznaczonych.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tbLiczbaPozycjiZaznaczonych.ForeColor = System.Drawing.Color.Blue;
            this.tbLiczbaPozycjiZaznaczonych.Location = new System.Drawing.Point(222, 33);
            this.tbLiczbaPozycjiZaznaczonych.Name = "tbLiczbaPozycjiZaznaczonych";
            this.tbLiczbaPozycjiZaznaczonych.ReadOnly = true;
            this.tbLiczbaPozycjiZaznaczonych.Size = new System.Drawing.Size(33, 20);
            this.tbLiczbaPozycjiZaznaczonych.TabIndex = 24;
            this.tbLiczbaPozycjiZaznaczonych.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbNettoPLNZaznaczone
            // 
            this.lbNettoPLNZaznaczone.AutoSize = true;
            this.lbNettoPLNZaznaczone.Location = new System.Drawing.Point(518, 35);
            this.lbNettoPLNZaznaczone.Name = "lbNettoPLNZaznaczone";
            this.lbNettoPLNZaznaczone.Size = new System.Drawing.Size(51, 13);
            this.lbNettoPLNZaznaczone.TabIndex = 20;
            this.lbNettoPLNZaznaczone.Text = "netto pln:";
            // 
            // lbBruttoZaznaczone
            // 
            this.lbBruttoZaznaczone.AutoSize = true;
            this.lbBruttoZaznaczone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbBruttoZaznaczone.Location = new System.Drawing.Point(664, 35);
            this.lbBruttoZaznaczone.Name = "lbBruttoZaznaczone";
            this.lbBruttoZaznaczone.Size = new System.Drawing.Size(65, 13);
            this.lbBruttoZaznaczone.TabIndex = 23;
            this.lbBruttoZaznaczone.Text = "brutto pln:";
            // 
            // lbLiczbaPozycjiZaznaczonych
            // 
            this.lbLiczbaPozycjiZaznaczonych.AutoSize = true;
            this.lbLiczbaPozycjiZaznaczonych.Location = new System.Drawing.Point(144, 35);
            this.lbLiczbaPozycjiZaznaczonych.Name = "lbLiczbaPozycjiZaznaczonych";
            this.lbLiczbaPozycjiZaznaczonych.Size = new System.Drawing.Size(72, 13);
            this.lbLiczbaPozycjiZaznaczonych.TabIndex = 18;
            this.lbLiczbaPozycjiZaznaczonych.Text = "liczba pozycji:";
            // 
            // lbIloscZaznaczona
            // 
            this.lbIloscZaznaczona.AutoSize = true;
            this.lbIloscZaznaczona.Location = new System.Drawing.Point(273, 35);
            this.lbIloscZaznaczona.Name = "lbIloscZaznaczona";
            this.lbIloscZaznaczona.Size = new System.Drawing.Size(32, 13);
            this.lbIloscZaznaczona.TabIndex = 19;
            this.lbIloscZaznaczona.Text = "Ilość:";
            // 
            // lbNettoWalZaznaczone
            // 
            this.lbNettoWalZaznaczone.AutoSize = true;
            this.lbNettoWalZaznaczone.Location = new System.Drawing.Point(374, 35);
            this.lbNettoWalZaznaczone.Name = "lbNettoWalZaznaczone";
            this.lbNettoWalZaznaczone.Size = new System.Drawing.Size(49, 13);
            this.lbNettoWalZaznaczone.TabIndex = 21;
            this.lbNettoWalZaznaczone.Text = "netto eur";
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolstripButtonKontrahent,
            this.toolStripSeparator1,
            this.ToolstripButtonNowaPozycja,
            this.ToolstripButtonUsun,
            this.ToolstripButtonWlasciwosci,
            this.toolStripSeparator4,
            this.ToolstripButtonDoPliku,
            this.ToolstripButtonImportKoszyka,
            this.toolStripSeparator2,
            this.ToolstripButtonWyczysc,
            this.toolStripSeparator3,
            this.ToolstripButtonSkanowanie,
            this.ToolstripButtonZaznaczWidoczne,
            this.ToolstripButtonOdznaczWidoczne,
            this.ToolstripButtonUtworzZamowienie});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(364, 33);
            this.toolStrip1.TabIndex = 7;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // ToolstripButtonKontrahent
            // 
            this.ToolstripButtonKontrahent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolstripButtonKontrahent.Image = ((System.Drawing.Image)(resources.GetObject("ToolstripButtonKontrahent.Image")));
            this.ToolstripButtonKontrahent.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolstripButtonKontrahent.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolstripButtonKontrahent.Name = "ToolstripButtonKontrahent";
            this.ToolstripButtonKontrahent.Size = new System.Drawing.Size(26, 30);
            this.ToolstripButtonKontrahent.Text = "toolStripButton1";
            this.ToolstripButtonKontrahent.Click += new System.EventHandler(this.OnButtonKontrahentClick);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 33);
            // 
            // ToolstripButtonNowaPozycja
            // 
            this.ToolstripButtonNowaPozycja.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolstripButtonNowaPozycja.Image = ((System.Drawing.Image)(resources.GetObject("ToolstripButtonNowaPozycja.Image")));
            this.ToolstripButtonNowaPozycja.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ToolstripButtonNowaPozycja.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolstripButtonNowaPozycja.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolstripButtonNowaPozycja.Name = "ToolstripButtonNowaPozycja";
            this.ToolstripButtonNowaPozycja.Size = new System.Drawing.Size(28, 30);
            this.ToolstripButtonNowaPozycja.Text = "toolStripButton1";
            this.ToolstripButtonNowaPozycja.Click += new System.EventHandler(this.OnButtonNowaPozycjaClick);
            // 
            // ToolstripButtonUsun
            // 
            this.ToolstripButtonUsun.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolstripButtonUsun.Image = ((System.Drawing.Image)(resources.GetObject("ToolstripButtonUsun.Image")));
            this.ToolstripButtonUsun.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolstripButtonUsun.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolstripButtonUsun.Name = "ToolstripButtonUsun";
            this.ToolstripButtonUsun.Size = new System.Drawing.Size(30, 30);
            this.ToolstripButtonUsun.Text = "toolStripButton1";
            this.ToolstripButtonUsun.Click += new System.EventHandler(this.OnButtonUsunClick);
            // 
            // ToolstripButtonWlasciwosci
            // 
            this.ToolstripButtonWlasciwosci.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolstripButtonWlasciwosci.Image = ((System.Drawing.Image)(resources.GetObject("ToolstripButtonWlasciwosci.Image")));
            this.ToolstripButtonWlasciwosci.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolstripButtonWlasciwosci.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolstripButtonWlasciwosci.Name = "ToolstripButtonWlasciwosci";
            this.ToolstripButtonWlasciwosci.Size = new System.Drawing.Size(23, 30);
            this.ToolstripButtonWlasciwosci.Text = "toolStripButton1";
            this.ToolstripButtonWlasciwosci.Click += new System.EventHandler(this.OnButtonWlasciwosciClick);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 33);
            // 
            // ToolstripButtonDoPliku
            // 
            this.ToolstripButtonDoPliku.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolstripButtonDoPliku.Image = ((System.Drawing.Image)(resources.GetObject("ToolstripButtonDoPliku.Image")));
            this.ToolstripButtonDoPliku.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolstripButtonDoPliku.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolstripButtonDoPliku.Name = "ToolstripButtonDoPliku";
            this.ToolstripButtonDoPliku.Size = new System.Drawing.Size(30, 30);
            this.ToolstripButtonDoPliku.Text = "toolStripButton1";
            this.ToolstripButtonDoPliku.Click += new System.EventHandler(this.OnButtonDoPlikuClick);
            // 
            // ToolstripButtonImportKoszyka
            // 
            this.ToolstripButtonImportKoszyka.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolstripButtonImportKoszyka.Image = ((System.Drawing.Image)(resources.GetObject("ToolstripButtonImportKoszyka.Image")));
            this.ToolstripButtonImportKoszyka.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolstripButtonImportKoszyka.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolstripButtonImportKoszyka.Name = "ToolstripButtonImportKoszyka";
            this.ToolstripButtonImportKoszyka.Size = new System.Drawing.Size(33, 30);
            this.ToolstripButtonImportKoszyka.Text = "toolStripButton1";
            this.ToolstripButtonImportKoszyka.Click += new System.EventHandler(this.OnButtonImportKoszykaClick);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 33);
            // 
            // ToolstripButtonWyczysc
            // 
            this.ToolstripButtonWyczysc.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolstripButtonWyczysc.Image = ((System.Drawing.Image)(resources.GetObject("ToolstripButtonWyczysc.Image")));
            this.ToolstripButtonWyczysc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolstripButtonWyczysc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolstripButtonWyczysc.Name = "ToolstripButtonWyczysc";
            this.ToolstripButtonWyczysc.Size = new System.Drawing.Size(25, 30);
            this.ToolstripButtonWyczysc.Text = "toolStripButton1";
            this.ToolstripButtonWyczysc.Click += new System.EventHandler(this.OnToolstripButtonWyczyscClick);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 33);
            // 
            // ToolstripButtonSkanowanie
            // 
            this.ToolstripButtonSkanowanie.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolstripButtonSkanowanie.Image = ((System.Drawing.Image)(resources.GetObject("ToolstripButtonSkanowanie.Image")));
            this.ToolstripButtonSkanowanie.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolstripButtonSkanowanie.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolstripButtonSkanowanie.Name = "ToolstripButtonSkanowanie";
            this.ToolstripButtonSkanowanie.Size = new System.Drawing.Size(30, 30);
            this.ToolstripButtonSkanowanie.Text = "toolStripButton1";
            this.ToolstripButtonSkanowanie.Click += new System.EventHandler(this.OnButtonSkanowanieClick);
            // 
            // ToolstripButtonZaznaczWidoczne
            // 
            this.ToolstripButtonZaznaczWidoczne.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolstripButtonZaznaczWidoczne.Image = ((System.Drawing.Image)(resources.GetObject("ToolstripButtonZaznaczWidoczne.Image")));
            this.ToolstripButtonZaznaczWidoczne.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolstripButtonZaznaczWidoczne.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolstripButtonZaznaczWidoczne.Name = "ToolstripButtonZaznaczWidoczne";
            this.ToolstripButtonZaznaczWidoczne.Size = new System.Drawing.Size(30, 30);
            this.ToolstripButtonZaznaczWidoczne.Text = "toolStripButton1";
            this.ToolstripButtonZaznaczWidoczne.Click += new System.EventHandler(this.OnButtonZaznaczWidoczneClick);
            // 
            // ToolstripButtonOdznaczWidoczne
            // 
            this.ToolstripButtonOdznaczWidoczne.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolstripButtonOdznaczWidoczne.Image = ((System.Drawing.Image)(resources.GetObject("ToolstripButtonOdznaczWidoczne.Image")));
            this.ToolstripButtonOdznaczWidoczne.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolstripButtonOdznaczWidoczne.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolstripButtonOdznaczWidoczne.Name = "ToolstripButtonOdznaczWidoczne";
            this.ToolstripButtonOdznaczWidoczne.Size = new System.Drawing.Size(30, 30);
            this.ToolstripButtonOdznaczWidoczne.Text = "toolStripButton1";
            this.ToolstripButtonOdznaczWidoczne.Click += new System.EventHandler(this.OnButtonOdznaczWidoczneClick);
            // 
            // ToolstripButtonUtworzZamowienie
            // 
            this.ToolstripButtonUtworzZamowienie.BackColor = System.Drawing.Color.Transparent;
            this.ToolstripButtonUtworzZamowienie.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolstripButtonUtworzZamowienie.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolstripButtonUtworzZamowienie.Image = ((System.Drawing.Image)(resources.GetObject("ToolstripButtonUtworzZamowienie.Image")));
            this.ToolstripButtonUtworzZamowienie.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolstripButtonUtworzZamowienie.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolstripButtonUtworzZamowienie.Name = "ToolstripButtonUtworzZamowienie";
            this.ToolstripButtonUtworzZamowienie.Size = new System.Drawing.Size(34, 30);
            this.ToolstripButtonUtworzZamowienie.Text = "Utwórz zamówienie z oczekujących";
            this.ToolstripButtonUtworzZamowienie.Click += new System.EventHandler(this.OnToolstripButtonStworzZamowienieClick);
            // 
            // TimerSchowek
            // 
            this.TimerSchowek.Interval = 500;
            this.TimerSchowek.Tick += new System.EventHandler(this.OnTimerSchowekTick);
            // 
            // FmKoszyk
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1186, 764);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.MinimumSize = new System.Drawing.Size(920, 400);
            this.Name = "FmKoszyk";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Koszyk";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormKoszykFormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormKoszykFormClosed);
            this.Shown += new System.EventHandler(this.OnFormKoszykShown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnFormKoszykKeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.UcOpcjePodgladuArtykuluPodglad.ResumeLayout(false);
            this.UcOpcjePodgladuArtykuluPodglad.PerformLayout();
            this.PanelSkanowanie.ResumeLayout(false);
            this.PanelSkanowanie.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownIloscZeskanowana)).EndInit();
            this.panLista.ResumeLayout(false);
            this.panLista.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.GroupboxDokument.ResumeLayout(false);
            this.GroupboxDokument.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
