/*
 * Covers two basket actions: a proforma built from checked rows, and supplier orders built from
 * rows flagged as waiting. Each test fills an empty FmKoszyk through its private
 * DodajArtykulDoListy and invokes a handler through the local Wywolaj. That helper answers every
 * window the call opens and returns their texts. The saved proforma or order rows are then read
 * back with Baza.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SelroTro.Dokumenty;
using SelroTro.Komponenty.TreeList;
using SelroTro.ObiektyDanych;
using SelroTro.Sprzedaz;
using SelroTro.Zwrotnica;
using Xunit;
using static SelroTro.Tests.Pomocnik;

namespace SelroTro.Tests
{
    // Proforma z zaznaczonych pozycji, zamowienia do dostawcow z oczekujacych
    public class ZamowieniaTests
    {
        public ZamowieniaTests()
        {
            // xUnit creates a fresh instance per test, so this login runs before every test;
            // Pozycja reads the logged-in user's Uzyt_id.
            CLUzytkownik.Zaloguj(ConfigurationManager.AppSettings["Uzytkownik"]);
        }

        [Fact]
        public void ProformaZZaznaczonychPozycji()
        {
            FmKoszyk koszyk = Koszyk(Pozycja(1, 2, false), Pozycja(2, 1, false), Pozycja(3, 4, false));
            UstawPole(koszyk, "_kontrahentCL", CLKontrahent.ZaladujKontrahenta(1, 0, true));
            ContainerListView lista = Pole<ContainerListView>(koszyk, "ContainerListViewKoszyk");
            // Highest id before the test, or 0 when the query yields null, so the query below only
            // sees proformas saved here.
            object ostatnia = Baza.Wartosc("SELECT max(proforma_id) FROM proforma") ?? 0;

            // bez zaznaczonych: komunikat, nic nie zapisano
            lista.CheckedItems.Clear();
            Assert.Equal(new[] { "Zaznacz pozycje z których utworzyć proformę" }, Wywolaj(koszyk, "ButtonUtworzProforme_Click", DialogResult.OK));

            // dwie z trzech: "Zapisz", na pytanie o usuniecie z koszyka "Nie"
            lista.Items[0].CheckBoxState = CheckState.Checked;
            lista.Items[2].CheckBoxState = CheckState.Checked;
            // The proforma window is saved through btZapisz and not counted, so the question after
            // it gets odpowiedzi[0], No.
            List<string> okna = Wywolaj(koszyk, "ButtonUtworzProforme_Click", DialogResult.No);

            Assert.Equal(new[] { "Faktura proforma", "Czy z koszyka usunąć pozycje z których została utworzona proforma?" }, okna);
            System.Data.DataTable pf = Baza.Tabela("SELECT p.proforma_id, p.numer, p.kontr_id, p.wartosc_netto, z.art_id, z.ilosc, z.wartosc_netto AS netto " +
                "FROM proforma p JOIN proforma_pozycja z USING (proforma_id) WHERE p.proforma_id > @p0 ORDER BY z.art_id", ostatnia);
            Assert.Equal(new[] { 1, 3 }, pf.Rows.Cast<System.Data.DataRow>().Select(r => (int)r["art_id"]));
            Assert.Equal(1, (int)pf.Rows[0]["kontr_id"]);
            Assert.Matches(@"^PF/\d+/\d{4}$", (string)pf.Rows[0]["numer"]);
            // The header's net value must equal the sum of its two line values.
            Assert.Equal((decimal)pf.Rows[0]["netto"] + (decimal)pf.Rows[1]["netto"], (decimal)pf.Rows[0]["wartosc_netto"]);
            // Answering No keeps all 3 rows in the basket.
            Assert.Equal(3, lista.Items.Count);
        }

        [Fact]
        public void ZamowieniaDoDostawcowZOczekujacych()
        {
            // dostawcy: art 1 i 2 - BOSCH-DYST (101), art 3 - NGK-POLSKA (102); art 2 nie jest oczekujacy
            FmKoszyk koszyk = Koszyk(Pozycja(1, 2, true), Pozycja(2, 1, false), Pozycja(3, 4, true));

            List<string> okna = Wywolaj(koszyk, "OnToolstripButtonStworzZamowienieClick", DialogResult.OK);
            // Single asserts the call opened exactly one window; the order numbers are taken from
            // its text.
            string[] numery = Numery(okna.Single());
            Assert.StartsWith("Utworzono zamówienia o numerach: ", okna[0]);
            Assert.Contains(" do dostawcy BOSCH-DYST", okna[0]);
            Assert.Contains(" do dostawcy NGK-POLSKA", okna[0]);
            // Only waiting rows are ordered, grouped by supplier: article 1 × 2 to 101 and article
            // 3 × 4 to 102, while article 2 is left out.
            Assert.Equal(new[] { "101|1|2.00|26.0000", "102|3|4.00|7.2000" }, Pozycje(numery));

            // ponownie: pytanie KoszykZamowieniaInfo, "Tak" usuwa poprzednie i tworzy nowe
            okna = Wywolaj(koszyk, "OnToolstripButtonStworzZamowienieClick", DialogResult.Yes, DialogResult.OK);
            Assert.Equal("Dla tego koszyka utworzono już zamówienia. Czy usunąć je i utworzyć ponownie?", okna[0]);
            Assert.Empty(Pozycje(numery));
            Assert.Equal(2, Pozycje(Numery(okna[1])).Length);
        }

        private static CLArtykulWKoszyku Pozycja(int artId, decimal ilosc, bool oczekujaca)
        {
            CLArtykulWKoszyku poz = new CLArtykulWKoszyku(CLArtykul.ZwrocArtykul(artId, 1, 1, true, 1), ilosc, 'F', "", 1, "", 0, 0, "K",
                DateTime.Now, "", CLUzytkownik.Uzytkownik.Uzyt_id, 0, 1, 0, 0, 0);
            poz.ZamowienieOczekujace = oczekujaca;
            return poz;
        }

        private static FmKoszyk Koszyk(params CLArtykulWKoszyku[] pozycje)
        {
            FmKoszyk koszyk = Program.UtworzKoszyk(new string[0]);
            foreach (CLArtykulWKoszyku poz in pozycje)
                Pomocnik.Wywolaj(koszyk, "DodajArtykulDoListy", poz, false, -1, null);
            return koszyk;
        }

        // Wywoluje obsluge zdarzenia koszyka; FmProforma: "Zapisz", kolejne okna dostaja kolejne odpowiedzi; zwraca teksty okien
        private static List<string> Wywolaj(FmKoszyk koszyk, string metoda, params DialogResult[] odpowiedzi)
        {
            List<string> okna = new List<string>();
            HashSet<Form> obsluzone = new HashSet<Form>();
            using (Obsluguj(okno =>
            {
                // A form already seen returns early, so a repeated callback for it adds no text
                // and sets no answer.
                if (!obsluzone.Add(okno))
                    return;
                okna.Add(TekstOkna(okno));
                if (okno is FmProforma)
                    ((Button)okno.Controls.Find("btZapisz", true)[0]).PerformClick();
                else
                    okno.DialogResult = odpowiedzi[Math.Min(okna.Count(o => o != "Faktura proforma") - 1, odpowiedzi.Length - 1)];
            }))
                Pomocnik.Wywolaj(koszyk, metoda, null, EventArgs.Empty);
            return okna;
        }

        private static string[] Numery(string komunikat)
        {
            // Every ZD/digits/four-digit number in the message, in order of appearance.
            return Regex.Matches(komunikat, @"ZD/\d+/\d{4}").Cast<Match>().Select(m => m.Value).ToArray();
        }

        // "kontr_id|art_id|ilosc|cena" pozycji zamowien o podanych numerach
        private static string[] Pozycje(string[] numery)
        {
            // ORDER BY 1 sorts on the built string, so rows come back ordered by supplier id text;
            // the array is cast to object so params passes it as one parameter instead of
            // spreading its items.
            return Baza.Tabela("SELECT z.kontr_id || '|' || p.art_id || '|' || p.ilosc || '|' || p.cena AS w FROM zamowienie z " +
                "JOIN zamowienie_pozycja p USING (zam_id) WHERE z.numer = ANY(@p0) ORDER BY 1", (object)numery)
                .Rows.Cast<System.Data.DataRow>().Select(r => (string)r["w"]).ToArray();
        }
    }
}
