
namespace SelroTro.Ogolne.Slowniki.Models.DiscoutGroupsUnit
{
    public class DiscoutGroupPosition
    {

    }
}
