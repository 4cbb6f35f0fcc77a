
/*
 * Basket markers with values 1 and 2, distinct bits that can be combined.
 */
namespace SelroTro.Dokumenty
{
    public enum MagKoszykZnacznik
    {
        odbiorOsobisty = 1,
        wSpecjalna = 2
    }
}
