using System;

namespace SelroTro.Zwrotnica
{
    public class ZWPozycje
    {
        public WynikOperacji AktualizujPowiazaniePozycjiZDostawaIAktualizujMarze(int pozId, int? pozIdPz, int uzytId)
        {
            throw new NotImplementedException();
        }

        public bool EdytujPozycjeRezerwacji(int pozId, decimal cena, decimal rabat, char docelowo, string zmienionaNazwa, char sztywnaCena, int uzytId, bool lada)
        {
            throw new NotImplementedException();
        }

        public bool EdytujPozycjeRezerwacjiMulti(string[] listaDane, char docelowo, char sztywnaCena, int uzytId)
        {
            throw new NotImplementedException();
        }

        public void EdytujRZOczek(int pozId, string uwagi, decimal ilosc, decimal cena, decimal rabat, char docelowo, string nazwa, bool x, int uzytId, string sztywnaCena, char y)
        {
            throw new NotImplementedException();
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

        public bool UsunPozycjeOczekujaca(int pozId, int uzytId, int filiaId)
        {
            throw new NotImplementedException();
        }

        public string ZwrocNumerDokumentuZrodlaSprzedazyPozycji(int pozId)
        {
            throw new NotImplementedException();
        }
    }
}
