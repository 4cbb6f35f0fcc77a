
/*
 * Plain holder for one warehouse: its number, name and active flag.
 */
namespace SelroTro.ObiektyDanych
{
    public class CLMagazyn
    {
        public bool Aktywny { get; set; }

        public string Nazwa { get; set; }

        public int NrMagazynu { get; set; }
    }
}
