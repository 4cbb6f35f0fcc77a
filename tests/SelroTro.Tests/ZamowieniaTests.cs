using System;
using System.Configuration;
using SelroTro.ObiektyDanych;
using SelroTro.Zwrotnica;
using Xunit;

namespace SelroTro.Tests
{
    // Issue 11: proforma z zaznaczonych pozycji, zamowienia do dostawcow z oczekujacych
    public class ZamowieniaTests
    {
        public ZamowieniaTests()
        {
            CLUzytkownik.Zaloguj(ConfigurationManager.AppSettings["Uzytkownik"]);
        }

        [Fact]
        public void ZamowienieMaKolejnyNumerMagazynGlownyPozycjeIUsunJeUsun()
        {
            CLZamowienie zam1 = new CLZamowienie(101, "BOSCH-DYST", CLUzytkownik.Uzytkownik);
            CLZamowienie zam2 = new CLZamowienie(102, "NGK-POLSKA", CLUzytkownik.Uzytkownik);
            int id1 = zam1.ZapiszZamowienie();
            zam2.ZapiszZamowienie();
            CLZamowienie.DodajPozycjeDoZamowienia(1, 3, 26.00m, "A", "", -1, 1, id1);

            Assert.Equal(1, zam1.MagazynGlowny);
            Assert.Equal(id1, zam1.Zam_id);
            int nr1 = int.Parse(zam1.Numer.Split('/')[1]);
            Assert.Equal("ZD/" + (nr1 + 1) + "/" + DateTime.Today.Year, zam2.Numer);
            Assert.Equal(26.00m, Baza.Wartosc("SELECT cena FROM zamowienie_pozycja WHERE zam_id = @p0 AND art_id = 1", id1));

            zam1.Usun();
            Assert.Equal(0L, Baza.Wartosc("SELECT count(*) FROM zamowienie_pozycja WHERE zam_id = @p0", id1));
            Assert.Null(Baza.Wartosc("SELECT numer FROM zamowienie WHERE zam_id = @p0", id1));
            Assert.NotNull(Baza.Wartosc("SELECT numer FROM zamowienie WHERE zam_id = @p0", zam2.Zam_id));
        }
    }
}
