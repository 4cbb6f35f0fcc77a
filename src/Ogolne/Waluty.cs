/*
 * Reads every currency row into a number-to-name dictionary. A repeated currency number would make
 * Add throw.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SelroTro.Zwrotnica;

namespace SelroTro.Ogolne
{
    public static class Waluty
    {
        public static Dictionary<int, string> ZwrocNazwyWalut()
        {
            Dictionary<int, string> waluty = new Dictionary<int, string>();
            foreach (DataRow dr in Baza.Tabela("SELECT nr_waluty, nazwa FROM waluta").Rows)
                waluty.Add(Convert.ToInt32(dr["nr_waluty"]), dr["nazwa"].ToString());
            return waluty;
        }
    }
}
