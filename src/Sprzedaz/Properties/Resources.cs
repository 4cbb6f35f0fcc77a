
/*
 * Holds a fixed Polish message text for a sales error.
 */
namespace SelroTro.Sprzedaz.Properties
{
    public static class Resources
    {
        public static string Message_Error_FailedToAssociateItemWithDelivery => "Nie udało się powiązać pozycji z dostawą.";
    }
}
