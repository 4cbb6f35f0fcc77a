using System;

namespace SelroTro.ObiektyDanych.BraneMexCatalog
{
    public class BraneMexCatalogLogic : IBraneMexCatalogLogic
    {
        public void OpenArticleInOnlineCatalog(int artKatalogId, string prefiksIndeks)
        {
            throw new NotImplementedException();
        }
    }
}
