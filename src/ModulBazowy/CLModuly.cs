using System.Collections.Generic;

namespace SelroTro.ModulBazowy
{
    public static class CLModuly
    {
        public static Dictionary<string, object> ListaModulow { get; set; }
    }
}
