namespace SelroTro.Sprzedaz {
    partial class FmImportKoszyk {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.gbBrak = new System.Windows.Forms.GroupBox();
            this.rbBezAkcji = new System.Windows.Forms.RadioButton();
            this.rbSprzedazUtracona = new System.Windows.Forms.RadioButton();
            this.rbZamowienieOczekujace = new System.Windows.Forms.RadioButton();
            this.gbDocelowo = new System.Windows.Forms.GroupBox();
            this.rbReklama = new System.Windows.Forms.RadioButton();
            this.rbNieokreslono = new System.Windows.Forms.RadioButton();
            this.rbPrzymiarka = new System.Windows.Forms.RadioButton();
            this.rbFaktura = new System.Windows.Forms.RadioButton();
            this.btZamknij = new System.Windows.Forms.Button();
            this.btWykonaj = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.chbxUwzglIlosciSprzdznj = new System.Windows.Forms.CheckBox();
            this.gbBrak.SuspendLayout();
            this.gbDocelowo.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbBrak
            // 
            this.gbBrak.Controls.Add(this.rbBezAkcji);
            this.gbBrak.Controls.Add(this.rbSprzedazUtracona);
            this.gbBrak.Controls.Add(this.rbZamowienieOczekujace);
            this.gbBrak.Location = new System.Drawing.Point(189, 104);
            this.gbBrak.Name = "gbBrak";
            this.gbBrak.Size = new System.Drawing.Size(235, 104);
            this.gbBrak.TabIndex = 26;
            this.gbBrak.TabStop = false;
            this.gbBrak.Text = "w przypadku braku stanu";
            // 
            // rbBezAkcji
            // 
            this.rbBezAkcji.AutoSize = true;
            this.rbBezAkcji.Location = new System.Drawing.Point(24, 78);
            this.rbBezAkcji.Name = "rbBezAkcji";
            this.rbBezAkcji.Size = new System.Drawing.Size(67, 17);
            this.rbBezAkcji.TabIndex = 2;
            this.rbBezAkcji.Text = "bez akcji";
            this.rbBezAkcji.UseVisualStyleBackColor = true;
            // 
            // rbSprzedazUtracona
            // 
            this.rbSprzedazUtracona.AutoSize = true;
            this.rbSprzedazUtracona.Location = new System.Drawing.Point(24, 51);
            this.rbSprzedazUtracona.Name = "rbSprzedazUtracona";
            this.rbSprzedazUtracona.Size = new System.Drawing.Size(112, 17);
            this.rbSprzedazUtracona.TabIndex = 1;
            this.rbSprzedazUtracona.TabStop = true;
            this.rbSprzedazUtracona.Text = "sprzedaz utracona";
            this.rbSprzedazUtracona.UseVisualStyleBackColor = true;
            // 
            // rbZamowienieOczekujace
            // 
            this.rbZamowienieOczekujace.AutoSize = true;
            this.rbZamowienieOczekujace.Checked = true;
            this.rbZamowienieOczekujace.Location = new System.Drawing.Point(24, 24);
            this.rbZamowienieOczekujace.Name = "rbZamowienieOczekujace";
            this.rbZamowienieOczekujace.Size = new System.Drawing.Size(138, 17);
            this.rbZamowienieOczekujace.TabIndex = 0;
            this.rbZamowienieOczekujace.TabStop = true;
            this.rbZamowienieOczekujace.Text = "zamowienie oczekujace";
            this.rbZamowienieOczekujace.UseVisualStyleBackColor = true;
            // 
            // gbDocelowo
            // 
            this.gbDocelowo.Controls.Add(this.rbReklama);
            this.gbDocelowo.Controls.Add(this.rbNieokreslono);
            this.gbDocelowo.Controls.Add(this.rbPrzymiarka);
            this.gbDocelowo.Controls.Add(this.rbFaktura);
            this.gbDocelowo.Location = new System.Drawing.Point(12, 104);
            this.gbDocelowo.Name = "gbDocelowo";
            this.gbDocelowo.Size = new System.Drawing.Size(166, 140);
            this.gbDocelowo.TabIndex = 25;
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
            // 
            // btZamknij
            // 
            this.btZamknij.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btZamknij.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btZamknij.Location = new System.Drawing.Point(349, 256);
            this.btZamknij.Name = "btZamknij";
            this.btZamknij.Size = new System.Drawing.Size(75, 23);
            this.btZamknij.TabIndex = 32;
            this.btZamknij.Text = "zamknij";
            this.btZamknij.UseVisualStyleBackColor = true;
            this.btZamknij.Click += new System.EventHandler(this.btZamknij_Click);
            // 
            // btWykonaj
            // 
            this.btWykonaj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btWykonaj.Location = new System.Drawing.Point(268, 256);
            this.btWykonaj.Name = "btWykonaj";
            this.btWykonaj.Size = new System.Drawing.Size(75, 23);
            this.btWykonaj.TabIndex = 34;
            this.btWykonaj.Text = "wykonaj";
            this.btWykonaj.UseVisualStyleBackColor = true;
            this.btWykonaj.Click += new System.EventHandler(this.btWykonaj_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.LemonChiffon;
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(412, 82);
            this.panel1.TabIndex = 35;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(17, 54);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(304, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "[] - opcjonalnie. W przypadku braku należy zostawić puste pole";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label3.ForeColor = System.Drawing.Color.Maroon;
            this.label3.Location = new System.Drawing.Point(15, 31);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(387, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "PREFIKS;INDEKS;ILOŚĆ;[NAZWA];[CENA];[RABAT];[DOCELOWO]";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(192, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Plik powinien zawierać wiersze postaci:";
            // 
            // chbxUwzglIlosciSprzdznj
            // 
            this.chbxUwzglIlosciSprzdznj.AutoSize = true;
            this.chbxUwzglIlosciSprzdznj.Checked = true;
            this.chbxUwzglIlosciSprzdznj.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbxUwzglIlosciSprzdznj.Location = new System.Drawing.Point(213, 214);
            this.chbxUwzglIlosciSprzdznj.Name = "chbxUwzglIlosciSprzdznj";
            this.chbxUwzglIlosciSprzdznj.Size = new System.Drawing.Size(189, 17);
            this.chbxUwzglIlosciSprzdznj.TabIndex = 36;
            this.chbxUwzglIlosciSprzdznj.Text = "Uzupełnianie do ilości sprzedażnej";
            this.chbxUwzglIlosciSprzdznj.UseVisualStyleBackColor = true;
            // 
            // FmImportKoszyk
            // 
            this.AcceptButton = this.btWykonaj;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btZamknij;
            this.ClientSize = new System.Drawing.Size(436, 288);
            this.Controls.Add(this.chbxUwzglIlosciSprzdznj);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btWykonaj);
            this.Controls.Add(this.btZamknij);
            this.Controls.Add(this.gbBrak);
            this.Controls.Add(this.gbDocelowo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmImportKoszyk";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FmImportKoszyk";
            this.gbBrak.ResumeLayout(false);
            this.gbBrak.PerformLayout();
            this.gbDocelowo.ResumeLayout(false);
            this.gbDocelowo.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gbBrak;
        private System.Windows.Forms.RadioButton rbBezAkcji;
        private System.Windows.Forms.RadioButton rbSprzedazUtracona;
        private System.Windows.Forms.RadioButton rbZamowienieOczekujace;
        private System.Windows.Forms.GroupBox gbDocelowo;
        private System.Windows.Forms.RadioButton rbReklama;
        private System.Windows.Forms.RadioButton rbNieokreslono;
        private System.Windows.Forms.RadioButton rbPrzymiarka;
        private System.Windows.Forms.RadioButton rbFaktura;
        private System.Windows.Forms.Button btZamknij;
        private System.Windows.Forms.Button btWykonaj;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chbxUwzglIlosciSprzdznj;
    }
}
