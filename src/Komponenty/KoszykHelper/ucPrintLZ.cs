/*
 * User control with a "drukuj WZ" checkbox and two radio buttons that choose where that setting
 * comes from. SetContractorChecked caches the contractor's value and copies it into the checkbox
 * whenever the contractor option is active or becomes active. Toggling the checkbox enables or
 * disables both radios. The checkbox and the contractor option both start checked.
 */
using System;
using System.Windows.Forms;

namespace SelroTro.Komponenty.KoszykHelper
{
    /// <summary>
    /// opcja drukowania WZ: pole "drukuj WZ" i wybór, skąd brać to ustawienie:
    /// "wg kontrahenta" (z karty kontrahenta) albo "lokalny" (zapamiętany w koszyku)
    /// </summary>
    public class ucPrintLZ : UserControl
    {
        private CheckBox _cbDrukujWz;
        private RadioButton _rbKontrahent;
        private RadioButton _rbLokalny;
        /// <summary>
        /// Last value passed to SetContractorChecked; it stays null until the first call, so
        /// switching to "wg kontrahenta" before that leaves the checkbox as it is.
        /// </summary>
        private bool? _zaznaczenieKontrahenta;

        public ucPrintLZ()
        {
            InitializeComponent();
        }

        public bool ByContractor
        {
            get { return _rbKontrahent.Checked; }
            set { _rbKontrahent.Checked = value; }
        }

        public bool ByLocal
        {
            get { return _rbLokalny.Checked; }
            set { _rbLokalny.Checked = value; }
        }

        public bool Checked
        {
            get { return _cbDrukujWz.Checked; }
            set { _cbDrukujWz.Checked = value; }
        }

        /// <summary>ustawienie drukowania WZ z karty kontrahenta; zaznacza pole, gdy wybrano "wg kontrahenta"</summary>
        public void SetContractorChecked(bool zaznaczony)
        {
            _zaznaczenieKontrahenta = zaznaczony;
            if (ByContractor)
                Checked = zaznaczony;
        }

        /// <summary>wybór źródła ustawienia dostępny tylko przy zaznaczonym drukowaniu WZ</summary>
        public void SetControl()
        {
            _rbKontrahent.Enabled = Checked;
            _rbLokalny.Enabled = Checked;
        }

        private void OnDrukujWzCheckedChanged(object sender, EventArgs e)
        {
            SetControl();
        }

        private void OnKontrahentCheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires when the radio is unchecked, hence the ByContractor test;
            // switching back to the contractor option overwrites any manual change with the cached
            // value.
            if (ByContractor && _zaznaczenieKontrahenta.HasValue)
                Checked = _zaznaczenieKontrahenta.Value;
        }

        private void InitializeComponent()
        {
            _cbDrukujWz = new CheckBox();
            _rbKontrahent = new RadioButton();
            _rbLokalny = new RadioButton();
            SuspendLayout();
            // 
            // _cbDrukujWz
            // 
            _cbDrukujWz.AutoSize = true;
            _cbDrukujWz.Checked = true;
            _cbDrukujWz.Location = new System.Drawing.Point(3, 3);
            _cbDrukujWz.Text = "drukuj WZ";
            _cbDrukujWz.CheckedChanged += OnDrukujWzCheckedChanged;
            // 
            // _rbKontrahent
            // 
            _rbKontrahent.AutoSize = true;
            _rbKontrahent.Checked = true;
            _rbKontrahent.Location = new System.Drawing.Point(20, 24);
            _rbKontrahent.Text = "wg kontrahenta";
            _rbKontrahent.CheckedChanged += OnKontrahentCheckedChanged;
            // 
            // _rbLokalny
            // 
            _rbLokalny.AutoSize = true;
            _rbLokalny.Location = new System.Drawing.Point(20, 44);
            _rbLokalny.Text = "lokalny";
            // 
            // ucPrintLZ
            // 
            Controls.Add(_cbDrukujWz);
            Controls.Add(_rbKontrahent);
            Controls.Add(_rbLokalny);
            Size = new System.Drawing.Size(251, 65);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
