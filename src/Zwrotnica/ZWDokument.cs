/*
 * Works on warehouse documents in dokument_mag and their positions through Baza. It updates
 * reservation headers (typ 'X'), changes customers, takes and releases edit locks, loads headers
 * and positions, and turns a reservation into a WZ (typ 'W'). Multi-step changes are wrapped in
 * Baza.Transakcja. WydrukujUtworzWZ passes a new WZ to ZmienStanWydrukuDok, whose text comes from
 * TrescWz built on NaglowekDokumentuMag and PozycjeDokumentuMag. ZaladujNaglowekDokumentuSpMag_Id
 * takes the edit lock and ZwolnijDokumentDoEdycji clears it.
 */
using System;
using System.Data;
using System.Text;
using Npgsql;
using SelroTro.Dokumenty;
using SelroTro.Drukarki;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;

namespace SelroTro.Zwrotnica
{
    public class ZWDokument
    {
        public void AktualizujPriorytetIdWz(int dokId, int priorytetId)
        {
            // Unlike the reservation updates, this one has no type filter, so any document id is
            // updated.
            Baza.Polecenie("UPDATE dokument_mag SET priorytet_id = @p0 WHERE dokmag_id = @p1", priorytetId, dokId);
        }

        // Zapisuje naglowek rezerwacji z koszyka; id 0 lub rezerwacja juz rozdzielona/przeniesiona na WZ - nic do zrobienia
        public bool EdytujRezerwacjeWKoszyku(int rezerwacjaId, string uwagi, char drukujUwagi, int rsp_uzyt_id, string typ, bool rspSpecjalna, char wydanieMagazynowe, string uwagiDlaMagazynu, bool odbiorOsobisty, string wydrukTechnologiczny, int priorytetId, string liniaDostawy, int dostawaId, int trasaId)
        {
            // Only the two flag bits in maska are replaced, and every other bit of znacznik_mag
            // keeps its value. Example: stored bits wSpecjalna and an unrelated bit, with
            // rspSpecjalna false and odbiorOsobisty true, become the unrelated bit plus
            // odbiorOsobisty.
            int znacznik = (rspSpecjalna ? (int)MagKoszykZnacznik.wSpecjalna : 0) | (odbiorOsobisty ? (int)MagKoszykZnacznik.odbiorOsobisty : 0);
            int maska = (int)MagKoszykZnacznik.wSpecjalna | (int)MagKoszykZnacznik.odbiorOsobisty;
            try
            {
                // The char flags are sent as one-letter strings, and only rows of type 'X' are
                // updated.
                Baza.Polecenie("UPDATE dokument_mag SET uwagi = @p1, drukowanie_uwag = @p2, uzyt_id = @p3, rsp_typ = @p4, "
                    + "znacznik_mag = (znacznik_mag & ~@p5) | @p6, zbiorcze_wydanie = @p7, uwagi_dla_magazynu = @p8, "
                    + "wydruk_technologiczny = @p9, priorytet_id = @p10, linia_dostawy = @p11, dostawa_id = @p12, trasa_id = @p13 "
                    + "WHERE dokmag_id = @p0 AND typ = 'X'",
                    rezerwacjaId, uwagi, drukujUwagi.ToString(), rsp_uzyt_id, typ, maska, znacznik, wydanieMagazynowe.ToString(),
                    uwagiDlaMagazynu, wydrukTechnologiczny, priorytetId, liniaDostawy, dostawaId, trasaId);
                // True even when no row matched, since the affected row count is not read; only an
                // NpgsqlException gives false.
                return true;
            }
            catch (NpgsqlException)
            {
                return false;
            }
        }

        // [0] numer, [1] id zamowienia BaseLinker lub "", [2] data utworzenia (tekst dla DateTime.Parse)
        public string[] OdczytajNrDokIExternalIdZDokumentu(int dokId)
        {
            // The document must exist, because Rows[0] is read directly. A NULL external_id
            // becomes "" through ToString, and the date is formatted with the current culture.
            DataRow dr = Baza.Tabela("SELECT numer, external_id, data_utworzenia FROM dokument_mag WHERE dokmag_id = @p0", dokId).Rows[0];
            return new[] { dr["numer"].ToString(), dr["external_id"].ToString(), Convert.ToDateTime(dr["data_utworzenia"]).ToString() };
        }

        public void UstawRezerwacjaReklamowa(int rezerwacjaId, bool reklamowy)
        {
            Baza.Polecenie("UPDATE dokument_mag SET reklamowa = @p1 WHERE dokmag_id = @p0 AND typ = 'X'", rezerwacjaId, reklamowy);
        }

        // Tworzy z rezerwacji (RZ) dokument WZ z wlasnym numerem: pozycje przechodza na WZ, ilosci ze stanu rezerwacji na stan WZ.
        // Zwraca numer WZ ("" = blad: brak rezerwacji lub pozycji); naglowek RZ zostaje jako zrodlo WZ.
        public string WydrukujUtworzWZ(int dokmagId, int uzytId, string nazwaKomputera, string rodzajWydrukuWz, int filiaId, bool drukuj, out int dokwzId)
        {
            string numer = "";
            // Every database step runs in one Baza.Transakcja, and a result of 0 means no
            // reservation or no positions. numer is set inside the lambda and stays "" in that
            // case.
            dokwzId = Baza.Transakcja(() =>
            {
                // The check runs before KolejnyNumer, so a document that is empty or not a
                // reservation does not use up a WZ number.
                if (Convert.ToInt64(Baza.Wartosc("SELECT count(*) FROM pozycja p JOIN dokument_mag d ON d.dokmag_id = p.dokmag_id WHERE d.dokmag_id = @p0 AND d.typ = 'X'", dokmagId)) == 0)
                    return 0;
                numer = Baza.KolejnyNumer("WZ");
                // The WZ header is copied from the reservation row with type 'W', the new number,
                // branch, user and print kind. dokmag_id_zrodla links back to the reservation, and
                // RETURNING gives the new id.
                int wzId = (int)Baza.Wartosc("INSERT INTO dokument_mag (typ, numer, filia_id, nr_magazynu, kontr_id, nr_waluty, kurs, tabela_kursu_id, uzyt_id, skonto, uwagi, " +
                    "drukowanie_uwag, zbiorcze_wydanie, znacznik_mag, priorytet_id, linia_dostawy, dostawa_id, trasa_id, reklamowa, external_id, dokmag_id_zrodla, rodzaj_wydruku_wz) " +
                    "SELECT 'W', @p1, @p2, nr_magazynu, kontr_id, nr_waluty, kurs, tabela_kursu_id, @p3, skonto, uwagi, drukowanie_uwag, zbiorcze_wydanie, znacznik_mag, priorytet_id, " +
                    "linia_dostawy, dostawa_id, trasa_id, reklamowa, external_id, dokmag_id, @p4 FROM dokument_mag WHERE dokmag_id = @p0 RETURNING dokmag_id",
                    dokmagId, numer, filiaId, uzytId, rodzajWydrukuWz);
                // For each article, the summed quantity of the reservation's positions moves from
                // stan_rezerwacji to stan_wz in the reservation's warehouse. Example: two
                // positions of one article with 3 and 2 move 5 units. This must run before the
                // positions are re-pointed, because it selects them by the reservation id.
                Baza.Polecenie("UPDATE stan_magazynowy s SET stan_rezerwacji = s.stan_rezerwacji - p.ilosc, stan_wz = s.stan_wz + p.ilosc " +
                    "FROM (SELECT art_id, sum(ilosc) AS ilosc FROM pozycja WHERE dokmag_id = @p0 GROUP BY art_id) p " +
                    "WHERE s.art_id = p.art_id AND s.nr_magazynu = (SELECT nr_magazynu FROM dokument_mag WHERE dokmag_id = @p0)", dokmagId);
                // Positions move to the WZ, so the reservation header is left with none.
                Baza.Polecenie("UPDATE pozycja SET dokmag_id = @p0 WHERE dokmag_id = @p1", wzId, dokmagId);
                return wzId;
            });
            if (dokwzId == 0)
                return "";
            // Printing happens after the transaction. The printer code is "" when
            // CLOgolne.DrukarkaIglowa is set and "Z" otherwise.
            if (drukuj)
                ZmienStanWydrukuDok(dokwzId, true, true, uzytId, nazwaKomputera, CLOgolne.DrukarkaIglowa ? "" : "Z", rodzajWydrukuWz, filiaId);
            return numer;
        }

        // Naglowek dokumentu (tabela "tabDokMag") z blokada edycji dla biezacego uzytkownika;
        // userName = kto trzymal blokade wczesniej ("" gdy nikt)
        public DataSet ZaladujNaglowekDokumentuSpMag_Id(int dokId, string typ, out string userName)
        {
            DataSet ds = new DataSet();
            string kto = null;
            // Reads who held the edit lock, sets the lock to the current user and loads the
            // header, all in one transaction. The lock is taken even when another user held it,
            // and only the previous holder's name is reported back.
            Baza.Transakcja(() =>
            {
                kto = (string)Baza.Wartosc("SELECT u.nazwisko_imie FROM dokument_mag d JOIN uzytkownik u ON u.uzyt_id = d.edycja_uzyt_id "
                    + "WHERE d.dokmag_id = @p0", dokId);
                Baza.Polecenie("UPDATE dokument_mag SET edycja_uzyt_id = @p1 WHERE dokmag_id = @p0 AND typ = @p2",
                    dokId, CLUzytkownik.Uzytkownik.Uzyt_id, typ);
                DataTable dt = Baza.Tabela("SELECT * FROM dokument_mag WHERE dokmag_id = @p0 AND typ = @p1", dokId, typ);
                dt.TableName = "tabDokMag";
                ds.Tables.Add(dt);
                return true;
            });
            userName = kto ?? "";
            return ds;
        }

        // Pozycje dokumentu razem z pozycjami oczekujacymi powiazanymi z nim (bez skladnikow zestawow)
        public DataTable ZaladujPozycjeDokumentu(int dokId, string typ, string x)
        {
            // Takes positions owned by the document and positions linked to it through
            // id_powiazanej, and leaves out set components (poz_id_zestawu set). A missing stock
            // row gives 0 in the three stock columns, and a missing user gives "".
            return Baza.Tabela("SELECT p.poz_id, p.art_id, p.docelowo, p.zmieniona_nazwa, p.nr_stawki_vat, p.data_modyfikacji, "
                + "COALESCE(u.nazwisko_imie, '') AS nazwisko_imie, p.uzyt_id, p.poz_id_pz, "
                + "COALESCE(s.stan_calkowity, 0) AS stan_calkowity, COALESCE(s.stan_rezerwacji, 0) AS stan_rezerwacji, "
                + "COALESCE(s.stan_wz, 0) AS stan_wz, p.id_powiazanej, p.cena, p.rabat_procentowy, p.ilosc, p.sztywna_cena, "
                + "p.uwagi, p.znacznik, p.reg_id, p.nr_przekierowanego, p.marza_wz "
                + "FROM dokument_mag d JOIN pozycja p ON p.dokmag_id = d.dokmag_id OR p.id_powiazanej = d.dokmag_id "
                + "LEFT JOIN uzytkownik u ON u.uzyt_id = p.uzyt_id "
                + "LEFT JOIN stan_magazynowy s ON s.art_id = p.art_id AND s.nr_magazynu = d.nr_magazynu "
                + "WHERE d.dokmag_id = @p0 AND d.typ = @p1 AND p.poz_id_zestawu IS NULL ORDER BY p.poz_id", dokId, typ);
        }

        // Zmienia kontrahenta rezerwacji (0 = detal, zapisywany jako kontrahent kasy PG) i jej walute;
        // docelowo pozycji jak w koszyku: na dokument kontrahenta (poza N i kontrahentem 'A'), dla detalu F -> G
        public bool ZmienKontrahentaDokumentu(int rezerwacjaId, string typ, bool x, int kontrId, int uzytId, int kontrKasaPG)
        {
            return Baza.Transakcja(() =>
            {
                // Retail (kontrId 0) stores kontrKasaPG on the header. The currency comes from
                // that customer row, or CLOgolne.WalutaDomyslna when no such customer exists.
                int kontrDok = kontrId != 0 ? kontrId : kontrKasaPG;
                // Anything other than exactly one updated row returns false before any position is
                // touched.
                if (Baza.Polecenie("UPDATE dokument_mag SET kontr_id = @p0, nr_waluty = COALESCE((SELECT nr_waluty FROM kontrahent WHERE kontr_id = @p0), @p1) " +
                    "WHERE dokmag_id = @p2 AND typ = @p3", kontrDok, CLOgolne.WalutaDomyslna, rezerwacjaId, typ) != 1)
                    return false;

                if (kontrId == 0)
                {
                    // For retail, positions marked F become G, and every other mark stays.
                    Baza.Polecenie("UPDATE pozycja SET docelowo = 'G' WHERE dokmag_id = @p0 AND docelowo = 'F'", rezerwacjaId);
                }
                else
                {
                    // For a real customer, positions take its dokument_sprzedazy unless that value
                    // is 'A'. Positions marked N, or already marked with that value, stay.
                    // Example: 'F' turns G positions into F and leaves N.
                    string dokument = Convert.ToString(Baza.Wartosc("SELECT dokument_sprzedazy FROM kontrahent WHERE kontr_id = @p0", kontrId));
                    if (dokument != "A")
                        Baza.Polecenie("UPDATE pozycja SET docelowo = @p0 WHERE dokmag_id = @p1 AND docelowo NOT IN ('N', @p0)", dokument, rezerwacjaId);
                }
                return true;
            });
        }

        // Przenosi pozycje oczekujace koszyka do dokumentu oczekujacych (typ 'O') nowego kontrahenta; zaklada go, gdy go nie ma
        public bool ZmienKontrahentaNaRZOczek(int[] pozIds, int kontrId, int nrWaluty, int filiaId, int nrMagazynu, int uzytId, bool x)
        {
            return Baza.Transakcja(() =>
            {
                // The waiting document is found or created through ZWSprzedaz.DokumentOczekujacy
                // inside the same transaction.
                int dokId = ZWSprzedaz.DokumentOczekujacy(kontrId, filiaId, nrMagazynu, nrWaluty, uzytId);
                // Success needs every id to be updated. A missing id gives false, and so do
                // duplicate ids, because each row counts once.
                return Baza.Polecenie("UPDATE pozycja SET dokmag_id = @p0, data_modyfikacji = now() WHERE poz_id = ANY(@p1)", dokId, pozIds) == pozIds.Length;
            });
        }

        // Drukuje WZ (drukarka "" = iglowa, "Z" = zwykla) i zapisuje liczbe wydrukow; "B" = brak dokumentu
        public string ZmienStanWydrukuDok(int dokId, bool a, bool b, int uzytId, string nazwaKomputera, string drukarka, string rodzajWydrukuWz, int filiaId)
        {
            // The print counter is raised only for a WZ (typ 'W') and before printing. For any
            // other id, RETURNING yields null and the method returns "B" without printing.
            string numer = Baza.Wartosc("UPDATE dokument_mag SET liczba_wydrukow = liczba_wydrukow + 1 WHERE dokmag_id = @p0 AND typ = 'W' RETURNING numer", dokId) as string;
            if (numer == null)
                return "B";
            // The print job name is the WZ number, with "_iglowa" appended for any printer code
            // other than "Z".
            Drukarka.Drukuj(numer + (drukarka == "Z" ? "" : "_iglowa"), TrescWz(dokId, rodzajWydrukuWz));
            return numer;
        }

        // Wydruk WZ; rodzaj "P" = bez cen
        private static string TrescWz(int wzId, string rodzajWydrukuWz)
        {
            // The header gives the number, date, warehouse and receiver. A route line is added
            // only for a non-empty linia_dostawy, and remarks only when drukowanie_uwag is "T".
            DataRow n = NaglowekDokumentuMag(wzId);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("WYDANIE ZEWNETRZNE " + n["numer"]);
            sb.AppendLine("Data: " + Convert.ToDateTime(n["data_utworzenia"]).ToString("yyyy-MM-dd HH:mm") + "   Magazyn: " + n["magazyn"]);
            sb.AppendLine("Odbiorca: " + n["skrot"] + " " + n["fiks"]);
            if (n["linia_dostawy"].ToString() != "")
                sb.AppendLine("Trasa: " + n["linia_dostawy"]);
            if (n["drukowanie_uwag"].ToString() == "T")
                sb.AppendLine("Uwagi: " + n["uwagi"]);
            sb.AppendLine();
            int lp = 0;
            foreach (DataRow p in PozycjeDokumentuMag(wzId).Rows)
            {
                // Lines are numbered from 1, right-aligned in three characters. Price, discount,
                // value and currency are added unless the print kind is "P".
                sb.Append($"{++lp,3}. {p["prefiks"]} {p["indeks"]} {p["nazwa"]}  {p["lokalizacja"]}  {Convert.ToDecimal(p["ilosc"]):0.##} szt.");
                if (rodzajWydrukuWz != "P")
                    sb.Append($"  x {Convert.ToDecimal(p["cena"]):0.00} (rabat {Convert.ToDecimal(p["rabat_procentowy"]):0.##}%) = {Convert.ToDecimal(p["wartosc"]):0.00} {n["waluta"]}");
                sb.AppendLine();
            }
            return sb.ToString();
        }

        internal static DataRow NaglowekDokumentuMag(int dokmagId)
        {
            // The document must exist, because Rows[0] is read directly. The customer is a left
            // join, so a missing customer gives empty names. Warehouse and currency are inner
            // joins, so a document without them yields no row.
            return Baza.Tabela("SELECT d.*, COALESCE(k.skrot, '') AS skrot, COALESCE(k.fiks, '') AS fiks, m.nazwa AS magazyn, w.nazwa AS waluta FROM dokument_mag d " +
                "LEFT JOIN kontrahent k ON k.kontr_id = d.kontr_id JOIN magazyn m ON m.nr_magazynu = d.nr_magazynu JOIN waluta w ON w.nr_waluty = d.nr_waluty " +
                "WHERE d.dokmag_id = @p0", dokmagId).Rows[0];
        }

        // Pozycje dokumentu z wartoscia netto (cena jest juz po rabacie, waluta dokumentu)
        internal static DataTable PozycjeDokumentuMag(int dokmagId)
        {
            // The name is the changed name unless it is empty or NULL. wartosc is quantity times
            // price rounded to 2 places, with no discount applied, so 3 x 4.10 gives 12.30.
            return Baza.Tabela("SELECT a.prefiks, a.indeks, COALESCE(NULLIF(p.zmieniona_nazwa, ''), a.nazwa) AS nazwa, p.ilosc, p.cena, p.rabat_procentowy, " +
                "round(p.ilosc * p.cena, 2) AS wartosc, COALESCE(s.lokalizacja, '') AS lokalizacja FROM pozycja p " +
                "JOIN artykul a ON a.art_id = p.art_id JOIN dokument_mag d ON d.dokmag_id = p.dokmag_id " +
                "LEFT JOIN stan_magazynowy s ON s.art_id = p.art_id AND s.nr_magazynu = d.nr_magazynu WHERE p.dokmag_id = @p0 ORDER BY p.poz_id", dokmagId);
        }

        // Zwalnia blokade edycji dokumentu (dokument mogl juz zniknac po rozdzieleniu lub utworzeniu WZ)
        public void ZwolnijDokumentDoEdycji(int rezerwacjaId, string typ, bool x, int y)
        {
            // Only the lock column is cleared. If the row no longer exists, nothing is updated and
            // the affected count is not checked.
            Baza.Polecenie("UPDATE dokument_mag SET edycja_uzyt_id = NULL WHERE dokmag_id = @p0 AND typ = @p1", rezerwacjaId, typ);
        }
    }
}
