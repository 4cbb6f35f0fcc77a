
/*
 * Kinds of data a column can be sorted as.
 */
namespace SelroTro.Komponenty.TreeList
{
    public enum SortDataType
    {
        DateTime,
        Float,
        Integer,
        Memory
    }
}
