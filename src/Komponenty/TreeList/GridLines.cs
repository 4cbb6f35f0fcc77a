
/*
 * Grid line styles; only one value, Both, exists here.
 */
namespace SelroTro.Komponenty.TreeList
{
    public enum GridLines
    {
        Both
    }
}
