/*
 * A single shared instance switches the session's current branch by writing
 * CLOgolne.AktualnieWybranaFilia, which MagazynyDostepne uses when no branch is given.
 */
namespace SelroTro.Ogolne
{
    // Przelacza aktualna filie sesji
    public class KontekstFiliiManager
    {
        public static KontekstFiliiManager Instance { get; } = new KontekstFiliiManager();

        public void PrzelaczFilie(int filiaId)
        {
            CLOgolne.AktualnieWybranaFilia = filiaId;
        }
    }
}
