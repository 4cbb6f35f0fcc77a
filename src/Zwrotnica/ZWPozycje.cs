using System;

namespace SelroTro.Zwrotnica
{
    public class ZWPozycje
    {
        public WynikOperacji AktualizujPowiazaniePozycjiZDostawaIAktualizujMarze(int pozId, int? pozIdPz, int uzytId)
        {
            throw new NotImplementedException();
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

        public bool EdytujPozycjeRezerwacjiMulti(string[] listaDane, char docelowo, char sztywnaCena, int uzytId)
        {
            throw new NotImplementedException();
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

        public int OdczytajPowiazanieZDostawa(int pozId)
        {
            throw new NotImplementedException();
        }

        public decimal QueryGoodsReceiptEntryPurchasePrice(int pozIdPz)
        {
            throw new NotImplementedException();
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

        public string ZwrocNumerDokumentuZrodlaSprzedazyPozycji(int pozId)
        {
            throw new NotImplementedException();
        }
    }
}
