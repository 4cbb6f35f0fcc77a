/*
 * Drives the basket form and the sales data layer against the test database. Cases cover adding a
 * position through its modal windows, declining an article with priority substitutes, and deriving
 * prices per contractor, discount profile and currency. They also cover what reservation does when
 * stock is short, partly available, carries a regeneration article or is a set. Helpers at the end
 * answer modal windows by title, build basket positions and run scalar queries. Database state
 * persists from step to step within a test, so later assertions rely on what earlier reservations
 * changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelroTro.Artykuly;
using SelroTro.Komponenty.TreeList;
using SelroTro.ObiektyDanych;
using SelroTro.Sprzedaz;
using SelroTro.Zwrotnica;
using Xunit;
using static SelroTro.Tests.Pomocnik;

namespace SelroTro.Tests
{
    // Dodanie pozycji (F2): wybor artykulu, wlasciwosci pozycji, rezerwacja w magazynie; ceny pozycji i braki stanu
    public class DodawanieTests
    {
        [Fact]
        public void NowaPozycjaDlaKontrahentaRezerwujeIPodsumowuje()
        {
            FmWlasciwosciPozycji.docelowo_save = ""; // ostatni wybor "docelowo" pamietany statycznie z innych testow
            // An empty argument array opens the basket without a reservation id, unlike the
            // document tests, which pass one.
            FmKoszyk koszyk = Program.UtworzKoszyk(new string[0]);
            koszyk.Show();
            Pole<ComboBox>(koszyk, "ComboboxMagazyn").SelectedValue = 1;
            decimal rezerwacjaPrzed = Stan(1);
            // Setting the contractor raises its remarks window, and the new-position click raises
            // the article list and then the properties window. Their titles are collected in that
            // order.
            List<string> okna = Odpowiadaj(() => koszyk.UstawKontekstKontrahenta(1, "AUTO-MAX"));
            okna.AddRange(Odpowiadaj(() => Wywolaj(koszyk, "OnButtonNowaPozycjaClick", null, EventArgs.Empty)));

            Assert.Equal(new[] { "Uwagi kontrahenta", "Artykuły - AUTO-MAX (Auto-Max Sp. z o.o., Kraków)", "Właściwości pozycji" }, okna);
            ContainerListView lista = Pole<ContainerListView>(koszyk, "ContainerListViewKoszyk");
            Assert.Equal(1, lista.Items.Count);
            CLArtykulWKoszyku poz = (CLArtykulWKoszyku)lista.Items[0].Tag;
            Assert.Equal(1, poz.Artykul.Art_id);
            Assert.Equal(3m, poz.Ilosc);
            Assert.Equal(38m, poz.Cena); // 40 - 5% rabatu kontrahenta na BOS
            Assert.Equal(5m, poz.Rabat);
            Assert.Equal('F', poz.Docelowo);
            Assert.Equal(34.21m, Math.Round(poz.MarzaWz, 2)); // (38 - FIFO 25) / 38
            // Net is 3 x 38 = 114, and gross is 114 x 1.23 = 140.22. The discount box is gross: 3
            // x (49.20 - 46.74) = 7.38.
            Assert.Equal(Kwota(140.22m), Pole<TextBox>(koszyk, "tbBruttoDostepne").Text);
            Assert.Equal(Kwota(114m), Pole<TextBox>(koszyk, "tbNettoPLNDostepne").Text);
            Assert.Equal(Kwota(7.38m), Pole<TextBox>(koszyk, "tbRabatDostepne").Text);
            Assert.Equal("1", Pole<TextBox>(koszyk, "tbLiczbaPozycjiDostepne").Text);

            // Reserving raises the article's reserved stock by exactly the entered quantity.
            Assert.Equal(rezerwacjaPrzed + 3, Stan(1));
            // The position sits on the basket's own RZ-numbered type 'X' document for contractor
            // 1. Numeric columns go through Convert.ToInt32 so boxed values equal the int literals
            // whatever the column width.
            Assert.Equal(new object[] { "X", 1, koszyk.RezerwacjaId }, Baza.Tabela("SELECT d.typ, d.kontr_id, d.dokmag_id FROM pozycja p "
                + "JOIN dokument_mag d ON d.dokmag_id = p.dokmag_id WHERE p.poz_id = @p0 AND d.numer LIKE 'RZ/%'", poz.PozId).Rows[0].ItemArray
                .Select(o => o is string ? o : (object)Convert.ToInt32(o)).ToArray());
            Assert.Equal(38m, Baza.Wartosc("SELECT cena FROM pozycja WHERE poz_id = @p0 AND ilosc = 3 AND rabat_procentowy = 5 AND docelowo = 'F'", poz.PozId));
            koszyk.Dispose();
        }

        [Fact]
        public void DodanieBezOknaNiezapisanejPozycjiNieDodajeDoListy()
        {
            FmKoszyk koszyk = Program.UtworzKoszyk(new string[0]);
            CLArtykul filtr = CLArtykul.ZwrocArtykul(2, 0, 1, true, 1);
            using (Pomocnik.Odpowiadaj(DialogResult.No)) // "posiada priorytetowe zamienniki, czy napewno dodac?": Nie
                Assert.False(koszyk.RobWszystkoBezWyswietlaniaOkien(ref filtr, false, 1, false, false));

            Assert.Contains("Wybrany artykuł posiada priorytetowe zamienniki, czy napewno chcesz dodać artykuł do koszyka?", Pomocnik.Okna);
            Assert.Empty(Pole<ContainerListView>(koszyk, "ContainerListViewKoszyk").Items);
            koszyk.Dispose();
        }

        [Fact]
        public void CenaPozycjiZRabatuKontrahentaProfiluIWaluty()
        {
            CLArtykulWKoszyku detal = Pozycja(1, 0, 1, "K", null);
            Assert.Equal(40m, detal.Cena);
            Assert.Equal(49.20m, detal.CenaBrutto);
            // The minimum-margin price is FIFO / (1 - margin), so 25 / 0.9 = 27.777, rounded to
            // 27.78.
            Assert.Equal(27.78m, detal.CenaMarzaMinimalna); // FIFO 25 przy marzy min. 10%
            Assert.Equal(38m, Pozycja(1, 1, 1, "K", null).Cena);
            Assert.Equal(34m, Pozycja(1, 1, 1, "K", 2).Cena); // profil Hurt: BOS 15%

            CLArtykulWKoszyku zmiana = Pozycja(1, 0, 1, "K", null);
            zmiana.OdswiezDaneArtykulu(CLKontrahent.ZaladujKontrahenta(1), true, 1); // profil Warsztaty: BOS 10%
            Assert.Equal(36m, zmiana.Cena);
            // With a fixed price, reloading for another contractor keeps 36 instead of applying
            // that contractor's discount.
            zmiana.SztywnaCena = true;
            zmiana.OdswiezDaneArtykulu(CLKontrahent.ZaladujKontrahenta(4), true);
            Assert.Equal(36m, zmiana.Cena);

            CLArtykulWKoszyku eksport = Pozycja(1, 4, 2, "U", null);
            Assert.Equal(9.30m, eksport.Cena); // 40 zl / 4.30
            Assert.Equal(9.30m, eksport.CenaBrutto); // bez VAT poza krajem
            // Converting back gives 9.30 x 4.30 = 39.99, one grosz lost to rounding 40 / 4.30.
            Assert.Equal(39.99m, eksport.ZwrocCenePLN());

            // wyprzedaz bez rabatu; cena bez wyprzedazy z rabatem profilu (NGK 10%)
            CLArtykulWKoszyku wyprzedaz = Pozycja(11, 0, 1, "K", 2);
            Assert.Equal(0m, wyprzedaz.Rabat);
            Assert.Equal(85.50m, wyprzedaz.CenaBezWyprzedazy);

            // Stores 40 and 0 so that PrzywrocStaraCeneRabat can bring them back at the end.
            detal.ZapamietajCeneRabat();
            detal.UstawRabat(10, true, false);
            Assert.Equal(36m, detal.Cena);
            // A 10% discount gives net 36, and the gross discount is 49.20 - 44.28 = 4.92.
            Assert.Equal(4.92m, detal.RabatBrutto);
            detal.ZaokraglanieBrutto = true;
            detal.CenaBrutto = 41m;
            // With gross rounding on, 41 / 1.23 = 33.333, rounded to 33.33, and the discount
            // becomes (40 - 33.33) / 40 = 16.675%, rounded to 16.68.
            Assert.Equal(33.33m, detal.Cena);
            Assert.Equal(16.68m, detal.Rabat);
            detal.Ilosc = 3;
            Assert.Equal(122.99m, detal.WartoscBrutto(0)); // od netto: 99.99 * 1.23
            Assert.Equal(123m, detal.WartoscBrutto(1)); // od brutto: 41 * 3
            // VAT in mode 0 is 122.99 - 99.99 = 23. Retail gross below is 49.20 x 3 = 147.60.
            Assert.Equal(23m, detal.WartoscVAT(0));
            Assert.Equal(147.60m, detal.WartoscDetalBrutto(0));
            detal.UstawRabatBrutto(9.20m, true);
            // A gross discount of 9.20 from 49.20 leaves gross 40.
            Assert.Equal(40m, detal.CenaBrutto);
            detal.WyliczCeneMarza(20);
            // A 20% margin on FIFO 25 gives 25 / 0.8 = 31.25.
            Assert.Equal(31.25m, detal.Cena);
            detal.PrzywrocStaraCeneRabat();
            Assert.Equal(40m, detal.Cena);

            detal.Cena = 44m; // powyzej detalicznej: rabat 0 bez wyliczania ujemnego
            Assert.Equal(0m, detal.Rabat);
            CLArtykulWKoszyku reg = CLArtykulWKoszyku.DodajRegeneracje(Pozycja(4, 1, 1, "K", null), 5, 77, 0, 2, "K", 1);
            Assert.True(reg.Regeneracja && reg.SztywnaCena);
            Assert.Equal(150m, reg.Cena);
        }

        [Fact]
        public void BrakStanuSprzedazUtraconaOczekujaceBezAkcji()
        {
            ZWSprzedaz zws = new ZWSprzedaz();
            int rez = zws.UtworzRezerwacje(1, 1, 1, 1, 1);
            // Reservation id 0 yields a single 'B|0|0' row.
            Assert.Equal(new[] { "B|0|0" }, Rezerwuj(0, 14, 1, false, false));

            // brak calkiem: utracona -> bez pozycji, oczekujace -> tylko pozycja oczekujaca, bez akcji -> nic
            Assert.Equal(new[] { "0|0", "0|0|0", "0|0" }, Rezerwuj(rez, 14, 3, true, false));
            // The lost sale is stored with article, quantity and the reservation id.
            Assert.Equal(1, Liczba("SELECT count(*) FROM sprzedaz_utracona WHERE art_id = 14 AND ilosc = 3 AND dokmag_id = " + rez));
            string[] ocz = Rezerwuj(rez, 14, 2, false, true);
            Assert.Equal("0|0", ocz[0]);
            // The waiting position goes on a type 'O' document linked through id_powiazanej to the
            // reservation. Its id is the first field of the third result row.
            Assert.Equal(1, Liczba("SELECT count(*) FROM pozycja p JOIN dokument_mag d ON d.dokmag_id = p.dokmag_id "
                + "WHERE d.typ = 'O' AND p.poz_id = " + ocz[2].Split('|')[0] + " AND p.id_powiazanej = " + rez + " AND p.ilosc = 2"));
            Assert.Equal(new[] { "0|0", "0|0|0", "0|0" }, Rezerwuj(rez, 14, 1, false, false));
            // None of the three article-14 calls placed a position on the reservation itself.
            Assert.Equal(0, Liczba("SELECT count(*) FROM pozycja WHERE dokmag_id = " + rez));

            // czesciowo: rezerwacja dostepnego, reszta oczekujaca
            decimal dostepne = Dostepne(8);
            // Asks for one more than is free. The first row's second field is the reserved amount,
            // the third row's second field is the 1 left waiting, and free stock drops to 0.
            string[] czesc = Rezerwuj(rez, 8, dostepne + 1, false, true);
            Assert.Equal(dostepne.ToString("0.##"), czesc[0].Split('|')[1]);
            Assert.Equal("1", czesc[2].Split('|')[1]);
            Assert.Equal(0, Liczba("SELECT stan_calkowity - stan_rezerwacji FROM stan_magazynowy WHERE art_id = 8 AND nr_magazynu = 1"));

            // regeneracja rezerwowana razem z artykulem
            decimal kaucjePrzed = Stan(5);
            string[] alt = Rezerwuj(rez, 4, 1, false, false);
            string[] reg = alt[1].Split('|');
            // Article 4 brings regeneration article 5. The second row holds that position's id,
            // quantity 1 and article 5, and the main position's reg_id points at it.
            Assert.Equal(new[] { "1", "5" }, new[] { reg[1], reg[2] });
            Assert.Equal(kaucjePrzed + 1, Stan(5));
            Assert.Equal(Convert.ToInt32(reg[0]), Liczba("SELECT reg_id FROM pozycja WHERE poz_id = " + alt[0].Split('|')[0]));

            // zestaw rezerwuje skladniki
            decimal filtryPrzed = Stan(2);
            // Reserving 2 of set 6 reserves 2 of article 2 and creates two positions pointing at
            // the set position through poz_id_zestawu.
            string[] zestaw = zws.RezerwacjaZestawuNaMagazynie(6, 1, 2, 1, 85m, rez, 5.56m, 'N', 1, 'F', "", "", 1, false);
            Assert.Equal("2", zestaw[0].Split('|')[1]);
            Assert.Equal(filtryPrzed + 2, Stan(2));
            Assert.Equal(2, Liczba("SELECT count(*) FROM pozycja WHERE poz_id_zestawu = " + zestaw[0].Split('|')[0]));

            zws.PrzypiszPozycjaPromocja(Convert.ToInt32(alt[0].Split('|')[0]), true, 1);
            // The promotion flag shows as znacznik 4 on the position.
            Assert.Equal(4, Liczba("SELECT znacznik FROM pozycja WHERE poz_id = " + alt[0].Split('|')[0]));
        }

        /// <summary>
        /// Only reservation, article, quantity and the lost-sale and waiting switches vary; every
        /// other argument stays fixed.
        /// </summary>
        private static string[] Rezerwuj(int rez, int artId, decimal ilosc, bool utracona, bool oczekujace)
        {
            return new ZWSprzedaz().RezerwacjaArtykuluNaMagazynie(artId, 1, ilosc, utracona, oczekujace, 1, 10m, 10m, rez, 1, 0, 'N', 1, 'F', "", "", 1, false, false, 10m, false, 5m);
        }

        /// <summary>
        /// kontrId 0 is a position with no contractor, and nrWaluty feeds both the article lookup
        /// and the position. Passing kraj "U" gives the no-VAT case.
        /// </summary>
        private static CLArtykulWKoszyku Pozycja(int artId, int kontrId, int nrWaluty, string kraj, int? profil)
        {
            return new CLArtykulWKoszyku(CLArtykul.ZwrocArtykul(artId, kontrId, nrWaluty, true, 1), 1, 'F', "", nrWaluty, "Z", 0, 0, kraj,
                DateTime.Now, "", 1, 0, kontrId, 0, 0, 0, profil);
        }

        // Odpowiada na okna modalne: wybiera filtr oleju, w wlasciwosciach wpisuje ilosc 3 i zapisuje, reszta OK
        private static List<string> Odpowiadaj(Action akcja)
        {
            List<string> okna = new List<string>();
            using (Obsluguj(okno =>
            {
                // Every raised window's title is recorded, including the properties window.
                okna.Add(okno.Text);
                if (okno is FmWlasciwosciPozycji)
                {
                    ((NumericUpDown)okno.Controls.Find("edIlosc", true)[0]).Value = 3;
                    ((Button)okno.Controls.Find("btZapisz", true)[0]).PerformClick();
                    // The Save click answers this window, so the generic OK below is skipped.
                    return;
                }
                if (okno is FmArtykuly)
                    ((FmArtykuly)okno).ArtNaPoczatek = "BOS0986452041";
                okno.DialogResult = DialogResult.OK;
            }))
                akcja();
            return okna;
        }

        private static string Kwota(decimal d)
        {
            // Formats with space-separated thousands so the text compares equal to the summary
            // boxes.
            return d.ToString("# ### ##0.00");
        }

        private static int Liczba(string sql)
        {
            // Convert accepts bigint counts and int columns alike.
            return Convert.ToInt32(Baza.Wartosc(sql));
        }
    }
}
