/*
 * Turns reservations built straight in the database into WZ issue documents and then into invoice
 * and receipt sales documents. It works both through the basket form and through the data layer.
 * Checks cover numbering, stock moving from reserved to WZ, positions attaching by their docelowo
 * letter, print files and the order log line. The last test covers the logistics-minimum and
 * planned-shipping-date rules. Each test makes fresh reservations, so document numbers are checked
 * by pattern or as one more than the previous, never as fixed values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelroTro.Drukarki;
using SelroTro.MotoDB.LogisticMinimum.Models;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;
using SelroTro.Sprzedaz;
using SelroTro.Zwrotnica;
using Xunit;
using static SelroTro.Tests.Pomocnik;

namespace SelroTro.Tests
{
    // Tworzenie dokumentow z koszyka: WZ z rezerwacji, podpinanie pozycji do FA/PG wedlug docelowo, numeracja i wystawienie
    public class DokumentyTests
    {
        // Rezerwacja (RZ) w magazynie 1 z pozycjami (art_id, ilosc, docelowo); stan rezerwacji podniesiony jak przy rezerwowaniu
        private static int Rezerwacja(params (int art, decimal ilosc, string docelowo)[] pozycje)
        {
            int rez = Pomocnik.Rezerwacja(1, "pilne", drukowanieUwag: "T");
            foreach (var p in pozycje)
                Pozycja(rez, p.art, p.ilosc, p.docelowo);
            return rez;
        }

        private static CLDokumentSp Przygotuj(string rodzaj)
        {
            // Only invoices ('F') get today in the later date argument; other kinds pass
            // DateTime.MinValue.
            return CLDokumentSp.UtworzDokumentSpPrzygotowanie(rodzaj, 1, 1, 0, 1, DateTime.Today, "N", "", "N", 0, 1, "", rodzaj == "F" ? DateTime.Today : DateTime.MinValue, "");
        }

        [Fact]
        public void UtworzDokumentyWKoszykuWzFakturaIParagon()
        {
            int rez = Rezerwacja((1, 2, "F"), (3, 4, "G"));
            // Gives the reservation an external order id of 'BL-' plus its id, so the order log
            // line can be matched afterwards.
            Baza.Polecenie("UPDATE dokument_mag SET external_id = 'BL-' || dokmag_id WHERE dokmag_id = @p0", rez);
            // The expected stock is recorded before the documents exist. Article 1 loses 2
            // reserved and gains 2 on WZ, and article 3 moves 4 the same way.
            decimal[] stany = { Stan(1) - 2, Stan(1, "stan_wz") + 2, Stan(3) - 4, Stan(3, "stan_wz") + 4 };
            FmKoszyk koszyk;
            using (Odpowiadaj(DialogResult.OK)) // uwagi kontrahenta
            {
                koszyk = Program.UtworzKoszyk(new[] { rez.ToString() });
                koszyk.Show();
                // Processes pending messages so windows raised while showing are answered inside
                // the using block.
                Application.DoEvents();
            }
            Pole<CheckBox>(koszyk, "CheckboxDrukujSp").Checked = true;

            // szczegoly faktury i paragonu, rodzaj wydruku WZ: OK; "do zaplaty?": Tak; kopia WZ bez dodatkowej kopii dla trasy
            Parametry()["DrukujKopieWz"] = "T";
            try
            {
                using (Odpowiadaj(DialogResult.OK, DialogResult.OK, DialogResult.OK, DialogResult.Yes, DialogResult.OK))
                    Wywolaj(koszyk, "OnButtonUtworzDokumentyClick", null, EventArgs.Empty);
            }
            finally
            {
                // Restored in finally so later tests see 'N' even when the click throws.
                Parametry()["DrukujKopieWz"] = "N";
            }

            // Collects the WZ made from the reservation and issued sales documents whose positions
            // sit on that WZ. ORDER BY 1 puts FA, PG and WZ in that order, which the index checks
            // depend on.
            string[] numery = Baza.Tabela("SELECT numer FROM dokument_mag WHERE typ = 'W' AND dokmag_id_zrodla = @p0 UNION ALL "
                + "SELECT s.numer FROM dokument_sp s WHERE s.status = 'W' AND s.doksp_id IN (SELECT p.doksp_id FROM pozycja p "
                + "JOIN dokument_mag d USING (dokmag_id) WHERE d.dokmag_id_zrodla = @p0) ORDER BY 1", rez).Rows.Cast<System.Data.DataRow>().Select(r => (string)r[0]).ToArray();
            Assert.Equal(3, numery.Length);
            Assert.Matches(@"^FA/\d+/\d{4}$", numery[0]);
            Assert.Matches(@"^PG/\d+/\d{4}$", numery[1]);
            Assert.Matches(@"^WZ/\d+/\d{4}$", numery[2]);
            Assert.Equal(stany, new[] { Stan(1), Stan(1, "stan_wz"), Stan(3), Stan(3, "stan_wz") });
            // Print files are named with slashes turned into underscores, as Drukarka.Drukuj does.
            foreach (string numer in numery)
                Assert.NotEmpty(Directory.GetFiles(Drukarka.Katalog, "*" + numer.Replace('/', '_') + "_*"));
            // numer WZ odeslany do zamowienia internetowego (BaseLinker) zaraz po wydruku WZ
            Assert.Contains(File.ReadAllLines(Path.Combine(CLOgolne.KatalogDanych, "baselinker.txt")),
                l => l.Contains("zamowienie BL-" + rez + "\t") && l.Contains("\tWZ " + numery[2]) && l.EndsWith("dokument sprzedazy "));
        }

        [Fact]
        public void WzZRezerwacjiPrzenosiStanIPozycjeZWlasnymNumerem()
        {
            int rez = Rezerwacja((1, 2, "F"), (3, 4, "G"));
            decimal rez1 = Stan(1), wz1 = Stan(1, "stan_wz"), rez3 = Stan(3);
            ZWDokument zw = new ZWDokument();
            // Counts existing print files so the single new WZ print is checked as a difference.
            int wydrukow = Directory.Exists(Path.Combine(CLOgolne.KatalogDanych, "wydruki")) ? Directory.GetFiles(Path.Combine(CLOgolne.KatalogDanych, "wydruki")).Length : 0;

            string numer = zw.WydrukujUtworzWZ(rez, 1, "PC", "R", 1, true, out int wz);

            Assert.Matches(@"^WZ/\d+/\d{4}$", numer);
            Assert.Equal(numer, zw.OdczytajNrDokIExternalIdZDokumentu(wz)[0]);
            Assert.Equal("RZ/T", zw.OdczytajNrDokIExternalIdZDokumentu(rez)[0]);
            Assert.Equal(2L, Baza.Wartosc("SELECT count(*) FROM pozycja WHERE dokmag_id = @p0", wz));
            // Positions move rather than copy: 2 on the WZ and none left on the reservation.
            // count(*) is bigint, hence 2L.
            Assert.Equal(0L, Baza.Wartosc("SELECT count(*) FROM pozycja WHERE dokmag_id = @p0", rez));
            Assert.Equal(rez, Baza.Wartosc("SELECT dokmag_id_zrodla FROM dokument_mag WHERE dokmag_id = @p0 AND typ = 'W'", wz));
            Assert.Equal(rez1 - 2, Stan(1));
            Assert.Equal(wz1 + 2, Stan(1, "stan_wz"));
            Assert.Equal(rez3 - 4, Stan(3));
            Assert.Equal(wydrukow + 1, Directory.GetFiles(Path.Combine(CLOgolne.KatalogDanych, "wydruki")).Length);

            // zuzyta rezerwacja: blad; kolejna WZ ma nastepny numer
            Assert.Equal("", zw.WydrukujUtworzWZ(rez, 1, "PC", "R", 1, false, out int brak));
            Assert.Equal(0, brak);
            zw.WydrukujUtworzWZ(Rezerwacja((1, 1, "N")), 1, "PC", "R", 1, false, out int wz2);
            // Numbers are compared by their middle part, and the next WZ is one higher.
            Assert.Equal(int.Parse(numer.Split('/')[1]) + 1, int.Parse(zw.OdczytajNrDokIExternalIdZDokumentu(wz2)[0].Split('/')[1]));

            // kopia WZ i HTML
            Assert.Equal("B", zw.ZmienStanWydrukuDok(rez, true, true, 1, "PC", "Z", "R", 1));
            // The reservation answers "B", while the WZ answers its number and its print count
            // reaches 2.
            Assert.Equal(numer, zw.ZmienStanWydrukuDok(wz, true, true, 1, "PC", "Z", "P", 1));
            Assert.Equal(2, Baza.Wartosc("SELECT liczba_wydrukow FROM dokument_mag WHERE dokmag_id = @p0", wz));
            Baza.Polecenie("UPDATE pozycja SET rabat_procentowy = 5 WHERE dokmag_id = @p0", wz); // cena jest juz po rabacie
            new ZWInne().CreateHTMLDocumentAndSaveToDB(wz, "W");
            string html = (string)Baza.Wartosc("SELECT html FROM dokument_html WHERE dokmag_id = @p0 AND rodzaj = 'W'", wz);
            Assert.Contains("Filtr oleju", html);
            Assert.Contains("<td>5</td><td>20.00</td>", html); // 2 x 10.00, bez ponownego rabatu
        }

        [Fact]
        public void PozycjePodpinaneWedlugRodzajuIDokumentyNumerowane()
        {
            // RZ mieszana ("|M"): jedna WZ podpieta do paragonu i faktury, pozycja N zostaje tylko na WZ
            new ZWDokument().WydrukujUtworzWZ(Rezerwacja((1, 2, "F"), (2, 1, "F"), (3, 4, "G"), (10, 1, "N")), 1, "PC", "R", 1, false, out int wz);
            CLDokumentSp fa = Przygotuj("F"), pg = Przygotuj("G");
            ZWSprzedaz zw = new ZWSprzedaz();

            // The same positions attach with 'G' to the receipt. This call, which pairs 'G' with
            // the invoice prepared as 'F', is refused.
            Assert.False(zw.PodepnijPozycjeDokMagDoSp(new[] { wz }, fa.DokId, "G", 0, false, 1));
            Assert.True(zw.PodepnijPozycjeDokMagDoSp(new[] { wz }, pg.DokId, "G", 0, false, 1));
            Assert.True(zw.PodepnijPozycjeDokMagDoSp(new[] { wz }, fa.DokId, "F", 0, false, 1));
            // IS NOT DISTINCT FROM with null matches positions that have no sales document, so 0
            // lists what stays only on the WZ.
            string artykuly(int doksp) => string.Join(",", Baza.Tabela("SELECT art_id FROM pozycja WHERE dokmag_id = @p0 AND doksp_id IS NOT DISTINCT FROM @p1 ORDER BY art_id",
                wz, doksp == 0 ? (object)null : doksp).Rows.Cast<System.Data.DataRow>().Select(r => r[0]));
            Assert.Equal("1,2", artykuly(fa.DokId));
            Assert.Equal("3", artykuly(pg.DokId));
            Assert.Equal("10", artykuly(0));

            // Replaces the invoice's GTU codes with EE alone.
            new ZWSlowniki().SetDocumentGTUValues(new[] { new ZWSlowniki().GetDocumentGtuByCode("EE") }, fa.DokId, "F", 1);
            Assert.Equal("EE", Baza.Wartosc("SELECT g.kod FROM dokument_sp_gtu x JOIN kod_gtu g ON g.gtu_id = x.gtu_id WHERE x.doksp_id = @p0", fa.DokId));

            // wystawienie: numer FA/PG, paragon fiskalizowany; wystawionego nie mozna juz uzupelniac
            Assert.Equal(fa.DokId, fa.WystawDokumentSp(true, "Z", true, DateTime.MinValue, true, 1, false));
            Assert.Equal(pg.DokId, pg.WystawDokumentSp(true, "F", true, DateTime.MinValue, 1, false));
            Assert.Matches(@"^FA/\d+/\d{4}$", fa.Numer);
            Assert.Matches(@"^PG/\d+/\d{4}$", pg.Numer);
            Assert.Equal("W", Baza.Wartosc("SELECT status FROM dokument_sp WHERE doksp_id = @p0 AND numer = @p1 AND do_zaplaty = 'T'", fa.DokId, fa.Numer));
            Assert.Equal(true, Baza.Wartosc("SELECT fiskalizowany FROM dokument_sp WHERE doksp_id = @p0", pg.DokId));
            // An issued invoice takes no more positions.
            Assert.False(zw.PodepnijPozycjeDokMagDoSp(new[] { wz }, fa.DokId, "F", 0, false, 1));

            // dokument bez pozycji nie jest wystawiany; nastepna faktura ma nastepny numer
            CLDokumentSp pusta = Przygotuj("F");
            // A document without positions returns 0 instead of its id.
            Assert.Equal(0, pusta.WystawDokumentSp(true, "Z", true, DateTime.MinValue, true, 1, false));
            new ZWDokument().WydrukujUtworzWZ(Rezerwacja((1, 1, "F")), 1, "PC", "R", 1, false, out int wz2);
            zw.PodepnijPozycjeDokMagDoSp(new[] { wz2 }, pusta.DokId, "F", 0, false, 1);
            pusta.WystawDokumentSp(true, "Z", true, DateTime.MinValue, true, 1, false);
            // After gaining a position, it is issued with the next invoice number.
            Assert.Equal(int.Parse(fa.Numer.Split('/')[1]) + 1, int.Parse(pusta.Numer.Split('/')[1]));
        }

        [Fact]
        public void MinimumLogistyczneIPlanowanaDataWysylki()
        {
            ZWDostawa zw = new ZWDostawa();
            // Contractor 5 gets minimum 500 only for this block; finally clears it again.
            Baza.Polecenie("UPDATE kontrahent SET minimum_logistyczne = 500 WHERE kontr_id = 5");
            try
            {
                // With no WZ value today for contractor 5, 499 falls short and 500 meets the
                // minimum exactly.
                Assert.Equal(MinLogicResponse.Failure, zw.CheckLogisticsMinimum(new MinLogicInput { ContractorId = 5, CurrentDate = DateTime.Now, CurrentDocumentValueForCheck = 499 }));
                Assert.Equal(MinLogicResponse.Success, zw.CheckLogisticsMinimum(new MinLogicInput { ContractorId = 5, CurrentDate = DateTime.Now, CurrentDocumentValueForCheck = 500 }));
            }
            finally
            {
                Baza.Polecenie("UPDATE kontrahent SET minimum_logistyczne = NULL WHERE kontr_id = 5");
            }
            // Contractor 1 has no minimum, so even a zero document value passes.
            Assert.Equal(MinLogicResponse.Success, zw.CheckLogisticsMinimum(new MinLogicInput { ContractorId = 1, CurrentDate = DateTime.Now }));

            // dostawa 1: wtorek 8:00
            Assert.Equal(new DateTime(2026, 12, 8, 8, 0, 0), zw.GenerateExpectedShipmentDate(1, 7, new DateTime(2026, 12, 7, 10, 0, 0)));
            // A start after the Tuesday 8:00 departure rolls a full week to the next Tuesday.
            Assert.Equal(new DateTime(2026, 12, 15, 8, 0, 0), zw.GenerateExpectedShipmentDate(1, 7, new DateTime(2026, 12, 8, 9, 0, 0)));
            int rez = Rezerwacja((1, 1, "N"));
            zw.UpdateDocumentExpectedShippingDate(new List<ShipmentDateDetails> { new ShipmentDateDetails { DocumentId = rez, RouteId = 1, ShipmentId = 1, ExpectedDate = new DateTime(2026, 12, 8, 8, 0, 0) } });
            // Reads back the date together with route 1 and shipment 1, proving all three columns
            // were written.
            Assert.Equal(new DateTime(2026, 12, 8, 8, 0, 0), Baza.Wartosc("SELECT data_wysylki_planowana FROM dokument_mag WHERE dokmag_id = @p0 AND trasa_id = 1 AND dostawa_id = 1", rez));
        }
    }
}
