
namespace SelroTro.Zwrotnica
{
    public class KodGtu
    {
        public string kod;
    }
}
