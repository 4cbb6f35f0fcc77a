using System;
using KsztaltowanieCeny.Repository.Models;
using SelroTro.Ogolne.Slowniki.Models.DiscoutGroupsUnit;

namespace SelroTro.Zwrotnica
{
    public class ZWInne
    {
        public ZWInne()
        {
            throw new NotImplementedException();
        }

        public void CreateHTMLDocumentAndSaveToDB(int dokId, string rodzaj)
        {
            throw new NotImplementedException();
        }

        public bool CzyObslugaMagazynowa(int filiaId)
        {
            throw new NotImplementedException();
        }

        public DiscountRange GetPositionDiscountRange(DiscoutGroupPosition discountGroup)
        {
            throw new NotImplementedException();
        }
    }
}
