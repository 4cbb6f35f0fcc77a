using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using SelroTro.Ogolne;

namespace SelroTro.ObiektyDanych.BraneMexCatalog
{
    // Otwiera artykul w internetowym katalogu czesci; adres z parametru KatalogAdres ({0} = id w katalogu, {1} = prefiks i indeks)
    public class BraneMexCatalogLogic : IBraneMexCatalogLogic
    {
        public void OpenArticleInOnlineCatalog(int artKatalogId, string prefiksIndeks)
        {
            string adres = string.Format(CLConfig.OdczytajWartoscGlobal("KatalogAdres"), artKatalogId, Uri.EscapeDataString(prefiksIndeks));
            try
            {
                Process.Start(adres);
            }
            catch (Exception)
            {
                // Mono pod Linuksem: przegladarka przez xdg-open; bez przegladarki pokazujemy adres zamiast przerywac program
                try
                {
                    Process.Start("xdg-open", "\"" + adres + "\"");
                }
                catch (Win32Exception)
                {
                    MessageBox.Show(adres, "Katalog");
                }
            }
        }
    }
}
