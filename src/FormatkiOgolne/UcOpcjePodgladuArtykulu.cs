using System.Windows.Forms;
using SelroTro.ObiektyDanych;

namespace SelroTro.FormatkiOgolne
{
    /// <summary>pasek przycisków podglądu artykułu wybranego na liście; przyciski dostępne tylko, gdy artykuł jest ustawiony</summary>
    public class UcOpcjePodgladuArtykulu : ToolStrip
    {
        private CLArtykul _artykul;

        public void UstawArtykulObslugiwany(CLArtykul artykul, object x = null)
        {
            _artykul = artykul;
            foreach (ToolStripItem element in Items)
                element.Enabled = _artykul != null;
        }
    }
}
