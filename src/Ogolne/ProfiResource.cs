/*
 * Fixed Polish user-interface texts exposed as static read-only properties, so forms share one
 * wording and refer to it by name. The texts that contain {0} are composite format strings that
 * the caller fills in.
 */
namespace SelroTro.Ogolne
{
    // Teksty zasobow ERP
    public static class ProfiResource
    {
        public static string AktualnaKwotaNiesplaconaBrutto => "Aktualna kwota niespłacona brutto:";

        public static string AktualnePrzeterminowanieFaktury => "Aktualne przeterminowanie faktury:";

        public static string Anuluj => "Anuluj";

        public static string BrakMagazynowWFiliiKontrahenta => "Brak aktywnych magazynów w filii kontrahenta.";

        public static string Dni => "dni";

        public static string Informacja => "Informacja";

        public static string KoszykZamowieniaInfo => "Dla tego koszyka utworzono już zamówienia. Czy usunąć je i utworzyć ponownie?";

        public static string Nazwa => "Nazwa";

        /// <summary>
        /// {0} is filled with the numbers of all orders created.
        /// </summary>
        public static string UtworzonoZamowieniaONumerach => "Utworzono zamówienia o numerach: {0}";

        /// <summary>
        /// {0} is filled with the number of the single order created.
        /// </summary>
        public static string UtworzonoZamowienieONumerze => "Utworzono zamówienie o numerze: {0}";

        public static string UtworzZamowienieZOczekujacych => "Utwórz zamówienie z oczekujących";

        public static string Uwagi => "Uwagi";

        public static string Waluta => "Waluta";

        public static string ZamowienieWyslane => "Zamówienie wysłane";

        public static string Zapisz => "Zapisz";
    }
}
