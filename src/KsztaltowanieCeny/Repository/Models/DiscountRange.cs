
namespace KsztaltowanieCeny.Repository.Models
{
    // Zakres rabatu grupy w procentach; -1 = bez ograniczenia
    public class DiscountRange
    {
        public decimal Maximum { get; set; }

        public decimal Minimum { get; set; }
    }
}
