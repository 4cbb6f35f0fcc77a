using System.Collections;
using System.Collections.Generic;

namespace SelroTro.ModulBazowy
{
    // Rejestr modulow ERP (nazwa -> kod modulu) i ich ikon
    public static class CLModuly
    {
        public static Dictionary<string, object> ListaModulow { get; } = new Dictionary<string, object>
        {
            { "Koszyk", "SPK" },
            { "Artykuly", "ART" }
        };

        public static Hashtable ListaIkon { get; } = new Hashtable();
    }
}
