
namespace SelroTro.Zwrotnica
{
    // Kod GTU dokumentu sprzedazy (tabela kod_gtu)
    public class KodGtu
    {
        public string kod;

        public string nazwa;

        public override string ToString()
        {
            return kod + " - " + nazwa;
        }
    }
}
