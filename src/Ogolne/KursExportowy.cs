using System;
using System.Collections.Generic;

namespace SelroTro.Ogolne
{
    public static class KursExportowy
    {
        public static Dictionary<int, decimal> OdswiezKursyExportowe()
        {
            throw new NotImplementedException();
        }

        public static int TabelaId { get; set; }

        public static Dictionary<int, decimal> ZwrocKursyExportowe()
        {
            throw new NotImplementedException();
        }
    }
}
