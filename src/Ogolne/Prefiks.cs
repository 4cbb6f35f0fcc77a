
namespace SelroTro.Ogolne
{
    public class Prefiks
    {
        // "N" = bez kontroli ceny minimalnej
        public string KontrolaCeny { get; set; }
    }
}
