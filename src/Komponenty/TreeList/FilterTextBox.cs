/*
 * Wraps an inner text box and a small clickable label in one user control. Text reads and writes
 * the inner box, and the inner box's TextChanged is raised again as this control's TextChanged.
 * Typing, assigning Text and clearing therefore all reach the same subscribers.
 */
using System;
using System.Windows.Forms;

namespace SelroTro.Komponenty.TreeList
{
    /// <summary>pole filtra listy z przyciskiem czyszczenia; zmiana tekstu odświeża listę, której je przypisano</summary>
    public class FilterTextBox : UserControl
    {
        private TextBox _pole;
        private Label _przyciskWyczysc;
        private ToolTip _podpowiedz;

        public FilterTextBox()
        {
            InitializeComponent();
        }

        public int SelectionStart
        {
            get { return _pole.SelectionStart; }
            set { _pole.SelectionStart = value; }
        }

        public override string Text
        {
            get { return _pole.Text; }
            set { _pole.Text = value; }
        }

        public string ToolTipEraseText
        {
            get { return _podpowiedz.GetToolTip(_przyciskWyczysc); }
            set { _podpowiedz.SetToolTip(_przyciskWyczysc, value); }
        }

        private void OnPoleTextChanged(object sender, EventArgs e)
        {
            OnTextChanged(e);
        }

        private void OnPrzyciskWyczyscClick(object sender, EventArgs e)
        {
            // Emptying the inner box fires TextChanged, and focus then returns there for further
            // typing.
            _pole.Clear();
            _pole.Focus();
        }

        private void InitializeComponent()
        {
            _pole = new TextBox();
            _przyciskWyczysc = new Label();
            _podpowiedz = new ToolTip();
            SuspendLayout();
            // 
            // _pole
            // 
            _pole.Dock = DockStyle.Fill;
            _pole.TextChanged += OnPoleTextChanged;
            // 
            // _przyciskWyczysc
            // 
            _przyciskWyczysc.Dock = DockStyle.Right;
            _przyciskWyczysc.BorderStyle = BorderStyle.FixedSingle;
            _przyciskWyczysc.Cursor = Cursors.Hand;
            _przyciskWyczysc.Text = "x";
            _przyciskWyczysc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            _przyciskWyczysc.Width = 18;
            _przyciskWyczysc.Click += OnPrzyciskWyczyscClick;
            // 
            // FilterTextBox
            // 
            Controls.Add(_pole);
            Controls.Add(_przyciskWyczysc);
            Size = new System.Drawing.Size(140, 20);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
