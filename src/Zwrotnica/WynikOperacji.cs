
/*
 * Carries an operation result: an error text and a failure flag.
 */
namespace SelroTro.Zwrotnica
{
    public class WynikOperacji
    {
        public string Error { get; set; }

        public bool HasError { get; set; }
    }
}
