namespace SelroTro.ObiektyDanych
{
    // Stan i ceny zakupu artykulu w jednym magazynie
    public class CLDaneMagazynowe
    {
        public decimal CenaZakupuFIFO { get; set; }

        public decimal CenaZakupuSrednia { get; set; }

        public string Lokalizacja { get; set; }

        public decimal StanCalkowity { get; set; }

        // Dostepne: calkowity - rezerwacje - wydane na WZ
        public decimal StanMinusRezerwy => StanCalkowity - StanRezerwacji - StanWZ;

        public decimal StanRezerwacji { get; set; }

        public decimal StanWZ { get; set; }
    }
}
