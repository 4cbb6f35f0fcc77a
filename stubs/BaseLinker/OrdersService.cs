using System;
using PBR.Integrations.BaseLinker.Services.DocumentGenerator.Model;

namespace PBR.Integrations.BaseLinker.Services.Service
{
    public class OrdersService
    {
        public void GetDocumentSpAndUpdateBLInfoIfRequired(int id, OrderProcessingDocumentNumbers orderProcessingNumbers)
        {
            throw new NotImplementedException();
        }
    }
}
