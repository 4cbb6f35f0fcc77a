
/*
 * Plain holder tying a paid deposit amount to article, customer, line item and user ids.
 */
namespace SelroTro.ObiektyDanych.Zaliczka
{
    // Zaliczka wplacona na pozycje koszyka
    public class WplaconaZaliczka
    {
        public int ArtykulId { get; set; }

        public int KontrahentId { get; set; }

        public int PozycjaId { get; set; }

        public int UzytkownikId { get; set; }

        public decimal Wartosc { get; set; }
    }
}
