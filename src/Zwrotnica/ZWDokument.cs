using System;
using System.Data;
using Npgsql;
using SelroTro.Dokumenty;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;

namespace SelroTro.Zwrotnica
{
    public class ZWDokument
    {
        public void AktualizujPrioryrtetIdWz(int dokId, int priorytetId)
        {
            throw new NotImplementedException();
        }

        // Zapisuje naglowek rezerwacji z koszyka; id 0 lub rezerwacja juz rozdzielona/przeniesiona na WZ - nic do zrobienia
        public bool EdytujRezerwacjeWKoszyku(int rezerwacjaId, string uwagi, char drukujUwagi, int rsp_uzyt_id, string typ, bool rspSpecjalna, char wydanieMagazynowe, string uwagiDlaMagazynu, bool odbiorOsobisty, string wydrukTechnologiczny, int priorytetId, string liniaDostawy, int dostawaId, int trasaId)
        {
            int znacznik = (rspSpecjalna ? (int)MagKoszykZnacznik.wSpecjalna : 0) | (odbiorOsobisty ? (int)MagKoszykZnacznik.odbiorOsobisty : 0);
            int maska = (int)MagKoszykZnacznik.wSpecjalna | (int)MagKoszykZnacznik.odbiorOsobisty;
            try
            {
                Baza.Polecenie("UPDATE dokument_mag SET uwagi = @p1, drukowanie_uwag = @p2, uzyt_id = @p3, rsp_typ = @p4, "
                    + "znacznik_mag = (znacznik_mag & ~@p5) | @p6, zbiorcze_wydanie = @p7, uwagi_dla_magazynu = @p8, "
                    + "wydruk_technologiczny = @p9, priorytet_id = @p10, linia_dostawy = @p11, dostawa_id = @p12, trasa_id = @p13 "
                    + "WHERE dokmag_id = @p0 AND typ = 'X'",
                    rezerwacjaId, uwagi, drukujUwagi.ToString(), rsp_uzyt_id, typ, maska, znacznik, wydanieMagazynowe.ToString(),
                    uwagiDlaMagazynu, wydrukTechnologiczny, priorytetId, liniaDostawy, dostawaId, trasaId);
                return true;
            }
            catch (NpgsqlException)
            {
                return false;
            }
        }

        public string[] OdczytajNrDokIExternalIdZDokumentu(int dokId)
        {
            throw new NotImplementedException();
        }

        public void UstawRezerwacjaReklamowa(int rezerwacjaId, bool reklamowy)
        {
            Baza.Polecenie("UPDATE dokument_mag SET reklamowa = @p1 WHERE dokmag_id = @p0 AND typ = 'X'", rezerwacjaId, reklamowy);
        }

        public string WydrukujUtworzWZ(int dokmagId, int uzytId, string nazwaKomputera, string rodzajWydrukuWz, int filiaId, bool drukuj, out int dokwzId)
        {
            throw new NotImplementedException();
        }

        // Naglowek dokumentu (tabela "tabDokMag") z blokada edycji dla biezacego uzytkownika;
        // userName = kto trzymal blokade wczesniej ("" gdy nikt)
        public DataSet ZaladujNaglowekDokumentuSpMag_Id(int dokId, string typ, out string userName)
        {
            DataSet ds = new DataSet();
            string kto = null;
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
                int kontrDok = kontrId != 0 ? kontrId : kontrKasaPG;
                if (Baza.Polecenie("UPDATE dokument_mag SET kontr_id = @p0, nr_waluty = COALESCE((SELECT nr_waluty FROM kontrahent WHERE kontr_id = @p0), @p1) " +
                    "WHERE dokmag_id = @p2 AND typ = @p3", kontrDok, CLOgolne.WalutaDomyslna, rezerwacjaId, typ) != 1)
                    return false;

                if (kontrId == 0)
                {
                    Baza.Polecenie("UPDATE pozycja SET docelowo = 'G' WHERE dokmag_id = @p0 AND docelowo = 'F'", rezerwacjaId);
                }
                else
                {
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
                object dokId = Baza.Wartosc("SELECT min(dokmag_id) FROM dokument_mag WHERE typ = 'O' AND kontr_id = @p0 AND filia_id = @p1 AND nr_magazynu = @p2",
                    kontrId, filiaId, nrMagazynu);
                if (dokId == null)
                    dokId = Baza.Wartosc("INSERT INTO dokument_mag (typ, filia_id, nr_magazynu, kontr_id, nr_waluty, uzyt_id) VALUES ('O', @p0, @p1, @p2, @p3, @p4) RETURNING dokmag_id",
                        filiaId, nrMagazynu, kontrId, nrWaluty, uzytId);
                return Baza.Polecenie("UPDATE pozycja SET dokmag_id = @p0, data_modyfikacji = now() WHERE poz_id = ANY(@p1)", dokId, pozIds) == pozIds.Length;
            });
        }

        public string ZmienStanWydrukuDok(int dokId, bool a, bool b, int uzytId, string nazwaKomputera, string drukarka, string rodzajWydrukuWz, int filiaId)
        {
            throw new NotImplementedException();
        }

        // Zwalnia blokade edycji dokumentu (dokument mogl juz zniknac po rozdzieleniu lub utworzeniu WZ)
        public void ZwolnijDokumentDoEdycji(int rezerwacjaId, string typ, bool x, int y)
        {
            Baza.Polecenie("UPDATE dokument_mag SET edycja_uzyt_id = NULL WHERE dokmag_id = @p0 AND typ = @p1", rezerwacjaId, typ);
        }
    }
}
