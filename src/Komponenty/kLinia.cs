using System.Windows.Forms;

namespace SelroTro.Komponenty
{
    /// <summary>pozioma linia oddzielająca: prostokąt wypełniony kolorem BackColor</summary>
    public class kLinia : Control
    {
        public kLinia()
        {
            SetStyle(ControlStyles.Selectable, false);
        }
    }
}
