using System;

namespace SelroTro.ObiektyDanych
{
    public class CLArtykulWKoszyku
    {
        public CLArtykulWKoszyku(CLArtykulWKoszyku artykulWKoszyku)
        {
            throw new NotImplementedException();
        }

        public CLArtykulWKoszyku(CLArtykul artykul, decimal ilosc, char docelowo, string zmienionaNazwa, int nrWaluty, string wyliczanieUjemnegoRabatu, int pozId, int nrStawkiVat, string rodzajKraj, DateTime dataUtworzenia, string uzytkownik, int uzytId, int pozIdPz, int kontrId, decimal stanCalkowity, decimal stanRezerwacji, decimal stanWz, int? nrProfiluRabatowego = null)
        {
            throw new NotImplementedException();
        }

        public CLArtykulWKoszyku ArtkReg { get; set; }

        public CLArtykul Artykul { get; set; }

        public decimal Cena { get; set; }

        public decimal CenaBezWyprzedazy { get; set; }

        public decimal CenaBrutto { get; set; }

        public string CenaBruttoText()
        {
            throw new NotImplementedException();
        }

        public decimal CenaDetalBrutto { get; set; }

        public decimal CenaMarzaMinimalna { get; set; }

        public string CenaTekst()
        {
            throw new NotImplementedException();
        }

        public decimal CenaZakupuDostawa { get; set; }

        public DateTime Data_utworzenia { get; set; }

        public char Docelowo { get; set; }

        public string DocelowoTekst()
        {
            throw new NotImplementedException();
        }

        public static CLArtykulWKoszyku DodajRegeneracje(CLArtykulWKoszyku artykulWKoszyku, int artIdRegeneracji, int pozIdRegeneracji, int x, decimal ilosc, string rodzajKraj, int kontrId)
        {
            throw new NotImplementedException();
        }

        public decimal Ilosc { get; set; }

        public bool Lada { get; set; }

        public decimal MarzaWz { get; set; }

        public string NrPrzekierowanego { get; set; }

        public int NrWaluty { get; set; }

        public void OdswiezDaneArtykulu(CLKontrahent kontrahent, bool x, int? nrProfiluRabatowego = null)
        {
            throw new NotImplementedException();
        }

        public int PozId { get; set; }

        public int PozIdPz { get; set; }

        public int PozIdReg { get; set; }

        public bool Promocja { get; set; }

        public void PrzywrocStaraCeneRabat()
        {
            throw new NotImplementedException();
        }

        public decimal Rabat { get; set; }

        public decimal RabatBrutto { get; set; }

        public string RabatBruttoTekst()
        {
            throw new NotImplementedException();
        }

        public string RabatTekst()
        {
            throw new NotImplementedException();
        }

        public bool Regeneracja { get; set; }

        public decimal Skonto { get; set; }

        public decimal StanCalkowity { get; set; }

        public decimal StanRezerwacji { get; set; }

        public decimal StanWz { get; set; }

        public bool SztywnaCena { get; set; }

        public void UstawRabat(decimal rabat, bool x, bool dontUpdatePrices)
        {
            throw new NotImplementedException();
        }

        public void UstawRabatBrutto(decimal rabatBrutto, bool x)
        {
            throw new NotImplementedException();
        }

        public string Uwagi { get; set; }

        public int Uzyt_id { get; set; }

        public string Uzytkownik { get; set; }

        public decimal WartoscBrutto(int przeliczanieDokumentow)
        {
            throw new NotImplementedException();
        }

        public string WartoscBruttoTekst(int przeliczanieDokumentow)
        {
            throw new NotImplementedException();
        }

        public decimal WartoscDetalBrutto(int przeliczanieDokumentow)
        {
            throw new NotImplementedException();
        }

        public string WartoscNettoTekst()
        {
            throw new NotImplementedException();
        }

        public decimal WartoscVAT(int przeliczanieDokumentow)
        {
            throw new NotImplementedException();
        }

        public void WyliczCeneMarza(decimal marza)
        {
            throw new NotImplementedException();
        }

        public decimal Zaliczka { get; set; }

        public bool ZamowienieOczekujace { get; set; }

        public bool ZaokraglanieBrutto { get; set; }

        public void ZapamietajCeneRabat()
        {
            throw new NotImplementedException();
        }

        public string ZmienionaNazwa { get; set; }

        public bool ZOczekujacej { get; set; }

        public decimal ZwrocCenePLN()
        {
            throw new NotImplementedException();
        }

        public string ZwrocNazwe()
        {
            throw new NotImplementedException();
        }
    }
}
