using System;
using System.Windows.Forms;
using SelroTro.ObiektyDanych;

namespace SelroTro.FormatkiOgolne
{
    public class UcOpcjePodgladuArtykulu : ToolStrip
    {
        public void UstawArtykulObslugiwany(CLArtykul artykul, object x = null)
        {
            throw new NotImplementedException();
        }
    }
}
