using System;

namespace SelroTro.Ogolne
{
    public class CLExport
    {
        public string Export_SciezkaCSV(string nazwa, bool x)
        {
            throw new NotImplementedException();
        }
    }
}
