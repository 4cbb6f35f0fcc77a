/*
 * Static PostgreSQL access layer built on Npgsql. Every helper runs its command through Wykonaj,
 * which wraps it in Transakcja. The connection and transaction sit in thread-static fields, so
 * calls made inside a Transakcja on the same thread join it, while a standalone call opens its own
 * connection and commits at once. Arguments bind by position as @p0, @p1 and so on.
 */
using System;
using System.Configuration;
using System.Data;
using Npgsql;

namespace SelroTro.Zwrotnica
{
    // Wspolne polaczenie z baza danych (klucz "Baza" w App.config); parametry zapytan to @p0, @p1, ...
    public static class Baza
    {
        [ThreadStatic] private static NpgsqlConnection _polaczenie;
        [ThreadStatic] private static NpgsqlTransaction _transakcja;

        private static string ConnectionString => ConfigurationManager.AppSettings["Baza"];

        // Wykonuje prace w jednej transakcji; zapytania Baza.* wewnatrz korzystaja z niej
        public static T Transakcja<T>(Func<T> praca)
        {
            // Already inside a transaction on this thread: the work runs directly, and only the
            // outermost call commits.
            if (_transakcja != null)
                return praca();
            using (_polaczenie = new NpgsqlConnection(ConnectionString))
            {
                _polaczenie.Open();
                using (_transakcja = _polaczenie.BeginTransaction())
                {
                    try
                    {
                        T wynik = praca();
                        // Commit happens only when the work returns normally. If it throws,
                        // disposing the uncommitted transaction rolls it back.
                        _transakcja.Commit();
                        return wynik;
                    }
                    finally
                    {
                        // Clearing the fields in finally lets the next call on this thread open a
                        // fresh connection, even after an exception.
                        _transakcja = null;
                        _polaczenie = null;
                    }
                }
            }
        }

        // Kolejny numer dokumentu danego rodzaju z tabeli numeracja: "RODZAJ/n/rok"
        public static string KolejnyNumer(string rodzaj)
        {
            // The upsert raises the counter and returns the new value in one statement, and a
            // type's first use starts at 1. Example: "WZ" with a counter of 41 gives "WZ/42/"
            // followed by the current year.
            return rodzaj + "/" + Wartosc("INSERT INTO numeracja (typ, ostatni) VALUES (@p0, 1) ON CONFLICT (typ) DO UPDATE SET ostatni = numeracja.ostatni + 1 RETURNING ostatni", rodzaj)
                + "/" + DateTime.Now.Year;
        }

        public static DataTable Tabela(string sql, params object[] parametry)
        {
            return Wykonaj(polecenie =>
            {
                DataTable tabela = new DataTable();
                new NpgsqlDataAdapter(polecenie).Fill(tabela);
                return tabela;
            }, sql, parametry);
        }

        public static object Wartosc(string sql, params object[] parametry)
        {
            object wynik = Wykonaj(polecenie => polecenie.ExecuteScalar(), sql, parametry);
            // Both DBNull and "no row" come back as null, so callers test a single value.
            return wynik == DBNull.Value ? null : wynik;
        }

        public static int Polecenie(string sql, params object[] parametry)
        {
            return Wykonaj(polecenie => polecenie.ExecuteNonQuery(), sql, parametry);
        }

        private static T Wykonaj<T>(Func<NpgsqlCommand, T> praca, string sql, object[] parametry)
        {
            return Transakcja(() =>
            {
                using (NpgsqlCommand polecenie = new NpgsqlCommand(sql, _polaczenie, _transakcja))
                {
                    for (int i = 0; i < parametry.Length; i++)
                        polecenie.Parameters.AddWithValue("p" + i, parametry[i] ?? DBNull.Value);
                    return praca(polecenie);
                }
            });
        }
    }
}
