
/*
 * One cell of a row keeps its own text and index. Each Text assignment stores null as an empty
 * string and passes the text and its index to the owning row for display.
 */
namespace SelroTro.Komponenty.TreeList
{
    public class ContainerListViewSubItem
    {
        private readonly int _indeks;
        private string _text = "";

        internal ContainerListViewSubItem(ContainerListViewItem item, int indeks)
        {
            Item = item;
            _indeks = indeks;
        }

        public ContainerListViewItem Item { get; }

        public string Text
        {
            get { return _text; }
            set
            {
                _text = value ?? "";
                Item.PokazTekst(_indeks, _text);
            }
        }
    }
}
