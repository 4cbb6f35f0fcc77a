using System;
using System.Data;
using System.Globalization;
using SelroTro.Dokumenty;
using SelroTro.Ogolne;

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

        // Bit promocji w znaczniku pozycji
        public void PrzypiszPozycjaPromocja(int pozId, bool promocja, int uzytId)
        {
            Baza.Polecenie("UPDATE pozycja SET znacznik = CASE WHEN @p1 THEN znacznik | @p2 ELSE znacznik & ~@p2 END, data_modyfikacji = now() WHERE poz_id = @p0",
                pozId, promocja, (int)MagKoszykPozycjaZnacznik.koPozPromocja);
        }

        public bool PrzypiszUwagiDoOczekujacych(int[] pozIds, string uwagi, bool specjalna)
        {
            throw new NotImplementedException();
        }

        // Rezerwacja artykulu w RZ: rezerwuje dostepna ilosc (stan_rezerwacji), reszta wg wyboru: sprzedaz utracona,
        // pozycja oczekujaca albo nic. Wynik: [0] "pozId|zarezerwowano", [1] regeneracja "pozIdReg|ilosc|artIdReg"
        // (bez zarezerwowanej: "0|0|artIdReg", artykul bez regeneracji: "0|0|0"), [2] oczekujaca "pozIdOcz|ilosc"; blad "B|0|0"
        public string[] RezerwacjaArtykuluNaMagazynie(int artId, int nrMagazynu, decimal ilosc, bool sprzedazUtracona, bool zamowienieOczekujace, int kontrId, decimal cena, decimal cenaPLN, int rezId, int nrWaluty, decimal rabat, char sztywnaCena, int uzytId, char docelowo, string zmienionaNazwa, string uwagi, int filiaId, bool odblokowanyGotowka, bool x, decimal cenaBezWyprzedazy, bool lada, decimal cenaZakupu)
        {
            if (rezId == 0)
                return new[] { "B|0|0" };
            try
            {
                return Baza.Transakcja(() =>
                {
                    decimal dostepne = Dostepne(artId, nrMagazynu);
                    if (lada)
                        dostepne = Math.Min(dostepne, new ZWMagazyn().ZwrocStanNaLadzie(artId, nrMagazynu));
                    decimal zarezerwowano = Math.Max(0, Math.Min(ilosc, dostepne));
                    decimal brak = ilosc - zarezerwowano;
                    int znacznik = lada ? (int)MagKoszykPozycjaZnacznik.koPozLada : 0;
                    int pozId = 0;
                    if (zarezerwowano > 0)
                    {
                        pozId = DodajPozycje(rezId, artId, zarezerwowano, cena, cenaPLN, rabat, sztywnaCena, uzytId, docelowo, zmienionaNazwa, uwagi, znacznik, cenaBezWyprzedazy, cenaZakupu, null);
                        Zarezerwuj(artId, nrMagazynu, zarezerwowano);
                    }

                    string regeneracja = "0|0|0";
                    int artIdReg = Baza.Wartosc("SELECT regeneracja_id FROM artykul WHERE art_id = @p0", artId).ToInt();
                    if (artIdReg > 0)
                    {
                        regeneracja = "0|0|" + artIdReg;
                        decimal iloscReg = Math.Max(0, Math.Min(zarezerwowano, Dostepne(artIdReg, nrMagazynu)));
                        if (iloscReg > 0)
                        {
                            decimal kurs = KursExportowy.ZwrocKursyExportowe()[nrWaluty];
                            decimal cenaReg = Math.Round(Baza.Wartosc("SELECT cena_detaliczna FROM artykul WHERE art_id = @p0", artIdReg).ToDecimal() / kurs, 2, MidpointRounding.AwayFromZero);
                            decimal zakupReg = Math.Round(Baza.Wartosc("SELECT cena_zakupu_fifo FROM stan_magazynowy WHERE art_id = @p0 AND nr_magazynu = @p1", artIdReg, nrMagazynu).ToDecimal() / kurs, 2, MidpointRounding.AwayFromZero);
                            int pozIdReg = DodajPozycje(rezId, artIdReg, iloscReg, cenaReg, Math.Round(cenaReg * kurs, 2, MidpointRounding.AwayFromZero), 0, 'T', uzytId, docelowo, "", uwagi, 0, cenaReg, zakupReg, null);
                            Zarezerwuj(artIdReg, nrMagazynu, iloscReg);
                            Baza.Polecenie("UPDATE pozycja SET reg_id = @p0 WHERE poz_id = @p1", pozIdReg, pozId);
                            regeneracja = pozIdReg + "|" + Liczba(iloscReg) + "|" + artIdReg;
                        }
                    }

                    string oczekujaca = "0|0";
                    if (brak > 0 && zamowienieOczekujace)
                    {
                        int dokOczId = Baza.Wartosc("SELECT min(dokmag_id) FROM dokument_mag WHERE typ = 'O' AND kontr_id = @p0 AND filia_id = @p1 AND nr_magazynu = @p2", kontrId, filiaId, nrMagazynu).ToInt();
                        if (dokOczId == 0)
                            dokOczId = NowyDokument("O", "ZO", kontrId, nrWaluty, filiaId, nrMagazynu, uzytId);
                        oczekujaca = DodajPozycje(dokOczId, artId, brak, cena, cenaPLN, rabat, sztywnaCena, uzytId, docelowo, zmienionaNazwa, uwagi, znacznik, cenaBezWyprzedazy, cenaZakupu, rezId) + "|" + Liczba(brak);
                    }
                    else if (brak > 0 && sprzedazUtracona)
                    {
                        Baza.Polecenie("INSERT INTO sprzedaz_utracona (art_id, kontr_id, nr_magazynu, filia_id, ilosc, uzyt_id, dokmag_id) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
                            artId, kontrId, nrMagazynu, filiaId, brak, uzytId, rezId);
                    }
                    return new[] { pozId + "|" + Liczba(zarezerwowano), regeneracja, oczekujaca };
                });
            }
            catch (Exception)
            {
                return new[] { "B|0|0" };
            }
        }

        // Rezerwacja zestawu: jedna widoczna pozycja zestawu i pozycje skladnikow (poz_id_zestawu) rezerwujace ich stan;
        // rezerwuje tyle zestawow, na ile starcza skladnikow. Wynik: [0] "pozId|zarezerwowano"; blad "B|0|0"
        public string[] RezerwacjaZestawuNaMagazynie(int artId, int nrMagazynu, decimal ilosc, int kontrId, decimal cena, int rezId, decimal rabat, char sztywnaCena, int uzytId, char docelowo, string zmienionaNazwa, string uwagi, int filiaId, bool odblokowanyGotowka)
        {
            if (rezId == 0)
                return new[] { "B|0|0" };
            try
            {
                return Baza.Transakcja(() =>
                {
                    DataTable skladniki = Baza.Tabela("SELECT z.art_id_skladnika, z.ilosc, COALESCE(s.stan_calkowity - s.stan_rezerwacji - s.stan_wz, 0) AS dostepne, "
                        + "COALESCE(s.cena_zakupu_fifo, 0) AS cena_zakupu FROM zestaw_skladnik z "
                        + "LEFT JOIN stan_magazynowy s ON s.art_id = z.art_id_skladnika AND s.nr_magazynu = @p1 WHERE z.art_id_zestawu = @p0", artId, nrMagazynu);
                    decimal zestawow = skladniki.Rows.Count == 0 ? 0 : ilosc;
                    decimal kosztPLN = 0;
                    foreach (DataRow dr in skladniki.Rows)
                    {
                        zestawow = Math.Min(zestawow, Math.Floor((decimal)dr["dostepne"] / (decimal)dr["ilosc"]));
                        kosztPLN += (decimal)dr["cena_zakupu"] * (decimal)dr["ilosc"];
                    }
                    if (zestawow <= 0)
                        return new[] { "0|0" };
                    decimal kurs = (decimal)Baza.Wartosc("SELECT kurs FROM dokument_mag WHERE dokmag_id = @p0", rezId);
                    decimal cenaZakupu = Math.Round(kosztPLN / kurs, 2, MidpointRounding.AwayFromZero);
                    int pozId = DodajPozycje(rezId, artId, zestawow, cena, Math.Round(cena * kurs, 2, MidpointRounding.AwayFromZero), rabat, sztywnaCena, uzytId, docelowo, zmienionaNazwa, uwagi, 0, cena, cenaZakupu, null);
                    foreach (DataRow dr in skladniki.Rows)
                    {
                        int artIdSkladnika = (int)dr["art_id_skladnika"];
                        decimal iloscSkladnika = zestawow * (decimal)dr["ilosc"];
                        Baza.Polecenie("INSERT INTO pozycja (dokmag_id, art_id, ilosc, docelowo, uwagi, uzyt_id, poz_id_zestawu) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
                            rezId, artIdSkladnika, iloscSkladnika, docelowo.ToString(), uwagi, uzytId, pozId);
                        Zarezerwuj(artIdSkladnika, nrMagazynu, iloscSkladnika);
                    }
                    return new[] { pozId + "|" + Liczba(zestawow) };
                });
            }
            catch (Exception)
            {
                return new[] { "B|0|0" };
            }
        }

        // Nowa rezerwacja (RZ, typ 'X') z numerem; 0 gdy sie nie udalo
        public int UtworzRezerwacje(int kontrId, int nrWaluty, int filiaId, int nrMagazynu, int uzytId)
        {
            try
            {
                return Baza.Transakcja(() => NowyDokument("X", "RZ", kontrId, nrWaluty, filiaId, nrMagazynu, uzytId));
            }
            catch (Exception)
            {
                return 0;
            }
        }

        private static decimal Dostepne(int artId, int nrMagazynu)
        {
            return Baza.Wartosc("SELECT stan_calkowity - stan_rezerwacji - stan_wz FROM stan_magazynowy WHERE art_id = @p0 AND nr_magazynu = @p1 FOR UPDATE", artId, nrMagazynu).ToDecimal();
        }

        private static void Zarezerwuj(int artId, int nrMagazynu, decimal ilosc)
        {
            Baza.Polecenie("UPDATE stan_magazynowy SET stan_rezerwacji = stan_rezerwacji + @p0 WHERE art_id = @p1 AND nr_magazynu = @p2", ilosc, artId, nrMagazynu);
        }

        // Pozycja dokumentu; marza od ceny zakupu. idPowiazanej = RZ koszyka dla pozycji oczekujacej
        private static int DodajPozycje(int dokmagId, int artId, decimal ilosc, decimal cena, decimal cenaPLN, decimal rabat, char sztywnaCena, int uzytId, char docelowo, string zmienionaNazwa, string uwagi, int znacznik, decimal cenaBezWyprzedazy, decimal cenaZakupu, int? idPowiazanej)
        {
            return (int)Baza.Wartosc("INSERT INTO pozycja (dokmag_id, art_id, ilosc, cena, cena_pln, rabat_procentowy, docelowo, zmieniona_nazwa, sztywna_cena, uwagi, znacznik, "
                + "uzyt_id, id_powiazanej, marza_wz, cena_zakupu, cena_bez_wyprzedazy) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15) RETURNING poz_id",
                dokmagId, artId, ilosc, cena, cenaPLN, Math.Abs(rabat), docelowo.ToString(), zmienionaNazwa ?? "", sztywnaCena.ToString(), uwagi ?? "", znacznik,
                uzytId, idPowiazanej, cena == 0 ? 0 : Math.Round((cena - cenaZakupu) / cena * 100, 2, MidpointRounding.AwayFromZero), cenaZakupu, cenaBezWyprzedazy);
        }

        // Naglowek dokumentu magazynowego z kolejnym numerem "RZ/n/rok" (kurs z aktualnej tabeli kursow)
        private static int NowyDokument(string typ, string numeracja, int kontrId, int nrWaluty, int filiaId, int nrMagazynu, int uzytId)
        {
            int nr = (int)Baza.Wartosc("UPDATE numeracja SET ostatni = ostatni + 1 WHERE typ = @p0 RETURNING ostatni", numeracja);
            return (int)Baza.Wartosc("INSERT INTO dokument_mag (typ, numer, filia_id, nr_magazynu, kontr_id, nr_waluty, kurs, tabela_kursu_id, uzyt_id) "
                + "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8) RETURNING dokmag_id",
                typ, numeracja + "/" + nr + "/" + DateTime.Now.Year, filiaId, nrMagazynu, kontrId, nrWaluty,
                KursExportowy.ZwrocKursyExportowe()[nrWaluty], KursExportowy.TabelaId, uzytId);
        }

        private static string Liczba(decimal d)
        {
            return d.ToString("0.##", CultureInfo.InvariantCulture);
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
