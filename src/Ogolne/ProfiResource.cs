
namespace SelroTro.Ogolne
{
    public static class ProfiResource
    {
        public static string AktualnaKwotaNiesplaconaBrutto { get; set; }

        public static string AktualnePrzeterminowanieFaktury { get; set; }

        public static string Anuluj { get; set; }

        public static string BrakMagazynowWFiliiKontrahenta { get; set; }

        public static string Dni { get; set; }

        public static string Informacja { get; set; }

        public static string KoszykZamowieniaInfo { get; set; }

        public static string Nazwa { get; set; }

        public static string UtworzonoZamowieniaONumerach { get; set; }

        public static string UtworzonoZamowienieONumerze { get; set; }

        public static string UtworzZamowienieZOczekujacych { get; set; }

        public static string Uwagi { get; set; }

        public static string Waluta { get; set; }

        public static string ZamowienieWyslane { get; set; }

        public static string Zapisz { get; set; }
    }
}
