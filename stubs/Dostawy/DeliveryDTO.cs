// Zastepuje biblioteke dostaw producenta (ProfiBiznesRynkowy.Dostawy): tylko DeliveryId, ktorego uzywa DistinctDeliveryComparer

namespace ProfiBiznesRynkowy.Dostawy.DTO
{
    public class DeliveryDTO
    {
        public int DeliveryId { get; set; }
    }
}
