/*
 * Loads one row of the pozycja table by poz_id into a line-item object. It keeps that row so
 * ZwrocSlownikPoleWartosc can list all of its columns as text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;

namespace SelroTro.ObiektyDanych
{
    // Jedna pozycja dokumentu (tabela pozycja)
    public class CLPozycja
    {
        /// <summary>
        /// Set only by ZaladujPozycje; on an object made with new it is null, and
        /// ZwrocSlownikPoleWartosc then throws NullReferenceException.
        /// </summary>
        private DataRow _dane;

        public int PozId { get; set; }

        public decimal Ilosc { get; set; }

        public decimal Cena { get; set; }

        public decimal CenaZakupu { get; set; }

        public string Uwagi { get; set; }

        public string ZmienionaNazwa { get; set; }

        // null, gdy pozycji juz nie ma
        public static CLPozycja ZaladujPozycje(int pozId)
        {
            DataTable tabela = Baza.Tabela("SELECT * FROM pozycja WHERE poz_id = @p0", pozId);
            if (tabela.Rows.Count == 0)
                return null;
            DataRow dr = tabela.Rows[0];
            // poz_id is unboxed with a direct (int) cast, so the column must come back as a 32-bit
            // integer or the cast throws InvalidCastException.
            return new CLPozycja
            {
                _dane = dr,
                PozId = (int)dr["poz_id"],
                Ilosc = dr["ilosc"].ToDecimal(),
                Cena = dr["cena"].ToDecimal(),
                CenaZakupu = dr["cena_zakupu"].ToDecimal(),
                Uwagi = dr["uwagi"].ToString(),
                ZmienionaNazwa = dr["zmieniona_nazwa"].ToString()
            };
        }

        // Pola pozycji i ich wartosci (dziennik zmian)
        public Dictionary<string, string> ZwrocSlownikPoleWartosc()
        {
            Dictionary<string, string> slownik = new Dictionary<string, string>();
            foreach (DataColumn kolumna in _dane.Table.Columns)
                slownik[kolumna.ColumnName] = Convert.ToString(_dane[kolumna]);
            return slownik;
        }
    }
}
