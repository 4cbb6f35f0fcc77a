/*
 * Any active partial-stocktaking row for the article in that warehouse counts as a block.
 */
using SelroTro.Zwrotnica;

namespace SelroTro.Sprzedaz.Services
{
    public class BasketService
    {
        // Artykul objety trwajacym remanentem czesciowym w magazynie
        public bool IsArticleBlockedByPartialInventory(int artId, int nrMagazynu)
        {
            // Wartosc returns null when no row matches, so a non-null result means a match exists.
            return Baza.Wartosc("SELECT 1 FROM remanent_czesciowy WHERE art_id = @p0 AND nr_magazynu = @p1 AND aktywny", artId, nrMagazynu) != null;
        }
    }
}
