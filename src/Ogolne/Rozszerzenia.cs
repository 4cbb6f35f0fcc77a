/*
 * Null-tolerant conversions for values read from the database or typed on screen: null, DBNull and
 * blank text all become zero.
 */
using System;
using System.Globalization;

namespace SelroTro.Ogolne
{
    public static class Rozszerzenia
    {
        public static bool IsNotEmpty(this string s)
        {
            return !string.IsNullOrEmpty(s);
        }

        // Liczba z wartosci bazy lub tekstu (przecinek lub kropka dziesietna); pusta wartosc = 0
        public static decimal ToDecimal(this object o)
        {
            if (o == null || o == DBNull.Value || o.ToString().Trim() == "")
                return 0;
            // Non-string convertibles, such as numeric database values, go through Convert, and
            // only text is parsed.
            if (o is IConvertible && !(o is string))
                return Convert.ToDecimal(o);
            // A comma is swapped for a dot and the text is parsed with the invariant culture, so
            // "12,50" gives 12.50 under any current culture.
            return decimal.Parse(o.ToString().Trim().Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture);
        }

        public static int ToInt(this object o)
        {
            if (o == null || o == DBNull.Value || o.ToString().Trim() == "")
                return 0;
            // Unlike ToDecimal, text goes straight to Convert.ToInt32, so "12,5" is not accepted.
            return Convert.ToInt32(o);
        }
    }
}
