using System;

namespace SelroTro.MotoDB.LogisticMinimum.Models
{
    public class ShipmentDateDetails
    {
        public int DocumentId { get; set; }

        public DateTime ExpectedDate { get; set; }

        public int RouteId { get; set; }

        public int ShipmentId { get; set; }
    }
}
