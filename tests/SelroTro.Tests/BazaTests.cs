using SelroTro.Zwrotnica;
using Xunit;

namespace SelroTro.Tests
{
    // Tymczasowy: sprawdza, ze baza testowa z db/ otwiera sie przez Baza
    public class BazaTests
    {
        [Fact]
        public void BazaMaTekstyKomunikatow()
        {
            Assert.Equal("Koszyk", Baza.Wartosc("SELECT tekst FROM komunikat WHERE nr = @p0", 533));
        }
    }
}
