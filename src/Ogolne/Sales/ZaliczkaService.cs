/*
 * Stores and reads advance payments recorded against document positions. Add inserts a new row on
 * every call, so one position can have several advances. GetForPosition returns only the newest
 * one as a WplaconaZaliczka, or null when the position has none.
 */
using System;
using System.Data;
using SelroTro.ObiektyDanych.Zaliczka;
using SelroTro.Zwrotnica;

namespace SelroTro.Ogolne.Sales
{
    // Zaliczki wplacone na pozycje (tabela zaliczka)
    public class ZaliczkaService
    {
        public void Add(WplaconaZaliczka zaliczka)
        {
            Baza.Polecenie("INSERT INTO zaliczka (poz_id, uzyt_id, art_id, kontr_id, wartosc) VALUES (@p0, @p1, @p2, @p3, @p4)",
                zaliczka.PozycjaId, zaliczka.UzytkownikId, zaliczka.ArtykulId, zaliczka.KontrahentId, zaliczka.Wartosc);
        }

        // Zaliczka pozycji (null gdy brak)
        public WplaconaZaliczka GetForPosition(int pozId)
        {
            // Sorting by id descending with LIMIT 1 picks the latest insert, and older advances
            // for the same position are ignored.
            DataTable dt = Baza.Tabela("SELECT poz_id, uzyt_id, art_id, kontr_id, wartosc FROM zaliczka WHERE poz_id = @p0 ORDER BY id DESC LIMIT 1", pozId);
            if (dt.Rows.Count == 0)
                return null;
            DataRow dr = dt.Rows[0];
            return new WplaconaZaliczka
            {
                PozycjaId = Convert.ToInt32(dr["poz_id"]),
                UzytkownikId = Convert.ToInt32(dr["uzyt_id"]),
                ArtykulId = Convert.ToInt32(dr["art_id"]),
                KontrahentId = Convert.ToInt32(dr["kontr_id"]),
                Wartosc = Convert.ToDecimal(dr["wartosc"])
            };
        }
    }
}
