
namespace SelroTro.ObiektyDanych
{
    public class CLDaneMagazynowe
    {
        public decimal CenaZakupuFIFO { get; set; }

        public decimal CenaZakupuSrednia { get; set; }

        public string Lokalizacja { get; set; }

        public decimal StanCalkowity { get; set; }

        public decimal StanMinusRezerwy { get; set; }

        public decimal StanRezerwacji { get; set; }

        public decimal StanWZ { get; set; }
    }
}
