using System;
using KsztaltowanieCeny.Repository.Models;
using SelroTro.Ogolne.Slowniki.Models.DiscoutGroupsUnit;

namespace SelroTro.Zwrotnica
{
    public class ZWInne
    {
        public void CreateHTMLDocumentAndSaveToDB(int dokId, string rodzaj)
        {
            throw new NotImplementedException();
        }

        public bool CzyObslugaMagazynowa(int filiaId)
        {
            return Convert.ToBoolean(Baza.Wartosc("SELECT obsluga_magazynowa FROM filia WHERE filia_id = @p0", filiaId));
        }

        public DiscountRange GetPositionDiscountRange(DiscoutGroupPosition discountGroup)
        {
            throw new NotImplementedException();
        }
    }
}
