
/*
 * Holds one contractor's EE procedure flag string, fixed at construction.
 */
namespace SelroTro.MotoCls.DodatkoweProceduryVAT
{
    public class DodatkoweProceduryVATKontrahent
    {
        public DodatkoweProceduryVATKontrahent(string ee)
        {
            EE = ee;
        }

        // "T" = kontrahent ma procedure EE
        public string EE { get; }
    }
}
