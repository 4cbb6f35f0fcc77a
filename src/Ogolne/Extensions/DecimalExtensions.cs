using System;

namespace SelroTro.Ogolne.Extensions
{
    public static class DecimalExtensions
    {
        public static string ToDefaultUiFormat(this decimal d)
        {
            throw new NotImplementedException();
        }
    }
}
