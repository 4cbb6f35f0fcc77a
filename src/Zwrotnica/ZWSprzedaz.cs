using System;
using System.Collections.Generic;
using System.Data;
using Npgsql;

namespace SelroTro.Zwrotnica
{
    public class ZWSprzedaz
    {
        public string[] AktualizujRezerwacjeArtykuluNaMagazynie(int artId, int pozId, int nrMagazynu, decimal iloscPoprzednia, decimal ilosc, int kontrId, decimal cena, decimal cenaPLN, string prefiks, int uzytId, int rezId, int nrWaluty, decimal rabat, char sztywnaCena, char docelowo, string zmienionaNazwa, string uwagi, bool zamowienieOczekujace, bool sprzedazUtracona, int filiaId, bool odblokowanyGotowka, bool x, bool lada)
        {
            throw new NotImplementedException();
        }

        public string[] AktualizujRezerwacjeZestawuNaMagazynie(int artId, int pozId, int nrMagazynu, decimal iloscPoprzednia, decimal ilosc, int kontrId, decimal cena, string prefiks, int uzytId, int rezId, decimal rabat, char sztywnaCena, char docelowo, string zmienionaNazwa, string uwagi, int filiaId, bool odblokowanyGotowka, bool lada)
        {
            throw new NotImplementedException();
        }

        public string[] ImportujArtykulDoKoszyka(string prefiks, string indeks, decimal ilosc, string nazwa, decimal cena, decimal rabat, string dokument, int uzytId, int kontrId, int nrKontrahentaWArtykule, decimal kurs, int nrWaluty, int nrMagazynu, int idTabeliKursu, bool zamOcz, bool sprzedazUtracona, bool odblGot, ref int rezId, bool uwzglIlosciSprzedaznej, string x)
        {
            throw new NotImplementedException();
        }

        public bool OznaczRegIdNaPozycji(int pozId, int pozIdRegeneracji)
        {
            throw new NotImplementedException();
        }

        public bool PodepnijPozycjeDokMagDoSp(int[] dokMagIds, int dokSpId, string rodzaj, int sposobPodsumowania, bool x, int uzytId)
        {
            // tylko przygotowany dokument tego rodzaju; podpinane tylko pozycje o docelowo = rodzaj (N i 5 zostaja na WZ)
            return Baza.Transakcja(() =>
            {
                if (Baza.Polecenie("UPDATE dokument_sp SET sposob_podsumowania = @p0 WHERE doksp_id = @p1 AND typ = @p2 AND status = 'P'", sposobPodsumowania, dokSpId, rodzaj) == 0)
                    return false;
                Baza.Polecenie("UPDATE pozycja SET doksp_id = @p0, data_modyfikacji = now() WHERE dokmag_id = ANY(@p1) AND docelowo = @p2 AND doksp_id IS NULL",
                    dokSpId, dokMagIds, rodzaj);
                return true;
            });
        }

        public void PrzypiszPozycjaPromocja(int pozId, bool promocja, int uzytId)
        {
            throw new NotImplementedException();
        }

        // Uwagi koszyka (i znak "specjalna") dla pozycji oczekujacych
        public bool PrzypiszUwagiDoOczekujacych(int[] pozIds, string uwagi, bool specjalna)
        {
            try
            {
                Baza.Polecenie("UPDATE pozycja SET uwagi = @p1, specjalna = @p2 WHERE poz_id = ANY(@p0) AND id_powiazanej IS NOT NULL",
                    pozIds, uwagi, specjalna);
                return true;
            }
            catch (NpgsqlException)
            {
                return false;
            }
        }

        public string[] RezerwacjaArtykuluNaMagazynie(int artId, int nrMagazynu, decimal ilosc, bool sprzedazUtracona, bool zamowienieOczekujace, int kontrId, decimal cena, decimal cenaPLN, int rezId, int nrWaluty, decimal rabat, char sztywnaCena, int uzytId, char docelowo, string zmienionaNazwa, string uwagi, int filiaId, bool odblokowanyGotowka, bool x, decimal cenaBezWyprzedazy, bool lada, decimal cenaZakupu)
        {
            throw new NotImplementedException();
        }

        public string[] RezerwacjaZestawuNaMagazynie(int artId, int nrMagazynu, decimal ilosc, int kontrId, decimal cena, int rezId, decimal rabat, char sztywnaCena, int uzytId, char docelowo, string zmienionaNazwa, string uwagi, int filiaId, bool odblokowanyGotowka)
        {
            throw new NotImplementedException();
        }

        // Rozdziela rezerwacje na osobne RZ wg docelowo (F, G, N, ...): pierwsza grupa zostaje na rezerwacji,
        // kazda nastepna dostaje nowa RZ z tym samym naglowkiem; wynik "dokmag_id|docelowo", null = blad
        public string[] RozdzielRezerwacje(int rezerwacjaId, int uzytId, int priorytetId)
        {
            try
            {
                return Baza.Transakcja(() =>
                {
                    List<string> wynik = new List<string>();
                    DataTable grupy = Baza.Tabela("SELECT DISTINCT docelowo FROM pozycja WHERE dokmag_id = @p0 AND poz_id_zestawu IS NULL "
                        + "ORDER BY docelowo", rezerwacjaId);
                    foreach (DataRow dr in grupy.Rows)
                    {
                        string kod = dr["docelowo"].ToString();
                        int dokId = rezerwacjaId;
                        if (wynik.Count > 0)
                        {
                            int nr = (int)Baza.Wartosc("UPDATE numeracja SET ostatni = ostatni + 1 WHERE typ = 'RZ' RETURNING ostatni");
                            dokId = (int)Baza.Wartosc("INSERT INTO dokument_mag (typ, numer, filia_id, nr_magazynu, kontr_id, nr_waluty, kurs, "
                                + "tabela_kursu_id, skonto, uwagi, drukowanie_uwag, zbiorcze_wydanie, znacznik_mag, rsp_typ, uwagi_dla_magazynu, "
                                + "wydruk_technologiczny, linia_dostawy, dostawa_id, trasa_id, reklamowa, external_id, dokmag_id_zrodla, uzyt_id) "
                                + "SELECT typ, @p1, filia_id, nr_magazynu, kontr_id, nr_waluty, kurs, tabela_kursu_id, skonto, uwagi, "
                                + "drukowanie_uwag, zbiorcze_wydanie, znacznik_mag, rsp_typ, uwagi_dla_magazynu, wydruk_technologiczny, "
                                + "linia_dostawy, dostawa_id, trasa_id, reklamowa, external_id, dokmag_id, @p2 "
                                + "FROM dokument_mag WHERE dokmag_id = @p0 RETURNING dokmag_id",
                                rezerwacjaId, "RZ/" + nr + "/" + DateTime.Now.Year, uzytId);
                            Baza.Polecenie("UPDATE pozycja SET dokmag_id = @p1 WHERE dokmag_id = @p0 AND docelowo = @p2 AND poz_id_zestawu IS NULL",
                                rezerwacjaId, dokId, kod);
                            Baza.Polecenie("UPDATE pozycja SET dokmag_id = @p1 WHERE dokmag_id = @p0 "
                                + "AND poz_id_zestawu IN (SELECT poz_id FROM pozycja WHERE dokmag_id = @p1)", rezerwacjaId, dokId);
                        }
                        Baza.Polecenie("UPDATE dokument_mag SET priorytet_id = @p1 WHERE dokmag_id = @p0", dokId, priorytetId);
                        wynik.Add(dokId + "|" + kod);
                    }
                    return wynik.ToArray();
                });
            }
            catch (NpgsqlException)
            {
                return null;
            }
        }

        public bool SkasujRezerwacje(int rezerwacjaId, int uzytId, int filiaId, bool x)
        {
            if (rezerwacjaId == 0)
                return true;
            throw new NotImplementedException();
        }

        public bool SprawdzOczekujace(int kontrId, int artId)
        {
            throw new NotImplementedException();
        }

        public bool UsunPozycjeZestawZRezerwacji(int artId, int pozId, int nrMagazynu, decimal ilosc, int uzytId, int rezerwacjaId, int filiaId)
        {
            throw new NotImplementedException();
        }

        public bool UsunPozycjeZRezerwacji(int artId, int pozId, int nrMagazynu, decimal ilosc, int uzytId, int rezerwacjaId, int pozIdReg, int filiaId)
        {
            throw new NotImplementedException();
        }

        // Nazwa trasy (linia dostawy) rezerwacji; null gdy brak
        public string ZwrocTraseRezerwacji(int rezerwacjaId)
        {
            return (string)Baza.Wartosc("SELECT linia_dostawy FROM dokument_mag WHERE dokmag_id = @p0", rezerwacjaId);
        }
    }
}
