using System;
using System.Collections.Generic;

namespace SelroTro.Ogolne
{
    public static class CLOgolne
    {
        public static int AktualnieWybranaFilia { get; set; }

        public static bool ArtykulyWKoszyku { get; set; }

        public static bool BlokadaPgNip { get; set; }

        public static bool BlokadaSplatyKartaGotowka { get; set; }

        public static decimal BlokadaSplatyKwota { get; set; }

        public static bool DokSpGotowka { get; set; }

        public static bool DrukarkaIglowa { get; set; }

        public static bool DrukujDodatkowaKopieWZTrasa { get; set; }

        public static bool DrukujKopieFaktury { get; set; }

        public static bool DrukujKopieWz { get; set; }

        public static bool IsActiveMinLogic { get; set; }

        public static bool IsIconic(IntPtr hWnd)
        {
            throw new NotImplementedException();
        }

        public static bool KalkulatorReszty { get; set; }

        public static int KontrKasaPG { get; set; }

        public static bool KontrolaRegeneracji { get; set; }

        public static bool KsztaltowanieCenyRabat { get; set; }

        public static bool ListyPrzewozowe { get; set; }

        public static MarzaNarzut MarzaNarzut { get; set; }

        public static string NazwaKomputera { get; set; }

        public static Dictionary<int, bool> ObslugaTerminaliMagazyn { get; set; }

        public static bool PokazUwagiKontrahenta { get; set; }

        public static bool PokazZadluzenieKontrahenta { get; set; }

        public static bool PowiadomienieOPobraniuPlatnosci { get; set; }

        public static int PrzeliczanieDokumentow { get; set; }

        public static bool PrzeliczSumeKontrolna(string kodKreskowy)
        {
            throw new NotImplementedException();
        }

        public static bool PytajRodzajLZDetal { get; set; }

        public static string SciezkaRaportow { get; set; }

        public static bool SetForegroundWindow(IntPtr hWnd)
        {
            throw new NotImplementedException();
        }

        public static bool ShowWindowAsync(IntPtr hWnd, int nCmdShow)
        {
            throw new NotImplementedException();
        }

        public static int SposobPodsumowania { get; set; }

        public static bool UstawFilieKontrahenta { get; set; }

        public static int UzytkownikSprzedazyId { get; set; }

        public static int WalutaDomyslna { get; set; }

        public static bool ZapamietajWystawianieDokumentowZKoszyka { get; set; }
    }
}
