/*
 * Answers questions about an article's location rows in one warehouse, where the counter is any
 * location flagged lada.
 */
using System;

namespace SelroTro.Zwrotnica
{
    // Lokalizacje artykulu w magazynie, w tym lada (tabela artykul_lokalizacja)
    public class ZWMagazyn
    {
        public bool SprawdzCzyLadaDomyslna(int artId, int nrMagazynu)
        {
            // True only when one row is both the counter and the default location.
            return Baza.Wartosc("SELECT 1 FROM artykul_lokalizacja WHERE art_id = @p0 AND nr_magazynu = @p1 AND lada AND domyslna", artId, nrMagazynu) != null;
        }

        public int ZwrocIleLokalizacji(int artId, int nrMagazynu)
        {
            return Convert.ToInt32(Baza.Wartosc("SELECT count(*) FROM artykul_lokalizacja WHERE art_id = @p0 AND nr_magazynu = @p1", artId, nrMagazynu));
        }

        public decimal ZwrocStanNaLadzie(int artId, int nrMagazynu)
        {
            // coalesce makes an article with no counter rows report 0 instead of null.
            return Convert.ToDecimal(Baza.Wartosc("SELECT coalesce(sum(ilosc), 0) FROM artykul_lokalizacja WHERE art_id = @p0 AND nr_magazynu = @p1 AND lada", artId, nrMagazynu));
        }
    }
}
