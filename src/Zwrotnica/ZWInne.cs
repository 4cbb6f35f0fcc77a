using System;
using System.Data;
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

        // Zakres rabatu grupy rabatowej (null gdy artykul nie ma grupy)
        public DiscountRange GetPositionDiscountRange(DiscoutGroupPosition discountGroup)
        {
            if (discountGroup == null)
                return null;
            DataTable dt = Baza.Tabela("SELECT rabat_min, rabat_max FROM grupa_rabatowa WHERE grupa_id = @p0", discountGroup.GrupaId);
            if (dt.Rows.Count == 0)
                return null;
            return new DiscountRange { Minimum = Convert.ToDecimal(dt.Rows[0]["rabat_min"]), Maximum = Convert.ToDecimal(dt.Rows[0]["rabat_max"]) };
        }
    }
}
