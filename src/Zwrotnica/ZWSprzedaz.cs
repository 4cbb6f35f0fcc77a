using System;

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
            throw new NotImplementedException();
        }

        public void PrzypiszPozycjaPromocja(int pozId, bool promocja, int uzytId)
        {
            throw new NotImplementedException();
        }

        public bool PrzypiszUwagiDoOczekujacych(int[] pozIds, string uwagi, bool specjalna)
        {
            throw new NotImplementedException();
        }

        public string[] RezerwacjaArtykuluNaMagazynie(int artId, int nrMagazynu, decimal ilosc, bool sprzedazUtracona, bool zamowienieOczekujace, int kontrId, decimal cena, decimal cenaPLN, int rezId, int nrWaluty, decimal rabat, char sztywnaCena, int uzytId, char docelowo, string zmienionaNazwa, string uwagi, int filiaId, bool odblokowanyGotowka, bool x, decimal cenaBezWyprzedazy, bool lada, decimal cenaZakupu)
        {
            throw new NotImplementedException();
        }

        public string[] RezerwacjaZestawuNaMagazynie(int artId, int nrMagazynu, decimal ilosc, int kontrId, decimal cena, int rezId, decimal rabat, char sztywnaCena, int uzytId, char docelowo, string zmienionaNazwa, string uwagi, int filiaId, bool odblokowanyGotowka)
        {
            throw new NotImplementedException();
        }

        public string[] RozdzielRezerwacje(int rezerwacjaId, int uzytId, int priorytetId)
        {
            throw new NotImplementedException();
        }

        // Usuwa rezerwacje (pozycje i naglowek) i zwalnia jej stany; odmawia, gdy z rezerwacji powstaly juz dokumenty.
        // x = true: uzytkownik anulowal koszyk, usuwane sa tez powiazane pozycje oczekujace (inaczej zostaja, bez powiazania)
        public bool SkasujRezerwacje(int rezerwacjaId, int uzytId, int filiaId, bool x)
        {
            if (rezerwacjaId == 0)
                return true;
            return Baza.Transakcja(() =>
            {
                if (Baza.Wartosc("SELECT EXISTS (SELECT 1 FROM dokument_mag WHERE dokmag_id_zrodla = @p0) OR " +
                    "EXISTS (SELECT 1 FROM pozycja WHERE dokmag_id = @p0 AND doksp_id IS NOT NULL)", rezerwacjaId).Equals(true))
                    return false;
                ZwolnijStan("p.dokmag_id = @p0", rezerwacjaId);
                Baza.Polecenie(x ? "DELETE FROM pozycja WHERE id_powiazanej = @p0" : "UPDATE pozycja SET id_powiazanej = NULL WHERE id_powiazanej = @p0", rezerwacjaId);
                Baza.Polecenie("DELETE FROM pozycja WHERE dokmag_id = @p0", rezerwacjaId);
                Baza.Polecenie("DELETE FROM dokument_mag WHERE dokmag_id = @p0 AND typ = 'X'", rezerwacjaId);
                return true;
            });
        }

        public bool SprawdzOczekujace(int kontrId, int artId)
        {
            throw new NotImplementedException();
        }

        // Usuwa pozycje zestawu razem ze skladnikami (poz_id_zestawu) i zwalnia rezerwacje skladnikow
        public bool UsunPozycjeZestawZRezerwacji(int artId, int pozId, int nrMagazynu, decimal ilosc, int uzytId, int rezerwacjaId, int filiaId)
        {
            return Baza.Transakcja(() =>
            {
                ZwolnijStan("p.poz_id = @p0 OR p.poz_id_zestawu = @p0", pozId);
                return Baza.Polecenie("DELETE FROM pozycja WHERE poz_id = @p0 OR poz_id_zestawu = @p0", pozId) > 0;
            });
        }

        // Usuwa pozycje rezerwacji i zwalnia jej stan; pozIdReg > 0: razem z powiazana pozycja wkladu regeneracyjnego
        public bool UsunPozycjeZRezerwacji(int artId, int pozId, int nrMagazynu, decimal ilosc, int uzytId, int rezerwacjaId, int pozIdReg, int filiaId)
        {
            return Baza.Transakcja(() =>
            {
                ZwolnijStan("p.poz_id IN (@p0, @p1)", pozId, pozIdReg);
                Baza.Polecenie("UPDATE pozycja SET reg_id = NULL WHERE reg_id IN (@p0, @p1)", pozId, pozIdReg);
                return Baza.Polecenie("DELETE FROM pozycja WHERE poz_id IN (@p0, @p1)", pozId, pozIdReg) > 0;
            });
        }

        public string ZwrocTraseRezerwacji(int rezerwacjaId)
        {
            throw new NotImplementedException();
        }

        // Zmniejsza stan_rezerwacji o ilosci wybranych pozycji (w magazynie ich dokumentu); pozycja zestawu nie rezerwuje, rezerwuja jej skladniki
        private static void ZwolnijStan(string warunek, params object[] parametry)
        {
            Baza.Polecenie("UPDATE stan_magazynowy s SET stan_rezerwacji = s.stan_rezerwacji - r.ilosc FROM (SELECT p.art_id, d.nr_magazynu, sum(p.ilosc) AS ilosc " +
                "FROM pozycja p JOIN dokument_mag d ON d.dokmag_id = p.dokmag_id JOIN artykul a ON a.art_id = p.art_id " +
                "WHERE a.rodzaj <> 'Z' AND (" + warunek + ") GROUP BY p.art_id, d.nr_magazynu) r WHERE s.art_id = r.art_id AND s.nr_magazynu = r.nr_magazynu", parametry);
        }
    }
}
