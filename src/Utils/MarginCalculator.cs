using System;

namespace SelroTro.Utils
{
    public class MarginCalculator
    {
        public decimal? CalculateMargin(decimal costPrice, decimal price)
        {
            throw new NotImplementedException();
        }

        public decimal? CalculateMarkUp(decimal costPrice, decimal price)
        {
            throw new NotImplementedException();
        }
    }
}
