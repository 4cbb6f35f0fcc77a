/*
 * A fixed-size dialog shows a CLKontrahent's Uwagi in a read-only box and, when CLOgolne allows, a
 * debt group with overdue count, unpaid gross amount, an optional WZ value and a coloured blocking
 * line. The constructor sets captions, hides the debt labels, then either hides the group or calls
 * WypelnijZadluzenie, which fills and re-positions them. The form height shrinks for each hidden
 * section, and Enter or Escape closes the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelroTro.Ogolne;
using SelroTro.ObiektyDanych;


namespace SelroTro.Sprzedaz
{
    public class FmUwagiKontr : System.Windows.Forms.Form
    {
        /// <summary>
        /// Supplies numbered captions through ZwrocTekst, such as 109 for the close button.
        /// </summary>
        private CLKomunikaty Teksty;
        private CLKontrahent kontrahent;
        //================================================
   		public bool Zablokowany;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lbBlokadaKlienta;
        private System.Windows.Forms.Label lbNiesplacona;
        private System.Windows.Forms.Label lbPrzeterminowanie;
        private System.Windows.Forms.Label lbAktPLN;
        private System.Windows.Forms.Label lbAktualnaKwota;
        private System.Windows.Forms.Label lbAktDni;
        private System.Windows.Forms.Label lbAktualnePrzeterminowanie;
        private System.Windows.Forms.TextBox edUwagi;
        private System.Windows.Forms.GroupBox gbZadluzenie;
        private System.Windows.Forms.Button btZamknij;
        private System.Windows.Forms.Label lbAktualnaWartoscWZ;
        private System.Windows.Forms.Label lbWZPLN;
        private System.Windows.Forms.Label lbWZ;
        private System.Windows.Forms.Panel panKwoty;
        
        /// <summary>
        /// InitializeComponent must run first because it creates every control the following lines
        /// configure.
        /// </summary>
        public FmUwagiKontr(CLKontrahent kontr)
        {
            InitializeComponent();
            kontrahent = kontr;
            Teksty = new CLKomunikaty();

            lbAktualnePrzeterminowanie.Text = SelroTro.Ogolne.ProfiResource.AktualnePrzeterminowanieFaktury;
            lbAktualnaKwota.Text = ProfiResource.AktualnaKwotaNiesplaconaBrutto;
            lbAktDni.Text = ProfiResource.Dni;
            lbAktualnaWartoscWZ.Text = Teksty.ZwrocTekst(1024);
            btZamknij.Text=Teksty.ZwrocTekst(109);
            this.Text = Teksty.ZwrocTekst(884);
            gbZadluzenie.Text = Teksty.ZwrocTekst(885);
            //uwagi
            edUwagi.Text = kontr.Uwagi;
            //zadluzenie
            lbPrzeterminowanie.Visible = false;
            lbNiesplacona.Visible = false;
            lbAktDni.Visible = false;
            lbAktPLN.Visible = false;
            lbBlokadaKlienta.Visible = false;
            lbAktualnaWartoscWZ.Visible = false;
            lbWZPLN.Visible = false;
            if (!CLOgolne.PokazZadluzenieKontrahenta)
            {
            	// The group box and close button are anchored to the bottom, so lowering Height
            	// moves them up rather than cutting them off.
            	gbZadluzenie.Visible = false;
            	this.Height=230;
            }
            else
            {
	            WypelnijZadluzenie();            
            }
            if(!CLOgolne.PokazUwagiKontrahenta)
            {
            	edUwagi.Visible=false;
            	// If both flags are false, this 205 replaces the 230 set above.
            	this.Height=CLOgolne.PokazZadluzenieKontrahenta ? 230 : 205;
            }
        }
        //----------------------------------------------------------
        private void btZamknij_Click(object sender, System.EventArgs e)
        {
            Close();
        }
        //----------------------------------------------------------
        private void WypelnijZadluzenie()
        {
        	decimal zadl;
        	int przet;
        	int powta;
        	bool odblokC;
        	bool odblokD;
        	bool odblokG;
        	decimal wz;
        	
            lbPrzeterminowanie.Visible = true;
            lbNiesplacona.Visible = true;
            lbAktDni.Visible = true;
            lbAktPLN.Visible = true;
            lbBlokadaKlienta.Visible = true;
            lbAktualnaWartoscWZ.Visible = true;
            lbWZPLN.Visible = true;
            zadl = kontrahent.AktualnieNiesplaconaKwota;
            przet = kontrahent.AktualniePrzeterminowaneFaktury;
            powta = kontrahent.AktualnieNiepotwierdzone;
            odblokC = kontrahent.OdblokowanyCzasowo;
            odblokD = kontrahent.Odblokowany;
            odblokG = kontrahent.OdblokowanyGotowka;
            wz = kontrahent.AktualnaKwotaWZ;
            lbNiesplacona.Text = zadl.ToString("# ### ##0.00");
            // Labels are chained left to right with 10-pixel gaps. With designer values this gives
            // -4 + 209 + 10 = 215, and a 32-wide amount puts PLN at 257.
            lbNiesplacona.Left = lbAktualnaKwota.Left + lbAktualnaKwota.Width + 10;
            lbAktPLN.Left = lbNiesplacona.Left + lbNiesplacona.Width + 10;
            lbPrzeterminowanie.Text = przet.ToString();
            lbAktDni.Left = lbAktPLN.Left;
            // Right-aligns the overdue count 10 pixels before the dni label. With the values above
            // and a width of 14, it lands at 233.
            lbPrzeterminowanie.Left = lbAktDni.Left - 10 - lbPrzeterminowanie.Width;
            
            // Only the exact value "N" hides the WZ row; any other value shows it with the amount
            // placed after its caption.
            if (kontrahent.Wz_do_blokady == "N")
            {   lbAktualnaWartoscWZ.Visible = false;
                lbWZ.Visible = false;
                lbWZPLN.Visible = false;
            }
            else
            {
                lbWZ.Left = lbAktualnaWartoscWZ.Left + lbAktualnaWartoscWZ.Width + 10;
                lbWZ.Text = wz.ToString("# ### ##0.00");
                lbWZPLN.Left = lbWZ.Left + lbWZ.Width + 10;
            }
    		// Checked in priority order Odblokowany, OdblokowanyCzasowo, OdblokowanyGotowka; only
    		// when all three are false is the line red and Zablokowany set.
    		if (odblokD)
            {
                lbBlokadaKlienta.Text = Teksty.ZwrocTekst(119);
                lbBlokadaKlienta.ForeColor = Color.Green;
            }
			else
            	if (odblokC)
    	        {
	                lbBlokadaKlienta.Text = Teksty.ZwrocTekst(121);
	                lbBlokadaKlienta.ForeColor = Color.DarkGreen;
    	        }
				else
	            	if (odblokG)
	                {
		                lbBlokadaKlienta.Text = Teksty.ZwrocTekst(1093);
		                lbBlokadaKlienta.ForeColor = Color.DarkGreen;
	                }
	                else
	                {
				        lbBlokadaKlienta.Text = Teksty.ZwrocTekst(120);
				        lbBlokadaKlienta.ForeColor = Color.Red;
				        Zablokowany = true;
			        }
        }
        //----------------------------------------------------------
        private void FmUwagiKontr_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeyPreview lets the form see these keys even when the text box has focus. The
            // handler ignores its arguments, so nulls are passed.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape)
            {
                btZamknij_Click(null, null);
            }
        }


        private void FmUwagiKontr_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Disposes the components container when present, then lets the base form release the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls with layout suspended. Captions such as "button1" and
        /// "groupBox1" are placeholders the constructor overwrites.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbBlokadaKlienta = new System.Windows.Forms.Label();
            this.lbNiesplacona = new System.Windows.Forms.Label();
            this.lbPrzeterminowanie = new System.Windows.Forms.Label();
            this.lbAktPLN = new System.Windows.Forms.Label();
            this.lbAktualnaKwota = new System.Windows.Forms.Label();
            this.lbAktDni = new System.Windows.Forms.Label();
            this.lbAktualnePrzeterminowanie = new System.Windows.Forms.Label();
            this.edUwagi = new System.Windows.Forms.TextBox();
            this.gbZadluzenie = new System.Windows.Forms.GroupBox();
            this.panKwoty = new System.Windows.Forms.Panel();
            this.lbAktualnaWartoscWZ = new System.Windows.Forms.Label();
            this.lbWZPLN = new System.Windows.Forms.Label();
            this.lbWZ = new System.Windows.Forms.Label();
            this.btZamknij = new System.Windows.Forms.Button();
            this.gbZadluzenie.SuspendLayout();
            this.panKwoty.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbBlokadaKlienta
            // 
            this.lbBlokadaKlienta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbBlokadaKlienta.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbBlokadaKlienta.Location = new System.Drawing.Point(7, 122);
            this.lbBlokadaKlienta.Name = "lbBlokadaKlienta";
            this.lbBlokadaKlienta.Size = new System.Drawing.Size(449, 29);
            this.lbBlokadaKlienta.TabIndex = 30;
            this.lbBlokadaKlienta.Text = "kontrahent zablokowany";
            this.lbBlokadaKlienta.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbNiesplacona
            // 
            this.lbNiesplacona.AutoSize = true;
            this.lbNiesplacona.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbNiesplacona.ForeColor = System.Drawing.Color.Maroon;
            this.lbNiesplacona.Location = new System.Drawing.Point(211, 34);
            this.lbNiesplacona.Name = "lbNiesplacona";
            this.lbNiesplacona.Size = new System.Drawing.Size(32, 13);
            this.lbNiesplacona.TabIndex = 27;
            this.lbNiesplacona.Text = "0,00";
            this.lbNiesplacona.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbPrzeterminowanie
            // 
            this.lbPrzeterminowanie.AutoSize = true;
            this.lbPrzeterminowanie.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbPrzeterminowanie.ForeColor = System.Drawing.Color.Maroon;
            this.lbPrzeterminowanie.Location = new System.Drawing.Point(211, 8);
            this.lbPrzeterminowanie.Name = "lbPrzeterminowanie";
            this.lbPrzeterminowanie.Size = new System.Drawing.Size(14, 13);
            this.lbPrzeterminowanie.TabIndex = 26;
            this.lbPrzeterminowanie.Text = "0";
            this.lbPrzeterminowanie.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbAktPLN
            // 
            this.lbAktPLN.AutoSize = true;
            this.lbAktPLN.Location = new System.Drawing.Point(258, 34);
            this.lbAktPLN.Name = "lbAktPLN";
            this.lbAktPLN.Size = new System.Drawing.Size(28, 13);
            this.lbAktPLN.TabIndex = 25;
            this.lbAktPLN.Text = "PLN";
            // 
            // lbAktualnaKwota
            // 
            this.lbAktualnaKwota.Location = new System.Drawing.Point(-4, 34);
            this.lbAktualnaKwota.Name = "lbAktualnaKwota";
            this.lbAktualnaKwota.Size = new System.Drawing.Size(209, 13);
            this.lbAktualnaKwota.TabIndex = 24;
            this.lbAktualnaKwota.Text = "aktualna kwota niespłacona brutto:";
            this.lbAktualnaKwota.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbAktDni
            // 
            this.lbAktDni.AutoSize = true;
            this.lbAktDni.Location = new System.Drawing.Point(258, 9);
            this.lbAktDni.Name = "lbAktDni";
            this.lbAktDni.Size = new System.Drawing.Size(21, 13);
            this.lbAktDni.TabIndex = 23;
            this.lbAktDni.Text = "dni";
            // 
            // lbAktualnePrzeterminowanie
            // 
            this.lbAktualnePrzeterminowanie.Location = new System.Drawing.Point(-3, 9);
            this.lbAktualnePrzeterminowanie.Name = "lbAktualnePrzeterminowanie";
            this.lbAktualnePrzeterminowanie.Size = new System.Drawing.Size(208, 13);
            this.lbAktualnePrzeterminowanie.TabIndex = 22;
            this.lbAktualnePrzeterminowanie.Text = "aktualne przeterminowanie faktury:";
            this.lbAktualnePrzeterminowanie.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // edUwagi
            // 
            this.edUwagi.Location = new System.Drawing.Point(12, 12);
            this.edUwagi.Multiline = true;
            this.edUwagi.Name = "edUwagi";
            this.edUwagi.ReadOnly = true;
            this.edUwagi.Size = new System.Drawing.Size(465, 147);
            this.edUwagi.TabIndex = 31;
            // 
            // gbZadluzenie
            // 
            this.gbZadluzenie.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.gbZadluzenie.Controls.Add(this.panKwoty);
            this.gbZadluzenie.Controls.Add(this.lbBlokadaKlienta);
            this.gbZadluzenie.Location = new System.Drawing.Point(12, 165);
            this.gbZadluzenie.Name = "gbZadluzenie";
            this.gbZadluzenie.Size = new System.Drawing.Size(465, 154);
            this.gbZadluzenie.TabIndex = 32;
            this.gbZadluzenie.TabStop = false;
            this.gbZadluzenie.Text = "groupBox1";
            // 
            // panKwoty
            // 
            this.panKwoty.Controls.Add(this.lbAktualnePrzeterminowanie);
            this.panKwoty.Controls.Add(this.lbAktualnaWartoscWZ);
            this.panKwoty.Controls.Add(this.lbNiesplacona);
            this.panKwoty.Controls.Add(this.lbWZPLN);
            this.panKwoty.Controls.Add(this.lbPrzeterminowanie);
            this.panKwoty.Controls.Add(this.lbWZ);
            this.panKwoty.Controls.Add(this.lbAktPLN);
            this.panKwoty.Controls.Add(this.lbAktualnaKwota);
            this.panKwoty.Controls.Add(this.lbAktDni);
            this.panKwoty.Location = new System.Drawing.Point(43, 19);
            this.panKwoty.Name = "panKwoty";
            this.panKwoty.Size = new System.Drawing.Size(325, 84);
            this.panKwoty.TabIndex = 34;
            // 
            // lbAktualnaWartoscWZ
            // 
            this.lbAktualnaWartoscWZ.Location = new System.Drawing.Point(-3, 59);
            this.lbAktualnaWartoscWZ.Name = "lbAktualnaWartoscWZ";
            this.lbAktualnaWartoscWZ.Size = new System.Drawing.Size(209, 13);
            this.lbAktualnaWartoscWZ.TabIndex = 31;
            this.lbAktualnaWartoscWZ.Text = "aktualna wartość  wz:";
            this.lbAktualnaWartoscWZ.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbWZPLN
            // 
            this.lbWZPLN.AutoSize = true;
            this.lbWZPLN.Location = new System.Drawing.Point(259, 59);
            this.lbWZPLN.Name = "lbWZPLN";
            this.lbWZPLN.Size = new System.Drawing.Size(28, 13);
            this.lbWZPLN.TabIndex = 32;
            this.lbWZPLN.Text = "PLN";
            // 
            // lbWZ
            // 
            this.lbWZ.AutoSize = true;
            this.lbWZ.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbWZ.ForeColor = System.Drawing.Color.Maroon;
            this.lbWZ.Location = new System.Drawing.Point(212, 59);
            this.lbWZ.Name = "lbWZ";
            this.lbWZ.Size = new System.Drawing.Size(32, 13);
            this.lbWZ.TabIndex = 33;
            this.lbWZ.Text = "0,00";
            this.lbWZ.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btZamknij
            // 
            this.btZamknij.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btZamknij.Location = new System.Drawing.Point(402, 325);
            this.btZamknij.Name = "btZamknij";
            this.btZamknij.Size = new System.Drawing.Size(75, 23);
            this.btZamknij.TabIndex = 33;
            this.btZamknij.Text = "button1";
            this.btZamknij.UseVisualStyleBackColor = true;
            this.btZamknij.Click += new System.EventHandler(this.btZamknij_Click);
            // 
            // FmUwagiKontr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(489, 356);
            this.Controls.Add(this.btZamknij);
            this.Controls.Add(this.gbZadluzenie);
            this.Controls.Add(this.edUwagi);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmUwagiKontr";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FmUwagiKontr";
            this.Shown += new System.EventHandler(this.FmUwagiKontr_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FmUwagiKontr_KeyDown);
            this.gbZadluzenie.ResumeLayout(false);
            this.panKwoty.ResumeLayout(false);
            this.panKwoty.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
