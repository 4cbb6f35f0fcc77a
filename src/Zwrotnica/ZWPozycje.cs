using System;
using System.Text.RegularExpressions;
using SelroTro.Ogolne;

namespace SelroTro.Zwrotnica
{
    public class ZWPozycje
    {
        // Cena PLN / kurs waluty dokumentu pozycji p (aktualna tabela kursow eksportowych)
        private const string KursDokumentu = "COALESCE((SELECT ke.kurs FROM kurs_eksportowy ke JOIN kurs_tabela kt ON kt.tabela_id = ke.tabela_id AND kt.aktualna " +
            "JOIN dokument_mag d ON d.nr_waluty = ke.nr_waluty WHERE d.dokmag_id = p.dokmag_id), 1)";

        // Wiaze pozycje z pozycja dostawy (PZ) albo zrywa powiazanie (null); cena zakupu z dostawy lub FIFO magazynu, od niej marza
        public WynikOperacji AktualizujPowiazaniePozycjiZDostawaIAktualizujMarze(int pozId, int? pozIdPz, int uzytId)
        {
            int zmienione = Baza.Polecenie("UPDATE pozycja p SET poz_id_pz = @p1, cena_zakupu = round(COALESCE((SELECT pz.cena_pln FROM pozycja pz WHERE pz.poz_id = @p1), " +
                "(SELECT s.cena_zakupu_fifo FROM stan_magazynowy s JOIN dokument_mag d ON d.nr_magazynu = s.nr_magazynu WHERE s.art_id = p.art_id AND d.dokmag_id = p.dokmag_id), 0) / " + KursDokumentu + ", 2), " +
                "data_modyfikacji = now() WHERE p.poz_id = @p0 AND (@p1::int IS NULL OR EXISTS (SELECT 1 FROM pozycja pz JOIN dokument_mag dz ON dz.dokmag_id = pz.dokmag_id " +
                "WHERE pz.poz_id = @p1 AND dz.typ = 'P' AND pz.art_id = p.art_id))", pozId, pozIdPz);
            if (zmienione != 1)
                return new WynikOperacji { HasError = true, Error = "Nie znaleziono pozycji albo dostawa dotyczy innego artykułu." };
            Baza.Polecenie("UPDATE pozycja SET marza_wz = CASE WHEN cena <> 0 THEN round((cena - cena_zakupu) / cena * 100, 2) ELSE 0 END WHERE poz_id = @p0", pozId);
            return new WynikOperacji();
        }

        // Zapisuje cene, rabat, docelowo, nazwe, sztywna cene i lade pozycji; cena PLN po kursie waluty dokumentu, marza od ceny zakupu
        public bool EdytujPozycjeRezerwacji(int pozId, decimal cena, decimal rabat, char docelowo, string zmienionaNazwa, char sztywnaCena, int uzytId, bool lada)
        {
            return Baza.Polecenie(
                "UPDATE pozycja p SET cena = @p1, rabat_procentowy = @p2, docelowo = @p3, zmieniona_nazwa = @p4, sztywna_cena = @p5, " +
                "cena_pln = round(@p1 * COALESCE((SELECT ke.kurs FROM kurs_eksportowy ke JOIN kurs_tabela kt ON kt.tabela_id = ke.tabela_id AND kt.aktualna " +
                "JOIN dokument_mag d ON d.nr_waluty = ke.nr_waluty WHERE d.dokmag_id = p.dokmag_id), 1), 4), " +
                "marza_wz = CASE WHEN @p1 <> 0 AND p.cena_zakupu IS NOT NULL THEN round((@p1 - p.cena_zakupu) / @p1 * 100, 2) ELSE p.marza_wz END, " +
                "znacznik = CASE WHEN @p6 THEN p.znacznik | 1 ELSE p.znacznik & ~1 END, data_modyfikacji = now() WHERE poz_id = @p0",
                pozId, cena, rabat, docelowo.ToString(), zmienionaNazwa ?? "", sztywnaCena.ToString(), lada) == 1;
        }

        // Wiersze "pozId|cena|rabat|regeneracja T/N" (cena i rabat jako tekst z ekranu); 'B' = bez zmian.
        // Regeneracji zmienia sie tylko docelowo; artykul tylko na fakture zachowuje 'F'
        public bool EdytujPozycjeRezerwacjiMulti(string[] listaDane, char docelowo, char sztywnaCena, int uzytId)
        {
            return Baza.Transakcja(() =>
            {
                foreach (string wiersz in listaDane)
                {
                    string[] pola = wiersz.Split('|');
                    bool regeneracja = pola[3] == "T";
                    decimal cena = Regex.Replace(pola[1], @"\s", "").ToDecimal();
                    decimal rabat = Regex.Replace(pola[2], @"\s", "").ToDecimal();
                    if (Baza.Polecenie("UPDATE pozycja p SET cena = CASE WHEN @p4 THEN cena ELSE @p1 END, rabat_procentowy = CASE WHEN @p4 THEN rabat_procentowy ELSE @p2 END, " +
                        "cena_pln = CASE WHEN @p4 THEN cena_pln ELSE round(@p1 * " + KursDokumentu + ", 4) END, " +
                        "marza_wz = CASE WHEN NOT @p4 AND @p1 <> 0 AND cena_zakupu IS NOT NULL THEN round((@p1 - cena_zakupu) / @p1 * 100, 2) ELSE marza_wz END, " +
                        "docelowo = CASE WHEN @p3 = 'B' OR (@p3 <> 'F' AND (SELECT tylko_faktura FROM artykul a WHERE a.art_id = p.art_id)) THEN docelowo ELSE @p3 END, " +
                        "sztywna_cena = CASE WHEN @p4 OR @p5 = 'B' THEN sztywna_cena ELSE @p5 END, data_modyfikacji = now() WHERE poz_id = @p0",
                        pola[0].ToInt(), cena, Math.Abs(rabat), docelowo.ToString(), regeneracja, sztywnaCena.ToString()) != 1)
                        return false;
                }
                return true;
            });
        }

        // Uwagi zapisuje kazdej pozycji koszyka; pozycji oczekujacej (bez rezerwacji stanu) takze ilosc, cene, rabat,
        // docelowo, nazwe (pusta gdy rowna nazwie artykulu) i sztywna cene
        public void EdytujRZOczek(int pozId, string uwagi, decimal ilosc, decimal cena, decimal rabat, char docelowo, string nazwa, bool x, int uzytId, string sztywnaCena, char y)
        {
            Baza.Transakcja(() =>
            {
                Baza.Polecenie("UPDATE pozycja SET uwagi = @p1 WHERE poz_id = @p0", pozId, uwagi);
                return Baza.Polecenie("UPDATE pozycja p SET ilosc = @p1, cena = @p2, rabat_procentowy = @p3, docelowo = @p4, "
                    + "zmieniona_nazwa = CASE WHEN a.nazwa = @p5 THEN '' ELSE @p5 END, sztywna_cena = @p6, data_modyfikacji = now() "
                    + "FROM artykul a WHERE a.art_id = p.art_id AND p.poz_id = @p0 AND p.id_powiazanej IS NOT NULL",
                    pozId, ilosc, cena, rabat, docelowo.ToString(), nazwa, sztywnaCena);
            });
        }

        // poz_id pozycji dostawy (PZ) powiazanej z pozycja; 0 = brak
        public int OdczytajPowiazanieZDostawa(int pozId)
        {
            return Baza.Wartosc("SELECT poz_id_pz FROM pozycja WHERE poz_id = @p0", pozId).ToInt();
        }

        // Cena zakupu (PLN) pozycji dostawy (PZ)
        public decimal QueryGoodsReceiptEntryPurchasePrice(int pozIdPz)
        {
            return Baza.Wartosc("SELECT cena_pln FROM pozycja WHERE poz_id = @p0", pozIdPz).ToDecimal();
        }

        // Oznacza pozycje dokumentu sprzedazy segmentem i mnoznikiem MotoProfit kontrahenta (bez segmentu nic nie zmienia)
        public void UpdatePositionMotoProfit(int dokId, string motoProfitSegment, decimal motoProfitMnoznik)
        {
            if (string.IsNullOrEmpty(motoProfitSegment))
                return;
            Baza.Polecenie("UPDATE pozycja SET motoprofit_segment = @p0, motoprofit_mnoznik = @p1 WHERE doksp_id = @p2", motoProfitSegment, motoProfitMnoznik, dokId);
        }

        // Usuwa pozycje oczekujaca (z jej zaliczka i oczekujacym wkladem regeneracyjnym); pozycje oczekujace nie rezerwuja stanu
        public bool UsunPozycjeOczekujaca(int pozId, int uzytId, int filiaId)
        {
            return Baza.Polecenie("DELETE FROM pozycja WHERE poz_id = @p0 OR poz_id = (SELECT reg_id FROM pozycja WHERE poz_id = @p0)", pozId) > 0;
        }

        // Numer dokumentu dostawy (PZ), z ktorej pochodzi pozycja; "" = brak
        public string ZwrocNumerDokumentuZrodlaSprzedazyPozycji(int pozId)
        {
            return Convert.ToString(Baza.Wartosc("SELECT d.numer FROM pozycja p JOIN pozycja pz ON pz.poz_id = p.poz_id_pz " +
                "JOIN dokument_mag d ON d.dokmag_id = pz.dokmag_id WHERE p.poz_id = @p0", pozId));
        }
    }
}
