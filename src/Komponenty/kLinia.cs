using System;
using System.Windows.Forms;

namespace SelroTro.Komponenty
{
    public class kLinia : Control
    {
    }
}
