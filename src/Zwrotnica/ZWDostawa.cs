using System;
using System.Collections.Generic;
using SelroTro.MotoDB.LogisticMinimum.Models;

namespace SelroTro.Zwrotnica
{
    public class ZWDostawa
    {
        public MinLogicResponse CheckLogiticsMinimum(MinLogicInput input)
        {
            throw new NotImplementedException();
        }

        public DateTime GenerateExpectedShipmentDate(int shipmentId, int kontrId, DateTime data)
        {
            throw new NotImplementedException();
        }

        public void UpdateDocumentExpectedShippingDate(List<ShipmentDateDetails> details)
        {
            throw new NotImplementedException();
        }
    }
}
