namespace SelroTro.Ogolne.Extensions
{
    public static class DecimalExtensions
    {
        // Format liczby w interfejsie: dwa miejsca po przecinku
        public static string ToDefaultUiFormat(this decimal d)
        {
            return d.ToString("N2");
        }
    }
}
