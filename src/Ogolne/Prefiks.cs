
namespace SelroTro.Ogolne
{
    public class Prefiks
    {
        public string KontrolaCeny { get; set; }
    }
}
