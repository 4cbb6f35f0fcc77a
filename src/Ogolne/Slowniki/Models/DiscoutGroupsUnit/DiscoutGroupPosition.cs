
/*
 * Carries the discount group id that ZWInne.GetPositionDiscountRange uses to look up the allowed
 * discount range.
 */
namespace SelroTro.Ogolne.Slowniki.Models.DiscoutGroupsUnit
{
    // Grupa rabatowa artykulu
    public class DiscoutGroupPosition
    {
        public int GrupaId { get; set; }
    }
}
