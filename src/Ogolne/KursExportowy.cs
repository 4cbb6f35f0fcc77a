/*
 * Caches the export exchange rates of the newest current rate table in a static dictionary keyed
 * by currency number. OdswiezKursyExportowe always reloads the table id and the rates.
 * ZwrocKursyExportowe loads them only on first use and otherwise returns the cached dictionary.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SelroTro.Zwrotnica;

namespace SelroTro.Ogolne
{
    // Kursy eksportowe walut z aktualnej tabeli kursow (PLN za 1 jednostke waluty)
    public static class KursExportowy
    {
        private static Dictionary<int, decimal> _kursy;

        public static int TabelaId { get; private set; }

        public static Dictionary<int, decimal> OdswiezKursyExportowe()
        {
            _kursy = new Dictionary<int, decimal>();
            // If no current table exists, Wartosc returns null and Convert.ToInt32 gives 0, so the
            // rate query finds no rows and the dictionary stays empty.
            TabelaId = Convert.ToInt32(Baza.Wartosc("SELECT tabela_id FROM kurs_tabela WHERE aktualna ORDER BY data DESC LIMIT 1"));
            foreach (DataRow dr in Baza.Tabela("SELECT nr_waluty, kurs FROM kurs_eksportowy WHERE tabela_id = @p0", TabelaId).Rows)
                _kursy.Add(Convert.ToInt32(dr["nr_waluty"]), Convert.ToDecimal(dr["kurs"]));
            return _kursy;
        }

        public static Dictionary<int, decimal> ZwrocKursyExportowe()
        {
            return _kursy ?? OdswiezKursyExportowe();
        }
    }
}
