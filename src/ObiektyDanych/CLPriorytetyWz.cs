/*
 * Builds a new id-to-name dictionary from every row of priorytet_wz on each call, in id order; a
 * repeated priorytet_id would make Add throw.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SelroTro.Zwrotnica;

namespace SelroTro.ObiektyDanych
{
    public class CLPriorytetyWz
    {
        public static Dictionary<int, string> ZwrocSlownikPriorytetyWz()
        {
            Dictionary<int, string> priorytety = new Dictionary<int, string>();
            foreach (DataRow dr in Baza.Tabela("SELECT priorytet_id, nazwa FROM priorytet_wz ORDER BY priorytet_id").Rows)
                priorytety.Add(Convert.ToInt32(dr["priorytet_id"]), dr["nazwa"].ToString());
            return priorytety;
        }
    }
}
