using System;
using System.Configuration;
using System.Windows.Forms;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;
using SelroTro.Sprzedaz;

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
                koszyk.ParametrModulu = int.Parse(args[0]);
            return koszyk;
        }
    }
}
