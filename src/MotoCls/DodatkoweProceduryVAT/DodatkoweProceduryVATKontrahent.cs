
namespace SelroTro.MotoCls.DodatkoweProceduryVAT
{
    public class DodatkoweProceduryVATKontrahent
    {
        public string EE { get; set; }
    }
}
