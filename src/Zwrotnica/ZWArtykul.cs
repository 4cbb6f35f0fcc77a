/*
 * Reads article data with single queries through Baza. It answers whether an article has priority
 * substitutes, builds short text lines for a set of ids, finds an article's discount group and
 * returns the prefix and index behind a barcode. The methods are independent and keep no state.
 */
using System;
using System.Data;
using System.Linq;
using SelroTro.Ogolne.Slowniki.Models.DiscoutGroupsUnit;

namespace SelroTro.Zwrotnica
{
    public class ZWArtykul
    {
        public bool CzyArtykulMaZamiennikiPriorytetowe(int artId)
        {
            // True when at least one priority substitute row exists; only a null result from
            // Baza.Wartosc counts as none.
            return Baza.Wartosc("SELECT 1 FROM artykul_zamiennik WHERE art_id = @p0 AND priorytetowy", artId) != null;
        }

        // Jedna linia "prefiks indeks nazwa" na artykul
        public string[] GetArticlesShortInfo(int[] artIds)
        {
            // The article ids are passed as one array parameter. The lines come out ordered by
            // prefix and index, not in the order of artIds, and ids with no article give no line.
            DataTable dt = Baza.Tabela("SELECT prefiks || ' ' || indeks || ' ' || nazwa FROM artykul WHERE art_id = ANY(@p0) ORDER BY prefiks, indeks", artIds);
            return dt.Rows.Cast<DataRow>().Select(dr => dr[0].ToString()).ToArray();
        }

        // Grupa rabatowa artykulu (null gdy artykul nie ma grupy); drugi argument (-1) = dowolna filia
        public DiscoutGroupPosition GetPositionForArticleById(int artId, int x)
        {
            object grupaId = Baza.Wartosc("SELECT grupa_rabatowa_id FROM artykul WHERE art_id = @p0", artId);
            if (grupaId == null)
                return null;
            return new DiscoutGroupPosition { GrupaId = Convert.ToInt32(grupaId) };
        }

        // "prefiks|indeks" artykulu o danym kodzie kreskowym, "|" gdy brak
        public string ZwrocPrefiksIndeksKodKreskowy(string kodKreskowy)
        {
            object wynik = Baza.Wartosc("SELECT a.prefiks || '|' || a.indeks FROM artykul_kod_kreskowy k JOIN artykul a ON a.art_id = k.art_id WHERE k.kod = @p0", kodKreskowy);
            return wynik == null ? "|" : wynik.ToString();
        }
    }
}
