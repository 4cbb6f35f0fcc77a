using System;
using System.Globalization;
using SelroTro.Ogolne;

namespace SelroTro.Zwrotnica
{
    public class ZWSprzedaz
    {
        public string[] AktualizujRezerwacjeArtykuluNaMagazynie(int artId, int pozId, int nrMagazynu, decimal iloscPoprzednia, decimal ilosc, int kontrId, decimal cena, decimal cenaPLN, string prefiks, int uzytId, int rezId, int nrWaluty, decimal rabat, char sztywnaCena, char docelowo, string zmienionaNazwa, string uwagi, bool zamowienieOczekujace, bool sprzedazUtracona, int filiaId, bool odblokowanyGotowka, bool x, bool lada)
        {
            // Zmiana pozycji RZ: wieksza ilosc rezerwuje tyle, ile jest dostepne, brak wg wyboru: pozycja oczekujaca [2]
            // albo sprzedaz utracona; mniejsza zwalnia stan. Regeneracje zmienia klient, wiec [1] = "0|0|0". Blad "B|0|0"
            try
            {
                return Baza.Transakcja(() =>
                {
                    object poprzednia = Baza.Wartosc("SELECT ilosc FROM pozycja WHERE poz_id = @p0 AND dokmag_id = @p1 FOR UPDATE", pozId, rezId);
                    if (poprzednia == null)
                        return new[] { "B|0|0" };
                    decimal stara = poprzednia.ToDecimal();
                    decimal dostepne = Baza.Wartosc("SELECT stan_calkowity - stan_rezerwacji - stan_wz FROM stan_magazynowy WHERE art_id = @p0 AND nr_magazynu = @p1 FOR UPDATE",
                        artId, nrMagazynu).ToDecimal();
                    decimal nowa = Math.Min(ilosc, stara + Math.Max(0, dostepne));
                    decimal brak = ilosc - nowa;
                    Baza.Polecenie("UPDATE pozycja SET ilosc = @p1, cena = @p2, cena_pln = @p3, rabat_procentowy = @p4, sztywna_cena = @p5, docelowo = @p6, zmieniona_nazwa = @p7, uwagi = @p8, " +
                        "znacznik = CASE WHEN @p9 THEN znacznik | 1 ELSE znacznik & ~1 END, " +
                        "marza_wz = CASE WHEN @p2 <> 0 AND cena_zakupu IS NOT NULL THEN round((@p2 - cena_zakupu) / @p2 * 100, 2) ELSE marza_wz END, data_modyfikacji = now() WHERE poz_id = @p0",
                        pozId, nowa, cena, cenaPLN, Math.Abs(rabat), sztywnaCena.ToString(), docelowo.ToString(), zmienionaNazwa ?? "", uwagi ?? "", lada);
                    Baza.Polecenie("UPDATE stan_magazynowy SET stan_rezerwacji = stan_rezerwacji + @p0 WHERE art_id = @p1 AND nr_magazynu = @p2", nowa - stara, artId, nrMagazynu);

                    string oczekujaca = "0|0";
                    if (brak > 0 && zamowienieOczekujace)
                    {
                        object dokOcz = Baza.Wartosc("SELECT min(dokmag_id) FROM dokument_mag WHERE typ = 'O' AND kontr_id = @p0 AND filia_id = @p1 AND nr_magazynu = @p2", kontrId, filiaId, nrMagazynu)
                            ?? Baza.Wartosc("INSERT INTO dokument_mag (typ, filia_id, nr_magazynu, kontr_id, nr_waluty, uzyt_id) VALUES ('O', @p0, @p1, @p2, @p3, @p4) RETURNING dokmag_id",
                                filiaId, nrMagazynu, kontrId, nrWaluty, uzytId);
                        object pozIdOcz = Baza.Wartosc("INSERT INTO pozycja (dokmag_id, art_id, ilosc, cena, cena_pln, rabat_procentowy, docelowo, zmieniona_nazwa, sztywna_cena, uwagi, znacznik, " +
                            "uzyt_id, id_powiazanej, cena_zakupu, marza_wz) SELECT @p0, art_id, @p1, cena, cena_pln, rabat_procentowy, docelowo, zmieniona_nazwa, sztywna_cena, uwagi, znacznik & ~1, " +
                            "@p2, dokmag_id, cena_zakupu, marza_wz FROM pozycja WHERE poz_id = @p3 RETURNING poz_id", dokOcz, brak, uzytId, pozId);
                        oczekujaca = pozIdOcz + "|" + Liczba(brak);
                    }
                    else if (brak > 0 && sprzedazUtracona)
                    {
                        Baza.Polecenie("INSERT INTO sprzedaz_utracona (art_id, kontr_id, nr_magazynu, filia_id, ilosc, uzyt_id, dokmag_id) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
                            artId, kontrId, nrMagazynu, filiaId, brak, uzytId, rezId);
                    }
                    return new[] { pozId + "|" + Liczba(nowa), "0|0|0", oczekujaca };
                });
            }
            catch (Exception)
            {
                return new[] { "B|0|0" };
            }
        }

        public string[] AktualizujRezerwacjeZestawuNaMagazynie(int artId, int pozId, int nrMagazynu, decimal iloscPoprzednia, decimal ilosc, int kontrId, decimal cena, string prefiks, int uzytId, int rezId, decimal rabat, char sztywnaCena, char docelowo, string zmienionaNazwa, string uwagi, int filiaId, bool odblokowanyGotowka, bool lada)
        {
            // Zmiana zestawu: pozycja zestawu i pozycje skladnikow (poz_id_zestawu); wiecej zestawow tylko tyle, na ile starcza skladnikow
            try
            {
                return Baza.Transakcja(() =>
                {
                    object poprzednia = Baza.Wartosc("SELECT ilosc FROM pozycja WHERE poz_id = @p0 AND dokmag_id = @p1 FOR UPDATE", pozId, rezId);
                    if (poprzednia == null)
                        return new[] { "B|0|0" };
                    decimal stara = poprzednia.ToDecimal();
                    decimal nowa = ilosc;
                    if (ilosc > stara)
                    {
                        object mozliwe = Baza.Wartosc("SELECT min(floor(COALESCE(s.stan_calkowity - s.stan_rezerwacji - s.stan_wz, 0) / z.ilosc)) FROM zestaw_skladnik z " +
                            "LEFT JOIN stan_magazynowy s ON s.art_id = z.art_id_skladnika AND s.nr_magazynu = @p1 WHERE z.art_id_zestawu = @p0", artId, nrMagazynu);
                        nowa = Math.Min(ilosc, stara + Math.Max(0, mozliwe.ToDecimal()));
                    }
                    Baza.Polecenie("UPDATE pozycja p SET ilosc = @p1, cena = @p2, cena_pln = round(@p2 * d.kurs, 2), rabat_procentowy = @p3, sztywna_cena = @p4, docelowo = @p5, " +
                        "zmieniona_nazwa = @p6, uwagi = @p7, marza_wz = CASE WHEN @p2 <> 0 AND p.cena_zakupu IS NOT NULL THEN round((@p2 - p.cena_zakupu) / @p2 * 100, 2) ELSE p.marza_wz END, " +
                        "data_modyfikacji = now() FROM dokument_mag d WHERE d.dokmag_id = p.dokmag_id AND p.poz_id = @p0",
                        pozId, nowa, cena, Math.Abs(rabat), sztywnaCena.ToString(), docelowo.ToString(), zmienionaNazwa ?? "", uwagi ?? "");
                    Baza.Polecenie("UPDATE stan_magazynowy s SET stan_rezerwacji = s.stan_rezerwacji + (@p0 - @p1) * z.ilosc FROM zestaw_skladnik z " +
                        "WHERE z.art_id_zestawu = @p2 AND s.art_id = z.art_id_skladnika AND s.nr_magazynu = @p3", nowa, stara, artId, nrMagazynu);
                    Baza.Polecenie("UPDATE pozycja p SET ilosc = @p0 * z.ilosc, docelowo = @p3 FROM zestaw_skladnik z " +
                        "WHERE p.poz_id_zestawu = @p1 AND z.art_id_zestawu = @p2 AND z.art_id_skladnika = p.art_id", nowa, pozId, artId, docelowo.ToString());
                    return new[] { pozId + "|" + Liczba(nowa) };
                });
            }
            catch (Exception)
            {
                return new[] { "B|0|0" };
            }
        }

        public string[] ImportujArtykulDoKoszyka(string prefiks, string indeks, decimal ilosc, string nazwa, decimal cena, decimal rabat, string dokument, int uzytId, int kontrId, int nrKontrahentaWArtykule, decimal kurs, int nrWaluty, int nrMagazynu, int idTabeliKursu, bool zamOcz, bool sprzedazUtracona, bool odblGot, ref int rezId, bool uwzglIlosciSprzedaznej, string x)
        {
            throw new NotImplementedException();
        }

        public bool OznaczRegIdNaPozycji(int pozId, int pozIdRegeneracji)
        {
            return Baza.Polecenie("UPDATE pozycja SET reg_id = @p1 WHERE poz_id = @p0", pozId, pozIdRegeneracji) == 1;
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

        // Czy kontrahent ma pozycje zamowien oczekujacych na ten artykul
        public bool SprawdzOczekujace(int kontrId, int artId)
        {
            return (bool)Baza.Wartosc("SELECT EXISTS (SELECT 1 FROM pozycja p JOIN dokument_mag d ON d.dokmag_id = p.dokmag_id " +
                "WHERE d.typ = 'O' AND d.kontr_id = @p0 AND p.art_id = @p1)", kontrId, artId);
        }

        private static string Liczba(decimal d)
        {
            return d.ToString("0.##", CultureInfo.InvariantCulture);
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
