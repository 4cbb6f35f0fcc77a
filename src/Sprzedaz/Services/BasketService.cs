using System;

namespace SelroTro.Sprzedaz.Services
{
    public class BasketService
    {
        public bool IsArticleBlockedByPartialInventory(int artId, int nrMagazynu)
        {
            throw new NotImplementedException();
        }
    }
}
