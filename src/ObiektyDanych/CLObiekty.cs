using SelroTro.Ogolne;

namespace SelroTro.ObiektyDanych
{
    public class CLObiekty
    {
        // Przelacza wyswietlanie i wprowadzanie marzy / narzutu (Ctrl+A w oknie pozycji)
        public static void ZmienMarzaNarzut()
        {
            CLOgolne.MarzaNarzut = CLOgolne.MarzaNarzut == MarzaNarzut.Margines ? MarzaNarzut.Narzut : MarzaNarzut.Margines;
        }
    }
}
