using SelroTro.Utils;
using SelroTro.Zwrotnica;
using Xunit;

namespace SelroTro.Tests
{
    // Zasady cen okna pozycji: marza / narzut i zakres rabatu grupy
    public class CenyTests
    {
        [Fact]
        public void MarzaOdCenyNarzutOdKosztu()
        {
            MarginCalculator kalkulator = new MarginCalculator();
            // Margin is taken from the price and markup from the cost: (100 - 80) / 100 = 20 %,
            // (100 - 80) / 80 = 25 %.
            Assert.Equal(20m, kalkulator.CalculateMargin(80m, 100m));
            Assert.Equal(25m, kalkulator.CalculateMarkUp(80m, 100m));
            // (38 - 25) / 38 = 34.2105…, which rounds to 34.21.
            Assert.Equal(34.21m, kalkulator.CalculateMargin(25m, 38m)); // do 2 miejsc, jak pole marzy w oknie pozycji
            // A zero price for margin, or a zero cost for markup, gives null rather than a
            // division by zero.
            Assert.Null(kalkulator.CalculateMargin(80m, 0m));
            Assert.Null(kalkulator.CalculateMarkUp(0m, 100m));
        }

        [Fact]
        public void ZakresRabatuZGrupyArtykulu()
        {
            // filtr oleju (art 1) w grupie "Filtry" 0-15 %, kaucja (art 5) bez grupy
            var zakres = new ZWInne().GetPositionDiscountRange(new ZWArtykul().GetPositionForArticleById(1, -1));
            Assert.Equal(0m, zakres.Minimum);
            Assert.Equal(15m, zakres.Maximum);
            Assert.Null(new ZWInne().GetPositionDiscountRange(new ZWArtykul().GetPositionForArticleById(5, -1)));
        }
    }
}
