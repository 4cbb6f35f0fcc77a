/*
 * Wraps one header row of a warehouse document. The constructor copies numer and priorytet_id into
 * read-only properties and keeps the DataRow itself, so ZwrocSlownikPoleWartosc can later turn
 * every column of that same row, in table order, into a column-name to text map.
 */
using System.Collections.Generic;
using System.Data;
using SelroTro.Ogolne;

namespace SelroTro.ObiektyDanych
{
    // Dokument magazynowy (naglowek z tabeli "tabDokMag")
    public class CLDokumentMag
    {
        private readonly DataRow _dr;

        public CLDokumentMag(DataRow dr)
        {
            _dr = dr;
            Numer = dr["numer"].ToString();
            PriorytetId = dr["priorytet_id"].ToInt();
        }

        public string Numer { get; }

        public int PriorytetId { get; }

        // Pola naglowka z wartosciami (dla historii)
        public Dictionary<string, string> ZwrocSlownikPoleWartosc()
        {
            Dictionary<string, string> slownik = new Dictionary<string, string>();
            foreach (DataColumn kolumna in _dr.Table.Columns)
            {
                slownik.Add(kolumna.ColumnName, _dr[kolumna].ToString());
            }
            return slownik;
        }
    }
}
