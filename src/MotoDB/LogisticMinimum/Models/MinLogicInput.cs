using System;

namespace SelroTro.MotoDB.LogisticMinimum.Models
{
    public class MinLogicInput
    {
        public int ContractorId { get; set; }

        public DateTime CurrentDate { get; set; }

        public decimal CurrentDocumentValueForCheck { get; set; }

        public string DocumentNumber { get; set; }
    }
}
