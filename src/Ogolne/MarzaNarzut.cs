
/*
 * Chooses which of two percentages, margin or markup, is meant.
 */
namespace SelroTro.Ogolne
{
    public enum MarzaNarzut
    {
        Margines,
        Narzut
    }
}
