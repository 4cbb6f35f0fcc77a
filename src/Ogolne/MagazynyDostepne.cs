/*
 * Lists a branch's warehouses as number-to-name pairs ordered by number. Both public methods share
 * one query whose boolean parameters act as optional filters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SelroTro.Zwrotnica;

namespace SelroTro.Ogolne
{
    // Magazyny filii dostepne w sprzedazy (nr magazynu -> nazwa)
    public static class MagazynyDostepne
    {
        public static Dictionary<int, string> ZwrocMagazynyNazwa(bool tylkoAktywne, int filiaId = 0)
        {
            return Zwroc(tylkoAktywne, filiaId, false);
        }

        public static Dictionary<int, string> ZwrocMagazynyNazwaGlowny(bool tylkoAktywne, int filiaId)
        {
            return Zwroc(tylkoAktywne, filiaId, true);
        }

        private static Dictionary<int, string> Zwroc(bool tylkoAktywne, int filiaId, bool tylkoGlowne)
        {
            Dictionary<int, string> magazyny = new Dictionary<int, string>();
            // A false flag makes its condition true for every row. For example, tylkoAktywne false
            // and tylkoGlowne true keep all main warehouses, active or not. A filiaId of 0 means
            // the session's current branch.
            DataTable dt = Baza.Tabela("SELECT nr_magazynu, nazwa FROM magazyn WHERE filia_id = @p0 AND (aktywny OR NOT @p1) AND (glowny OR NOT @p2) ORDER BY nr_magazynu",
                filiaId == 0 ? CLOgolne.AktualnieWybranaFilia : filiaId, tylkoAktywne, tylkoGlowne);
            foreach (DataRow dr in dt.Rows)
                magazyny.Add(Convert.ToInt32(dr["nr_magazynu"]), dr["nazwa"].ToString());
            return magazyny;
        }
    }
}
