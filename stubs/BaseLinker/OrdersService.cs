// Zastepnik uslugi BaseLinker (odeslanie numerow dokumentow RZ/WZ/sprzedazy do zamowienia internetowego):
// zamiast wysylac dopisuje to, co zostaloby wyslane, do pliku baselinker.txt w katalogu danych aplikacji uzytkownika.
using System;
using System.IO;
using PBR.Integrations.BaseLinker.Services.DocumentGenerator.Model;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;

namespace PBR.Integrations.BaseLinker.Services.Service
{
    public class OrdersService
    {
        // id = doksp_id dokumentu sprzedazy (0 = jeszcze brak)
        public void GetDocumentSpAndUpdateBLInfoIfRequired(int id, OrderProcessingDocumentNumbers orderProcessingNumbers)
        {
            string numerSp = id > 0 ? Baza.Wartosc("SELECT numer FROM dokument_sp WHERE doksp_id = @p0", id) as string : null;
            File.AppendAllText(Path.Combine(CLOgolne.KatalogDanych, "baselinker.txt"),
                $"{DateTime.Now:yyyy-MM-dd HH:mm:ss}\tzamowienie {orderProcessingNumbers.ExternalId}\tRZ {orderProcessingNumbers.RZNumber} ({orderProcessingNumbers.RZNumberCreationDate:yyyy-MM-dd HH:mm})" +
                $"\tWZ {orderProcessingNumbers.WZNumber} ({orderProcessingNumbers.WZNumberCreationDate:yyyy-MM-dd HH:mm})\tdokument sprzedazy {numerSp}\r\n");
        }
    }
}
