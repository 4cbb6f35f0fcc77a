
namespace KsztaltowanieCeny.Repository.Models
{
    public class DiscountRange
    {
        public decimal Maximum { get; set; }

        public decimal Minimum { get; set; }
    }
}
