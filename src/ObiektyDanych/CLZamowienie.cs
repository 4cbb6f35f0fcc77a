/*
 * Creates a supplier order header and adds line items to it. The constructor picks the main
 * warehouse of the currently selected branch. ZapiszZamowienie takes the next ZD number, inserts
 * the header and stores Numer and Zam_id on the object. Line items go in through the static
 * DodajPozycjeDoZamowienia using that Zam_id, and Usun also relies on it, so both belong after
 * ZapiszZamowienie.
 */
using System;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;

namespace SelroTro.ObiektyDanych
{
    // Zamowienie do dostawcy (tabele zamowienie, zamowienie_pozycja)
    public class CLZamowienie
    {
        private readonly int _kontrId;
        private readonly CLUzytkownik _uzytkownik;

        /// <summary>
        /// The warehouse comes from CLOgolne.AktualnieWybranaFilia, not from kontrId; among that
        /// branch's glowny warehouses, the lowest nr_magazynu is chosen.
        /// </summary>
        public CLZamowienie(int kontrId, string skrot, CLUzytkownik uzytkownik)
        {
            _kontrId = kontrId;
            _uzytkownik = uzytkownik;
            // magazyn glowny filii, w ktorej powstaje zamowienie
            MagazynGlowny = Convert.ToInt32(Baza.Wartosc(
                "SELECT nr_magazynu FROM magazyn WHERE filia_id = @p0 AND glowny ORDER BY nr_magazynu LIMIT 1",
                CLOgolne.AktualnieWybranaFilia));
        }

        // Dodaje pozycje (status, uwagi, pozycja zrodlowa: -1 = brak) do zamowienia zamNrId
        public static void DodajPozycjeDoZamowienia(int artId, decimal ilosc, decimal cenaZakupu, string status, string uwagi, int pozIdZrodla, decimal ilSprzedazna, int zamNrId)
        {
            Baza.Polecenie("INSERT INTO zamowienie_pozycja (zam_id, art_id, ilosc, cena, status, uwagi, poz_id_zrodla, il_sprzedazna) " +
                "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
                zamNrId, artId, ilosc, cenaZakupu, status, uwagi, pozIdZrodla, ilSprzedazna);
        }

        public int MagazynGlowny { get; private set; }

        public string Numer { get; private set; }

        // Usuwa zamowienie razem z pozycjami
        public void Usun()
        {
            // Zam_id is 0 until ZapiszZamowienie has run, so on an unsaved order this DELETE
            // targets zam_id 0.
            Baza.Polecenie("DELETE FROM zamowienie WHERE zam_id = @p0", Zam_id);
        }

        public int Zam_id { get; private set; }

        // Zapisuje naglowek z kolejnym numerem ZD, zwraca zam_id
        public int ZapiszZamowienie()
        {
            return Baza.Transakcja(() =>
            {
                // The number is taken inside the same Baza.Transakcja call as the INSERT, and the
                // zam_id the lambda returns becomes the return value of ZapiszZamowienie.
                Numer = Baza.KolejnyNumer("ZD");
                Zam_id = Convert.ToInt32(Baza.Wartosc(
                    "INSERT INTO zamowienie (numer, kontr_id, nr_magazynu, uzyt_id) VALUES (@p0, @p1, @p2, @p3) RETURNING zam_id",
                    Numer, _kontrId, MagazynGlowny, _uzytkownik.Uzyt_id));
                return Zam_id;
            });
        }
    }
}
