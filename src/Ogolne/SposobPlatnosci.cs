/*
 * Loads payment methods into a dictionary keyed by method number. Each instance holds its name,
 * which ToString returns for display in lists, and its one-character cash-update flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SelroTro.Zwrotnica;

namespace SelroTro.Ogolne
{
    // Sposob platnosci (tabela sposob_platnosci); AktualizacjaKasy 'T' = kwota trafia do kasy (kalkulator reszty)
    public class SposobPlatnosci
    {
        public string Nazwa { get; private set; }

        public char AktualizacjaKasy { get; private set; }

        public static Dictionary<int, SposobPlatnosci> ZwrocSposobPlatnosci()
        {
            Dictionary<int, SposobPlatnosci> sposoby = new Dictionary<int, SposobPlatnosci>();
            foreach (DataRow dr in Baza.Tabela("SELECT nr_sposobu_platnosci, nazwa, aktualizacja_kasy FROM sposob_platnosci ORDER BY nr_sposobu_platnosci").Rows)
                sposoby.Add(Convert.ToInt32(dr["nr_sposobu_platnosci"]),
                    new SposobPlatnosci { Nazwa = dr["nazwa"].ToString(), AktualizacjaKasy = dr["aktualizacja_kasy"].ToString()[0] });
            return sposoby;
        }

        public override string ToString()
        {
            return Nazwa;
        }
    }
}
