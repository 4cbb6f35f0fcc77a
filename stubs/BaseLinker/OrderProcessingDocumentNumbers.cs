// Zastepuje model numerow dokumentow biblioteki BaseLinker (PBR.Integrations.BaseLinker): tylko wlasciwosci, ktore ustawia koszyk
using System;

namespace PBR.Integrations.BaseLinker.Services.DocumentGenerator.Model
{
    public class OrderProcessingDocumentNumbers
    {
        public string ExternalId { get; set; }

        public string RZNumber { get; set; }

        public DateTime RZNumberCreationDate { get; set; }

        public string WZNumber { get; set; }

        public DateTime WZNumberCreationDate { get; set; }
    }
}
