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

        public string ZwrocTraseRezerwacji(int rezerwacjaId)
        {
            throw new NotImplementedException();
        }
    }
}
