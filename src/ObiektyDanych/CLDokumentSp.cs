using System;

namespace SelroTro.ObiektyDanych
{
    public class CLDokumentSp
    {
        public DateTime DataTransakcji { get; set; }

        public DateTime DataWprowadzenia { get; set; }

        public ClDokumentDodSpPlatnosci DodatkowySposobPlatnosc { get; set; }

        public int DokId { get; set; }

        public int NrSposobuPlatnosci { get; set; }

        public static CLDokumentSp UtworzDokumentSpPrzygotowanie(string rodzaj, int kontrId, int nrWaluty, decimal skonto, int sposobPlatnosci, DateTime terminSp, string fakturaElektroniczna, string uwagi, string drukowanieUwag, int terminPlatnosci, int filiaId, string adnotacje, DateTime dataTransakcji, string numerPrzewozowy)
        {
            throw new NotImplementedException();
        }

        public void WydrukujDokument(bool a, bool b, string c = null)
        {
            throw new NotImplementedException();
        }

        public int WystawDokumentSp(bool a, string b, bool c, string d, DateTime dataTransakcji, bool f, int filiaId, bool h, bool i)
        {
            throw new NotImplementedException();
        }

        public int WystawDokumentSp(bool a, string b, bool c, DateTime dataTransakcji, bool e, int filiaId, bool g)
        {
            throw new NotImplementedException();
        }

        public int WystawDokumentSp(bool a, string b, bool c, DateTime dataTransakcji, int filiaId, bool f)
        {
            throw new NotImplementedException();
        }
    }
}
