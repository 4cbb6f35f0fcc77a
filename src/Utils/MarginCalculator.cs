using System;

namespace SelroTro.Utils
{
    // Marza liczona od ceny sprzedazy, narzut od ceny zakupu (w procentach, do 2 miejsc); null gdy dzielnik jest zerem
    public class MarginCalculator
    {
        public decimal? CalculateMargin(decimal costPrice, decimal price)
        {
            if (price == 0)
                return null;
            return Math.Round((price - costPrice) / price * 100, 2);
        }

        public decimal? CalculateMarkUp(decimal costPrice, decimal price)
        {
            if (costPrice == 0)
                return null;
            return Math.Round((price - costPrice) / costPrice * 100, 2);
        }
    }
}
