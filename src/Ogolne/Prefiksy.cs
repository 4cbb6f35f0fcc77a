/*
 * Loads every row of the prefiks table into a dictionary keyed by prefix text, each holding its
 * price-control flag. Add throws on a repeated key, so each prefix must appear only once.
 */
using System.Collections.Generic;
using System.Data;
using SelroTro.Zwrotnica;

namespace SelroTro.Ogolne
{
    // Slownik prefiksow (tabela prefiks)
    public static class Prefiksy
    {
        public static Dictionary<string, Prefiks> ZwrocPrefiksy()
        {
            Dictionary<string, Prefiks> prefiksy = new Dictionary<string, Prefiks>();
            foreach (DataRow dr in Baza.Tabela("SELECT prefiks, kontrola_ceny FROM prefiks").Rows)
                prefiksy.Add(dr["prefiks"].ToString(), new Prefiks { KontrolaCeny = dr["kontrola_ceny"].ToString() });
            return prefiksy;
        }
    }
}
