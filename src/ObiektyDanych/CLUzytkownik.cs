/*
 * Keeps the logged-in user in a static property and looks up that user's rights. Zaloguj finds the
 * user by login, fills the rights set from uzytkownik_prawo and publishes the object as
 * Uzytkownik. Only then does it switch the branch context to the user's filia_id, so Uzytkownik is
 * already set while PrzelaczFilie runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;

namespace SelroTro.ObiektyDanych
{
    public class CLUzytkownik
    {
        public bool Admin { get; private set; }

        public string NazwiskoImie { get; private set; }

        public int Uzyt_id { get; private set; }

        // Kody praw uzytkownika
        public HashSet<string> Prawa { get; } = new HashSet<string>();

        // Zalogowany uzytkownik
        public static CLUzytkownik Uzytkownik { get; private set; }

        // Zastepuje logowanie ERP: laduje uzytkownika o danym loginie i ustawia jego filie jako aktualna
        public static void Zaloguj(string login)
        {
            DataTable dt = Baza.Tabela("SELECT uzyt_id, nazwisko_imie, admin, filia_id FROM uzytkownik WHERE login = @p0", login);
            // An unknown login throws before Uzytkownik is assigned, so any user who was logged in
            // earlier stays in place.
            if (dt.Rows.Count == 0)
                throw new InvalidOperationException("Nie ma użytkownika " + login);
            DataRow dr = dt.Rows[0];
            CLUzytkownik uzytkownik = new CLUzytkownik
            {
                Uzyt_id = Convert.ToInt32(dr["uzyt_id"]),
                NazwiskoImie = dr["nazwisko_imie"].ToString(),
                Admin = Convert.ToBoolean(dr["admin"])
            };
            foreach (DataRow prawo in Baza.Tabela("SELECT kod FROM uzytkownik_prawo WHERE uzyt_id = @p0", uzytkownik.Uzyt_id).Rows)
                uzytkownik.Prawa.Add(prawo["kod"].ToString());
            Uzytkownik = uzytkownik;
            KontekstFiliiManager.Instance.PrzelaczFilie(Convert.ToInt32(dr["filia_id"]));
        }

        // 'F' pelne prawo, 'B'/'R' ograniczone, ' ' brak
        public char ZwrocUprawnienieDoFilii(int filiaId)
        {
            string prawo = Convert.ToString(Baza.Wartosc("SELECT prawo FROM uzytkownik_filia WHERE uzyt_id = @p0 AND filia_id = @p1", Uzyt_id, filiaId));
            // With no row or an empty value, Convert.ToString gives "" for null or DBNull, which
            // yields ' '. Otherwise only the first character counts, e.g. "F" gives 'F'.
            return prawo.Length > 0 ? prawo[0] : ' ';
        }
    }
}
