
namespace ProfiBiznesRynkowy.Dostawy.DTO
{
    public class DeliveryDTO
    {
        public int DeliveryId { get; set; }
    }
}
