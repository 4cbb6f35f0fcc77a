/*
 * Entry point that logs in the user named in the configuration and runs the basket form as the
 * main window. UtworzKoszyk builds that basket, and an optional first argument gives a reservation
 * id whose customer becomes the basket's context.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;
using SelroTro.Sprzedaz;
using SelroTro.Zwrotnica;

namespace SelroTro
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(UtworzKoszyk(args));
        }

        // Ustawia kontekst ERP (uzytkownik, filia) i tworzy koszyk tak jak powloka ERP
        public static FmKoszyk UtworzKoszyk(string[] args)
        {
            CLUzytkownik.Zaloguj(ConfigurationManager.AppSettings["Uzytkownik"]);
            FmKoszyk koszyk = new FmKoszyk(null);
            if (args.Length > 0)
            {
                // powloka ERP otwiera rezerwacje w kontekscie jej kontrahenta, potem przekazuje jej id
                int rezerwacjaId = int.Parse(args[0]);
                CLKontrahent kontrahent = CLKontrahent.ZaladujKontrahenta(Convert.ToInt32(Baza.Wartosc("SELECT kontr_id FROM dokument_mag WHERE dokmag_id = @p0", rezerwacjaId)));
                // A missing customer or the cash customer KontrKasaPG leaves the basket without
                // customer context, but the reservation id is passed on in every case.
                if (!kontrahent.NieIstnieje && kontrahent.Kontr_id != CLOgolne.KontrKasaPG)
                    koszyk.UstawKontekstKontrahenta(kontrahent.Kontr_id, kontrahent.Skrot + " (" + kontrahent.Fiks + ")");
                koszyk.ParametrModulu = rezerwacjaId;
            }
            return koszyk;
        }
    }
}
