
/*
 * Position markers with values 1, 2 and 4, distinct bits that can be OR-ed together.
 */
namespace SelroTro.Dokumenty
{
    public enum MagKoszykPozycjaZnacznik
    {
        koPozLada = 1,
        koPozOferta = 2,
        koPozPromocja = 4
    }
}
