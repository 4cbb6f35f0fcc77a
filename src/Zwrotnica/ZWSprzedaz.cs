using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using Npgsql;
using SelroTro.Dokumenty;
using SelroTro.Ogolne;

namespace SelroTro.Zwrotnica
{
    public class ZWSprzedaz
    {
        public string[] AktualizujRezerwacjeArtykuluNaMagazynie(int artId, int pozId, int nrMagazynu, decimal iloscPoprzednia, decimal ilosc, int kontrId, decimal cena, decimal cenaPLN, string prefiks, int uzytId, int rezId, int nrWaluty, decimal rabat, char sztywnaCena, char docelowo, string zmienionaNazwa, string uwagi, bool zamowienieOczekujace, bool sprzedazUtracona, int filiaId, bool odblokowanyGotowka, bool x, bool lada)
        {
            // Zmiana pozycji RZ: wieksza ilosc rezerwuje tyle, ile jest dostepne, brak wg wyboru: pozycja oczekujaca [2]
            // albo sprzedaz utracona; mniejsza zwalnia stan. Regeneracje zmienia klient, wiec [1] = "0|0|artIdReg"
            // (jak RezerwacjaArtykuluNaMagazynie bez zarezerwowanej regeneracji; bez regeneracji "0|0|0"). Blad "B|0|0"
            try
            {
                return Baza.Transakcja(() =>
                {
                    // FOR UPDATE keeps the row locked until the transaction ends. The stored
                    // quantity is used, not iloscPoprzednia. A position outside rezId counts as
                    // missing.
                    object poprzednia = Baza.Wartosc("SELECT ilosc FROM pozycja WHERE poz_id = @p0 AND dokmag_id = @p1 FOR UPDATE", pozId, rezId);
                    if (poprzednia == null)
                        return new[] { "B|0|0" };
                    decimal stara = poprzednia.ToDecimal();
                    // Only an increase is capped by stock. Example: stara 5, 3 available and ilosc
                    // 10 give nowa 8 and brak 2. Negative availability counts as 0, so a shortage
                    // never lowers the existing reservation.
                    decimal nowa = Math.Min(ilosc, stara + Math.Max(0, Dostepne(artId, nrMagazynu)));
                    decimal brak = ilosc - nowa;
                    // The margin is recomputed from the new price only when that price is nonzero
                    // and a purchase price is known. The lowest bit of znacznik follows lada.
                    Baza.Polecenie("UPDATE pozycja SET ilosc = @p1, cena = @p2, cena_pln = @p3, rabat_procentowy = @p4, sztywna_cena = @p5, docelowo = @p6, zmieniona_nazwa = @p7, uwagi = @p8, " +
                        "znacznik = CASE WHEN @p9 THEN znacznik | 1 ELSE znacznik & ~1 END, " +
                        "marza_wz = CASE WHEN @p2 <> 0 AND cena_zakupu IS NOT NULL THEN round((@p2 - cena_zakupu) / @p2 * 100, 2) ELSE marza_wz END, data_modyfikacji = now() WHERE poz_id = @p0",
                        pozId, nowa, cena, cenaPLN, Math.Abs(rabat), sztywnaCena.ToString(), docelowo.ToString(), zmienionaNazwa ?? "", uwagi ?? "", lada);
                    // On a decrease the difference is negative and releases stock.
                    Zarezerwuj(artId, nrMagazynu, nowa - stara);

                    string oczekujaca = "0|0";
                    if (brak > 0 && zamowienieOczekujace)
                    {
                        int dokOcz = DokumentOczekujacy(kontrId, filiaId, nrMagazynu, nrWaluty, uzytId);
                        // This runs after the UPDATE, so the pending copy takes the new price and
                        // discount. Its id_powiazanej points to this RZ, and the lowest bit of
                        // znacznik is cleared.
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
                    int artIdReg = Baza.Wartosc("SELECT regeneracja_id FROM artykul WHERE art_id = @p0", artId).ToInt();
                    return new[] { pozId + "|" + Liczba(nowa), "0|0|" + artIdReg, oczekujaca };
                });
            }
            catch (Exception)
            {
                // Any exception gives the same marker as a missing position.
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
                        // Component stock rows are locked before availability is read, so a
                        // concurrent reservation waits instead of counting the same stock.
                        ZablokujStanySkladnikow(artId, nrMagazynu);
                        // Extra sets the components allow are the minimum over components of
                        // floor(available / per-set quantity). A component without a stock row
                        // counts as 0. Example: A has 7 available at 2 per set, giving 3; B has 10
                        // at 5 per set, giving 2; so 2.
                        object mozliwe = Baza.Wartosc("SELECT min(floor(COALESCE(s.stan_calkowity - s.stan_rezerwacji - s.stan_wz, 0) / z.ilosc)) FROM zestaw_skladnik z " +
                            "LEFT JOIN stan_magazynowy s ON s.art_id = z.art_id_skladnika AND s.nr_magazynu = @p1 WHERE z.art_id_zestawu = @p0", artId, nrMagazynu);
                        // stara 1, ilosc 5 and 2 possible give nowa 3. A decrease takes ilosc as
                        // it is.
                        nowa = Math.Min(ilosc, stara + Math.Max(0, mozliwe.ToDecimal()));
                    }
                    // cena_pln comes from the document's kurs, not from a caller value.
                    Baza.Polecenie("UPDATE pozycja p SET ilosc = @p1, cena = @p2, cena_pln = round(@p2 * d.kurs, 2), rabat_procentowy = @p3, sztywna_cena = @p4, docelowo = @p5, " +
                        "zmieniona_nazwa = @p6, uwagi = @p7, marza_wz = CASE WHEN @p2 <> 0 AND p.cena_zakupu IS NOT NULL THEN round((@p2 - p.cena_zakupu) / @p2 * 100, 2) ELSE p.marza_wz END, " +
                        "data_modyfikacji = now() FROM dokument_mag d WHERE d.dokmag_id = p.dokmag_id AND p.poz_id = @p0",
                        pozId, nowa, cena, Math.Abs(rabat), sztywnaCena.ToString(), docelowo.ToString(), zmienionaNazwa ?? "", uwagi ?? "");
                    // Component reservations move by (nowa - stara) × per-set quantity, e.g. going
                    // from 1 to 3 sets at 2 each reserves 4 more. A negative difference releases
                    // stock.
                    Baza.Polecenie("UPDATE stan_magazynowy s SET stan_rezerwacji = s.stan_rezerwacji + (@p0 - @p1) * z.ilosc FROM zestaw_skladnik z " +
                        "WHERE z.art_id_zestawu = @p2 AND s.art_id = z.art_id_skladnika AND s.nr_magazynu = @p3", nowa, stara, artId, nrMagazynu);
                    // Component rows are set to nowa × per-set quantity, not incremented.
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

        /// <summary>
        /// Single-letter results: B means no CENNIKI parameter, R means no such article, K means an
        /// article of kind K, E means a non-R article on an advertising reservation, F means an R
        /// article elsewhere, and T means an invoice-only article outside document F.
        /// </summary>
        public string[] ImportujArtykulDoKoszyka(string prefiks, string indeks, decimal ilosc, string nazwa, decimal cena, decimal rabat, string dokument, int uzytId, int kontrId, int nrKontrahentaWArtykule, decimal kurs, int nrWaluty, int nrMagazynu, int idTabeliKursu, bool zamOcz, bool sprzedazUtracona, bool odblGot, ref int rezId, bool uwzglIlosciSprzedaznej, string x)
        {
            // Import jednej linii pliku do koszyka: rezerwacja (dokument 'X') jak RezerwacjaArtykuluNaMagazynie
            if (Baza.Wartosc("SELECT wartosc FROM parametr WHERE klucz = 'CENNIKI'") == null)
                return new[] { "B" };
            // Prefix and index are matched trimmed and case-insensitive. Only the first match is
            // used.
            System.Data.DataRow art = Artykul("upper(prefiks) = @p0 AND upper(indeks) = @p1", prefiks.Trim().ToUpper(), indeks.Trim().ToUpper());
            if (art == null)
                return new[] { "R" };
            string rodzaj = art["rodzaj"].ToString();
            if (rodzaj == "K")
                return new[] { "K" };
            // An existing reservation decides by its own flag. A new one is advertising when
            // dokument is "5".
            bool reklamowa = rezId > 0 ? (bool)Baza.Wartosc("SELECT reklamowa FROM dokument_mag WHERE dokmag_id = @p0", rezId) : dokument == "5";
            if (reklamowa && rodzaj != "R")
                return new[] { "E" };
            if (!reklamowa && rodzaj == "R")
                return new[] { "F" };
            if ((bool)art["tylko_faktura"] && dokument != "F")
                return new[] { "T" };

            decimal ilSprzedazna = (decimal)art["il_sprzedazna"];
            // The quantity is rounded up to a multiple of the sales unit: 7 with unit 5 becomes
            // 10.
            if (uwzglIlosciSprzedaznej && ilSprzedazna > 0)
                ilosc = Math.Ceiling(ilosc / ilSprzedazna) * ilSprzedazna;

            // zastepnik, gdy artykulu brakuje, a zastepnik ma wystarczajaca ilosc
            string zastepnik = "";
            // The substitute is taken only when it covers the whole quantity. Otherwise the
            // original stays, and the shortage is handled below.
            if (Dostepne((int)art["art_id"], nrMagazynu) < ilosc && art["id_zastepnika"] != DBNull.Value)
            {
                System.Data.DataRow zast = Artykul("art_id = @p0", art["id_zastepnika"]);
                if (Dostepne((int)zast["art_id"], nrMagazynu) >= ilosc)
                {
                    art = zast;
                    zastepnik = "|" + zast["prefiks"] + "|" + zast["indeks"];
                }
            }
            // From here on, artId is the substitute when one was taken.
            int artId = (int)art["art_id"];
            int filiaId = (int)Baza.Wartosc("SELECT filia_id FROM magazyn WHERE nr_magazynu = @p0", nrMagazynu);

            // cena: z pliku albo detaliczna w walucie dokumentu z rabatem z pliku lub kontrahenta
            decimal cenaBazowa = Math.Round((decimal)art["cena_detaliczna"] / kurs, 2, MidpointRounding.AwayFromZero);
            // cenaBazowa example: 123.45 / 4.30 = 28.709, which becomes 28.71. sztywna is set from
            // the file price before document "5" zeroes it.
            bool sztywna = cena != 0;
            // When the file gives a price, the discount is derived back from it, e.g. 25.84
            // against 28.71 gives 10.00 with midpoint-to-even rounding. A price above base gives a
            // negative discount, which is stored as its absolute value.
            if (dokument == "5")
            {
                cena = 0;
                rabat = 0;
            }
            else if (cena == 0)
            {
                // The contractor discount applies only when the file gave none and the article is
                // not on sale.
                if (rabat == 0 && !(bool)art["wyprzedaz"])
                    rabat = (decimal?)Baza.Wartosc("SELECT rabat FROM kontrahent_rabat WHERE kontr_id = @p0 AND prefiks = @p1", kontrId, art["prefiks"]) ?? 0;
                // 28.71 at 10% gives 25.839, which becomes 25.84.
                cena = Math.Round(cenaBazowa * (1 - rabat / 100), 2, MidpointRounding.AwayFromZero);
            }
            else
                rabat = cenaBazowa == 0 ? 0 : Math.Round((1 - cena / cenaBazowa) * 100, 2);

            // A ref parameter cannot be used inside a lambda, so this copy is used and written
            // back after the transaction. If the transaction throws, rezId stays unchanged.
            int rez = rezId;
            string[] wynik = Baza.Transakcja(() =>
            {
                if (rez == 0)
                {
                    // The reservation is created together with the first imported line.
                    rez = NowyDokument("X", "RZ", kontrId, nrWaluty, filiaId, nrMagazynu, uzytId);
                    new ZWDokument().UstawRezerwacjaReklamowa(rez, reklamowa);
                }
                decimal dostepne = Math.Max(0, Math.Min(ilosc, Dostepne(artId, nrMagazynu)));
                // When nothing is available there is no position, the whole quantity becomes
                // shortage, and no regeneration is added.
                int pozId = dostepne > 0 ? DodajZPliku(rez, artId, dostepne, cena, rabat, sztywna, null) : 0;
                decimal brak = ilosc - dostepne;

                string regeneracja = "0|0|0";
                if (pozId > 0 && art["regeneracja_id"] != DBNull.Value)
                {
                    int artIdReg = (int)art["regeneracja_id"];
                    // The regeneration quantity never exceeds the reserved quantity.
                    decimal iloscReg = Math.Max(0, Math.Min(dostepne, Dostepne(artIdReg, nrMagazynu)));
                    if (iloscReg > 0)
                    {
                        // This rounds with the default midpoint-to-even, unlike cenaBazowa.
                        decimal cenaReg = Math.Round((decimal)Baza.Wartosc("SELECT cena_detaliczna FROM artykul WHERE art_id = @p0", artIdReg) / kurs, 2);
                        // Rigid price and no discount. DodajZPliku gives it no name because id
                        // differs from artId.
                        int pozIdReg = DodajZPliku(rez, artIdReg, iloscReg, cenaReg, 0, true, null);
                        Baza.Polecenie("UPDATE pozycja SET reg_id = @p0 WHERE poz_id = @p1", pozIdReg, pozId);
                        regeneracja = pozIdReg + "|" + Liczba(iloscReg) + "|" + artIdReg;
                    }
                }

                string oczekujaca = "0|0";
                // The pending position is linked to rez, so DodajZPliku reserves no stock for it.
                if (brak > 0 && zamOcz)
                    oczekujaca = DodajZPliku(DokumentOczekujacy(kontrId, filiaId, nrMagazynu, nrWaluty, uzytId), artId, brak, cena, rabat, sztywna, rez) + "|" + Liczba(brak);
                else if (brak > 0 && sprzedazUtracona)
                    Baza.Polecenie("INSERT INTO sprzedaz_utracona (art_id, kontr_id, nr_magazynu, filia_id, ilosc, uzyt_id, dokmag_id) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
                        artId, kontrId, nrMagazynu, filiaId, brak, uzytId, rez);

                // [0] is "pozId|quantity|artId", with "|prefiks|indeks" appended when a substitute
                // was taken.
                return new[] { pozId + "|" + Liczba(dostepne) + "|" + artId + zastepnik, regeneracja, oczekujaca };
            });
            rezId = rez;
            return wynik;

            System.Data.DataRow Artykul(string warunek, params object[] p)
            {
                System.Data.DataTable t = Baza.Tabela("SELECT * FROM artykul WHERE " + warunek, p);
                return t.Rows.Count == 0 ? null : t.Rows[0];
            }

            // pozycja z pliku; stan rezerwuje tylko pozycja RZ (pozycja oczekujaca ma id_powiazanej); nazwa z pliku nie dla regeneracji
            int DodajZPliku(int dokmagId, int id, decimal il, decimal c, decimal rab, bool sztywnaCena, int? idPowiazanej)
            {
                // The FIFO purchase price is converted into the document currency.
                decimal cenaZakupu = Math.Round(Baza.Wartosc("SELECT cena_zakupu_fifo FROM stan_magazynowy WHERE art_id = @p0 AND nr_magazynu = @p1", id, nrMagazynu).ToDecimal() / kurs, 2);
                if (idPowiazanej == null)
                    Zarezerwuj(id, nrMagazynu, il);
                // docelowo is the first character of dokument, and cena_pln = c × kurs.
                return DodajPozycje(dokmagId, id, il, c, Math.Round(c * kurs, 2), rab, sztywnaCena ? 'T' : 'N', uzytId, dokument[0], id == artId ? nazwa : "", "", 0, c, cenaZakupu, idPowiazanej);
            }
        }

        public bool OznaczRegIdNaPozycji(int pozId, int pozIdRegeneracji)
        {
            // True only when exactly one row changed.
            return Baza.Polecenie("UPDATE pozycja SET reg_id = @p1 WHERE poz_id = @p0", pozId, pozIdRegeneracji) == 1;
        }

        public bool PodepnijPozycjeDokMagDoSp(int[] dokMagIds, int dokSpId, string rodzaj, int sposobPodsumowania, bool x, int uzytId)
        {
            // tylko przygotowany dokument tego rodzaju; podpinane tylko pozycje o docelowo = rodzaj (N i 5 zostaja na WZ)
            return Baza.Transakcja(() =>
            {
                // The UPDATE also checks type and status 'P'. With no match it returns false and
                // nothing is attached.
                if (Baza.Polecenie("UPDATE dokument_sp SET sposob_podsumowania = @p0 WHERE doksp_id = @p1 AND typ = @p2 AND status = 'P'", sposobPodsumowania, dokSpId, rodzaj) == 0)
                    return false;
                // Positions already on a sales document keep it.
                Baza.Polecenie("UPDATE pozycja SET doksp_id = @p0, data_modyfikacji = now() WHERE dokmag_id = ANY(@p1) AND docelowo = @p2 AND doksp_id IS NULL",
                    dokSpId, dokMagIds, rodzaj);
                return true;
            });
        }

        // Bit promocji w znaczniku pozycji
        public void PrzypiszPozycjaPromocja(int pozId, bool promocja, int uzytId)
        {
            // Only the promotion bit changes; all other bits stay.
            Baza.Polecenie("UPDATE pozycja SET znacznik = CASE WHEN @p1 THEN znacznik | @p2 ELSE znacznik & ~@p2 END, data_modyfikacji = now() WHERE poz_id = @p0",
                pozId, promocja, (int)MagKoszykPozycjaZnacznik.koPozPromocja);
        }

        // Uwagi koszyka (i znak "specjalna") dla pozycji oczekujacych
        public bool PrzypiszUwagiDoOczekujacych(int[] pozIds, string uwagi, bool specjalna)
        {
            try
            {
                // Ids of positions that are not pending are skipped, and the result is still true.
                // Only NpgsqlException gives false.
                Baza.Polecenie("UPDATE pozycja SET uwagi = @p1, specjalna = @p2 WHERE poz_id = ANY(@p0) AND id_powiazanej IS NOT NULL",
                    pozIds, uwagi, specjalna);
                return true;
            }
            catch (NpgsqlException)
            {
                return false;
            }
        }

        // Rezerwacja artykulu w RZ: rezerwuje dostepna ilosc (stan_rezerwacji), reszta wg wyboru: sprzedaz utracona,
        // pozycja oczekujaca albo nic. Wynik: [0] "pozId|zarezerwowano", [1] regeneracja "pozIdReg|ilosc|artIdReg"
        // (bez zarezerwowanej: "0|0|artIdReg", artykul bez regeneracji: "0|0|0"), [2] oczekujaca "pozIdOcz|ilosc"; blad "B|0|0"
        public string[] RezerwacjaArtykuluNaMagazynie(int artId, int nrMagazynu, decimal ilosc, bool sprzedazUtracona, bool zamowienieOczekujace, int kontrId, decimal cena, decimal cenaPLN, int rezId, int nrWaluty, decimal rabat, char sztywnaCena, int uzytId, char docelowo, string zmienionaNazwa, string uwagi, int filiaId, bool odblokowanyGotowka, bool x, decimal cenaBezWyprzedazy, bool lada, decimal cenaZakupu)
        {
            // Without a reservation nothing is written.
            if (rezId == 0)
                return new[] { "B|0|0" };
            try
            {
                return Baza.Transakcja(() =>
                {
                    // The stock row stays locked until commit, so reading and reserving cannot
                    // interleave with another reservation of the same row.
                    decimal dostepne = Dostepne(artId, nrMagazynu);
                    if (lada)
                        dostepne = Math.Min(dostepne, new ZWMagazyn().ZwrocStanNaLadzie(artId, nrMagazynu));
                    // ilosc 10 with 6 available reserves 6, leaving brak 4. Negative availability
                    // reserves 0.
                    decimal zarezerwowano = Math.Max(0, Math.Min(ilosc, dostepne));
                    decimal brak = ilosc - zarezerwowano;
                    // The counter marker also goes on the pending position.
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
                        // This is capped by the reserved quantity, so when nothing is reserved
                        // there is no regeneration position.
                        decimal iloscReg = Math.Max(0, Math.Min(zarezerwowano, Dostepne(artIdReg, nrMagazynu)));
                        if (iloscReg > 0)
                        {
                            decimal kurs = KursExportowy.ZwrocKursyExportowe()[nrWaluty];
                            decimal cenaReg = Math.Round(Baza.Wartosc("SELECT cena_detaliczna FROM artykul WHERE art_id = @p0", artIdReg).ToDecimal() / kurs, 2, MidpointRounding.AwayFromZero);
                            decimal zakupReg = Math.Round(Baza.Wartosc("SELECT cena_zakupu_fifo FROM stan_magazynowy WHERE art_id = @p0 AND nr_magazynu = @p1", artIdReg, nrMagazynu).ToDecimal() / kurs, 2, MidpointRounding.AwayFromZero);
                            // Rigid price, no discount and no name; uwagi is copied.
                            int pozIdReg = DodajPozycje(rezId, artIdReg, iloscReg, cenaReg, Math.Round(cenaReg * kurs, 2, MidpointRounding.AwayFromZero), 0, 'T', uzytId, docelowo, "", uwagi, 0, cenaReg, zakupReg, null);
                            Zarezerwuj(artIdReg, nrMagazynu, iloscReg);
                            // iloscReg > 0 implies a reserved main position, so pozId is set here.
                            Baza.Polecenie("UPDATE pozycja SET reg_id = @p0 WHERE poz_id = @p1", pozIdReg, pozId);
                            regeneracja = pozIdReg + "|" + Liczba(iloscReg) + "|" + artIdReg;
                        }
                    }

                    string oczekujaca = "0|0";
                    // When both flags are set, pending wins over lost sale.
                    if (brak > 0 && zamowienieOczekujace)
                    {
                        int dokOczId = DokumentOczekujacy(kontrId, filiaId, nrMagazynu, nrWaluty, uzytId);
                        // id_powiazanej = rezId and Zarezerwuj is not called: pending positions
                        // hold no stock.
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
                    // The lock must come before the read below.
                    ZablokujStanySkladnikow(artId, nrMagazynu);
                    DataTable skladniki = Baza.Tabela("SELECT z.art_id_skladnika, z.ilosc, COALESCE(s.stan_calkowity - s.stan_rezerwacji - s.stan_wz, 0) AS dostepne, "
                        + "COALESCE(s.cena_zakupu_fifo, 0) AS cena_zakupu FROM zestaw_skladnik z "
                        + "LEFT JOIN stan_magazynowy s ON s.art_id = z.art_id_skladnika AND s.nr_magazynu = @p1 WHERE z.art_id_zestawu = @p0", artId, nrMagazynu);
                    // A set with no components reserves nothing.
                    decimal zestawow = skladniki.Rows.Count == 0 ? 0 : ilosc;
                    decimal kosztPLN = 0;
                    foreach (DataRow dr in skladniki.Rows)
                    {
                        // The scarcest component sets the limit. A component without a stock row
                        // allows 0.
                        zestawow = Math.Min(zestawow, Math.Floor((decimal)dr["dostepne"] / (decimal)dr["ilosc"]));
                        // Per-set cost example: A 2 × 10.00 + B 5 × 4.00 = 40.00.
                        kosztPLN += (decimal)dr["cena_zakupu"] * (decimal)dr["ilosc"];
                    }
                    // Returns "0|0", not the error marker.
                    if (zestawow <= 0)
                        return new[] { "0|0" };
                    // The reservation's own kurs converts the cost and sets cena_pln.
                    decimal kurs = (decimal)Baza.Wartosc("SELECT kurs FROM dokument_mag WHERE dokmag_id = @p0", rezId);
                    decimal cenaZakupu = Math.Round(kosztPLN / kurs, 2, MidpointRounding.AwayFromZero);
                    int pozId = DodajPozycje(rezId, artId, zestawow, cena, Math.Round(cena * kurs, 2, MidpointRounding.AwayFromZero), rabat, sztywnaCena, uzytId, docelowo, zmienionaNazwa, uwagi, 0, cena, cenaZakupu, null);
                    foreach (DataRow dr in skladniki.Rows)
                    {
                        int artIdSkladnika = (int)dr["art_id_skladnika"];
                        decimal iloscSkladnika = zestawow * (decimal)dr["ilosc"];
                        // Component rows carry no price. poz_id_zestawu ties them to the set row,
                        // and they are the ones that hold the stock.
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
                // Any exception gives 0.
                return Baza.Transakcja(() => NowyDokument("X", "RZ", kontrId, nrWaluty, filiaId, nrMagazynu, uzytId));
            }
            catch (Exception)
            {
                return 0;
            }
        }

        private static decimal Dostepne(int artId, int nrMagazynu)
        {
            // FOR UPDATE locks the row until the caller's transaction ends. The result can be
            // negative, so callers clamp it with Math.Max(0, ...).
            return Baza.Wartosc("SELECT stan_calkowity - stan_rezerwacji - stan_wz FROM stan_magazynowy WHERE art_id = @p0 AND nr_magazynu = @p1 FOR UPDATE", artId, nrMagazynu).ToDecimal();
        }

        // Blokada wierszy stanow skladnikow zestawu przed ich odczytem (jak w Dostepne)
        private static void ZablokujStanySkladnikow(int artIdZestawu, int nrMagazynu)
        {
            Baza.Tabela("SELECT 1 FROM stan_magazynowy s JOIN zestaw_skladnik z ON z.art_id_skladnika = s.art_id WHERE z.art_id_zestawu = @p0 AND s.nr_magazynu = @p1 FOR UPDATE OF s", artIdZestawu, nrMagazynu);
        }

        private static void Zarezerwuj(int artId, int nrMagazynu, decimal ilosc)
        {
            // A negative quantity releases stock. Without a stock row nothing changes.
            Baza.Polecenie("UPDATE stan_magazynowy SET stan_rezerwacji = stan_rezerwacji + @p0 WHERE art_id = @p1 AND nr_magazynu = @p2", ilosc, artId, nrMagazynu);
        }

        // Pozycja dokumentu; marza od ceny zakupu. idPowiazanej = RZ koszyka dla pozycji oczekujacej
        private static int DodajPozycje(int dokmagId, int artId, decimal ilosc, decimal cena, decimal cenaPLN, decimal rabat, char sztywnaCena, int uzytId, char docelowo, string zmienionaNazwa, string uwagi, int znacznik, decimal cenaBezWyprzedazy, decimal cenaZakupu, int? idPowiazanej)
        {
            // Margin example: cena 100 with purchase price 80 gives 20.00, and cena 0 gives 0. The
            // discount is stored as its absolute value.
            return (int)Baza.Wartosc("INSERT INTO pozycja (dokmag_id, art_id, ilosc, cena, cena_pln, rabat_procentowy, docelowo, zmieniona_nazwa, sztywna_cena, uwagi, znacznik, "
                + "uzyt_id, id_powiazanej, marza_wz, cena_zakupu, cena_bez_wyprzedazy) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15) RETURNING poz_id",
                dokmagId, artId, ilosc, cena, cenaPLN, Math.Abs(rabat), docelowo.ToString(), zmienionaNazwa ?? "", sztywnaCena.ToString(), uwagi ?? "", znacznik,
                uzytId, idPowiazanej, cena == 0 ? 0 : Math.Round((cena - cenaZakupu) / cena * 100, 2, MidpointRounding.AwayFromZero), cenaZakupu, cenaBezWyprzedazy);
        }

        // Naglowek dokumentu magazynowego z kolejnym numerem "RZ/n/rok" (kurs z aktualnej tabeli kursow)
        private static int NowyDokument(string typ, string numeracja, int kontrId, int nrWaluty, int filiaId, int nrMagazynu, int uzytId)
        {
            return (int)Baza.Wartosc("INSERT INTO dokument_mag (typ, numer, filia_id, nr_magazynu, kontr_id, nr_waluty, kurs, tabela_kursu_id, uzyt_id) "
                + "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8) RETURNING dokmag_id",
                typ, Baza.KolejnyNumer(numeracja), filiaId, nrMagazynu, kontrId, nrWaluty,
                KursExportowy.ZwrocKursyExportowe()[nrWaluty], KursExportowy.TabelaId, uzytId);
        }

        // Dokument pozycji oczekujacych (typ 'O') kontrahenta w filii i magazynie; zaklada go, gdy go nie ma
        internal static int DokumentOczekujacy(int kontrId, int filiaId, int nrMagazynu, int nrWaluty, int uzytId)
        {
            // With several 'O' documents the lowest id is reused. New ones are numbered in the ZO
            // series.
            int dokId = Baza.Wartosc("SELECT min(dokmag_id) FROM dokument_mag WHERE typ = 'O' AND kontr_id = @p0 AND filia_id = @p1 AND nr_magazynu = @p2", kontrId, filiaId, nrMagazynu).ToInt();
            return dokId != 0 ? dokId : NowyDokument("O", "ZO", kontrId, nrWaluty, filiaId, nrMagazynu, uzytId);
        }

        private static string Liczba(decimal d)
        {
            // Dot separator, at most 2 decimals and no trailing zeros: 2.50 gives "2.5", and 3
            // gives "3".
            return d.ToString("0.##", CultureInfo.InvariantCulture);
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
                    // Set components are left out because they follow their set row. Sorting
                    // decides which group stays, e.g. F stays on the reservation while G and N get
                    // new RZ.
                    DataTable grupy = Baza.Tabela("SELECT DISTINCT docelowo FROM pozycja WHERE dokmag_id = @p0 AND poz_id_zestawu IS NULL "
                        + "ORDER BY docelowo", rezerwacjaId);
                    foreach (DataRow dr in grupy.Rows)
                    {
                        string kod = dr["docelowo"].ToString();
                        int dokId = rezerwacjaId;
                        if (wynik.Count > 0)
                        {
                            // The header is copied with a new number. dokmag_id_zrodla marks the
                            // source, so SkasujRezerwacje then refuses the original.
                            dokId = (int)Baza.Wartosc("INSERT INTO dokument_mag (typ, numer, filia_id, nr_magazynu, kontr_id, nr_waluty, kurs, "
                                + "tabela_kursu_id, skonto, uwagi, drukowanie_uwag, zbiorcze_wydanie, znacznik_mag, rsp_typ, uwagi_dla_magazynu, "
                                + "wydruk_technologiczny, linia_dostawy, dostawa_id, trasa_id, reklamowa, external_id, dokmag_id_zrodla, uzyt_id) "
                                + "SELECT typ, @p1, filia_id, nr_magazynu, kontr_id, nr_waluty, kurs, tabela_kursu_id, skonto, uwagi, "
                                + "drukowanie_uwag, zbiorcze_wydanie, znacznik_mag, rsp_typ, uwagi_dla_magazynu, wydruk_technologiczny, "
                                + "linia_dostawy, dostawa_id, trasa_id, reklamowa, external_id, dokmag_id, @p2 "
                                + "FROM dokument_mag WHERE dokmag_id = @p0 RETURNING dokmag_id",
                                rezerwacjaId, Baza.KolejnyNumer("RZ"), uzytId);
                            // Stock reservations do not change, because the copy keeps
                            // nr_magazynu.
                            Baza.Polecenie("UPDATE pozycja SET dokmag_id = @p1 WHERE dokmag_id = @p0 AND docelowo = @p2 AND poz_id_zestawu IS NULL",
                                rezerwacjaId, dokId, kod);
                            // This must follow the previous move: components go to wherever their
                            // set row already is.
                            Baza.Polecenie("UPDATE pozycja SET dokmag_id = @p1 WHERE dokmag_id = @p0 "
                                + "AND poz_id_zestawu IN (SELECT poz_id FROM pozycja WHERE dokmag_id = @p1)", rezerwacjaId, dokId);
                        }
                        // The priority is applied to the original too.
                        Baza.Polecenie("UPDATE dokument_mag SET priorytet_id = @p1 WHERE dokmag_id = @p0", dokId, priorytetId);
                        wynik.Add(dokId + "|" + kod);
                    }
                    return wynik.ToArray();
                });
            }
            catch (NpgsqlException)
            {
                // Only NpgsqlException gives null; other exceptions propagate.
                return null;
            }
        }

        // Usuwa rezerwacje (pozycje i naglowek) i zwalnia jej stany; odmawia, gdy z rezerwacji powstaly juz dokumenty.
        // anulowanie = true: uzytkownik anulowal koszyk, usuwane sa tez powiazane pozycje oczekujace (inaczej zostaja, bez powiazania)
        public bool SkasujRezerwacje(int rezerwacjaId, int uzytId, int filiaId, bool anulowanie)
        {
            // 0 means there is nothing to delete and counts as success.
            if (rezerwacjaId == 0)
                return true;
            return Baza.Transakcja(() =>
            {
                // Positions attached to a sales document also block deletion.
                if (Baza.Wartosc("SELECT EXISTS (SELECT 1 FROM dokument_mag WHERE dokmag_id_zrodla = @p0) OR " +
                    "EXISTS (SELECT 1 FROM pozycja WHERE dokmag_id = @p0 AND doksp_id IS NOT NULL)", rezerwacjaId).Equals(true))
                    return false;
                // This must run before the deletes, since it sums the positions still present.
                ZwolnijStan("p.dokmag_id = @p0", rezerwacjaId);
                // This class never reserves stock for pending positions, so nothing is released
                // for them.
                Baza.Polecenie(anulowanie ? "DELETE FROM pozycja WHERE id_powiazanej = @p0" : "UPDATE pozycja SET id_powiazanej = NULL WHERE id_powiazanej = @p0", rezerwacjaId);
                Baza.Polecenie("DELETE FROM pozycja WHERE dokmag_id = @p0", rezerwacjaId);
                // Only a header of type 'X' is removed.
                Baza.Polecenie("DELETE FROM dokument_mag WHERE dokmag_id = @p0 AND typ = 'X'", rezerwacjaId);
                return true;
            });
        }

        // Czy kontrahent ma pozycje zamowien oczekujacych na ten artykul
        public bool SprawdzOczekujace(int kontrId, int artId)
        {
            return (bool)Baza.Wartosc("SELECT EXISTS (SELECT 1 FROM pozycja p JOIN dokument_mag d ON d.dokmag_id = p.dokmag_id " +
                "WHERE d.typ = 'O' AND d.kontr_id = @p0 AND p.art_id = @p1)", kontrId, artId);
        }

        // Usuwa pozycje zestawu razem ze skladnikami (poz_id_zestawu) i zwalnia rezerwacje skladnikow
        public bool UsunPozycjeZestawZRezerwacji(int artId, int pozId, int nrMagazynu, decimal ilosc, int uzytId, int rezerwacjaId, int filiaId)
        {
            return Baza.Transakcja(() =>
            {
                // This runs before the delete. The set row itself is skipped by rodzaj 'Z', and
                // its components release their stock.
                ZwolnijStan("p.poz_id = @p0 OR p.poz_id_zestawu = @p0", pozId);
                // True when anything was deleted.
                return Baza.Polecenie("DELETE FROM pozycja WHERE poz_id = @p0 OR poz_id_zestawu = @p0", pozId) > 0;
            });
        }

        // Usuwa pozycje rezerwacji i zwalnia jej stan; pozIdReg > 0: razem z powiazana pozycja wkladu regeneracyjnego
        public bool UsunPozycjeZRezerwacji(int artId, int pozId, int nrMagazynu, decimal ilosc, int uzytId, int rezerwacjaId, int pozIdReg, int filiaId)
        {
            return Baza.Transakcja(() =>
            {
                ZwolnijStan("p.poz_id IN (@p0, @p1)", pozId, pozIdReg);
                // Other rows' references to the deleted positions are cleared first.
                Baza.Polecenie("UPDATE pozycja SET reg_id = NULL WHERE reg_id IN (@p0, @p1)", pozId, pozIdReg);
                return Baza.Polecenie("DELETE FROM pozycja WHERE poz_id IN (@p0, @p1)", pozId, pozIdReg) > 0;
            });
        }

        // Nazwa trasy (linia dostawy) rezerwacji; null gdy brak
        public string ZwrocTraseRezerwacji(int rezerwacjaId)
        {
            return (string)Baza.Wartosc("SELECT linia_dostawy FROM dokument_mag WHERE dokmag_id = @p0", rezerwacjaId);
        }

        // Zmniejsza stan_rezerwacji o ilosci wybranych pozycji (w magazynie ich dokumentu); pozycja zestawu nie rezerwuje, rezerwuja jej skladniki
        private static void ZwolnijStan(string warunek, params object[] parametry)
        {
            // Each position's own document warehouse is used, not the caller's nrMagazynu.
            // Positions are summed per article, so 2 + 3 of one article release 5 at once. warunek
            // becomes part of the SQL text, and its values go through parametry.
            Baza.Polecenie("UPDATE stan_magazynowy s SET stan_rezerwacji = s.stan_rezerwacji - r.ilosc FROM (SELECT p.art_id, d.nr_magazynu, sum(p.ilosc) AS ilosc " +
                "FROM pozycja p JOIN dokument_mag d ON d.dokmag_id = p.dokmag_id JOIN artykul a ON a.art_id = p.art_id " +
                "WHERE a.rodzaj <> 'Z' AND (" + warunek + ") GROUP BY p.art_id, d.nr_magazynu) r WHERE s.art_id = r.art_id AND s.nr_magazynu = r.nr_magazynu", parametry);
        }
    }
}
