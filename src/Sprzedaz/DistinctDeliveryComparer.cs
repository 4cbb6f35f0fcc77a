/*
 * Treats two DeliveryDTO objects as equal when their DeliveryId values match, so Distinct or hash
 * sets keep one delivery per id.
 */
using ProfiBiznesRynkowy.Dostawy.DTO;
using System.Collections.Generic;

namespace SelroTro.Sprzedaz
{
    public class DistinctDeliveryComparer : IEqualityComparer<DeliveryDTO>
    {
        public bool Equals(DeliveryDTO x, DeliveryDTO y)
        {
            return x.DeliveryId == y.DeliveryId;
        }

        public int GetHashCode(DeliveryDTO obj)
        {
            return obj.DeliveryId.GetHashCode();
        }
    }
}
