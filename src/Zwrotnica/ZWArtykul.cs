using System;
using SelroTro.Ogolne.Slowniki.Models.DiscoutGroupsUnit;

namespace SelroTro.Zwrotnica
{
    public class ZWArtykul
    {
        public bool CzyArtykulMaZamiennikiPriorytetowe(int artId)
        {
            throw new NotImplementedException();
        }

        public string[] GetArticlesShortInfo(int[] artIds)
        {
            throw new NotImplementedException();
        }

        public DiscoutGroupPosition GetPositionForArticleBiId(int artId, int x)
        {
            throw new NotImplementedException();
        }

        public string ZwrocPrefiksIndeksKodKreskowy(string kodKreskowy)
        {
            throw new NotImplementedException();
        }
    }
}
