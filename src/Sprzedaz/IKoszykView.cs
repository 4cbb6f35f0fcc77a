
namespace SelroTro.Sprzedaz
{
    public interface IKoszykView
    {

    }
}
