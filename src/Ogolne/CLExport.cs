using System;

namespace SelroTro.Ogolne
{
    public class CLExport
    {
        public CLExport()
        {
            throw new NotImplementedException();
        }

        public string Export_SciezkaCSV(string nazwa, bool x)
        {
            throw new NotImplementedException();
        }
    }
}
