/*
 * Checks saving, reopening, splitting and closing reservations, both through the cart form and
 * through the ZW data classes. The form tests pass the reservation id as the only argument to
 * Program.UtworzKoszyk, set private controls by field name and call private handlers by
 * reflection. Meanwhile Pomocnik answers each modal with a chosen result and records its text. The
 * assertions then read Pomocnik.Okna and the rows in dokument_mag and pozycja. The data-layer
 * tests call ZWDokument, ZWSprzedaz, ZWPozycje and ZWSlowniki directly on rows inserted by
 * Rezerwacja, Pozycja and Oczekujaca. One test changes a global parameter and writes
 * KoszykProp.dat in the working directory, and resets both in finally because they outlive the
 * test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SelroTro.Sprzedaz;
using SelroTro.Zwrotnica;
using Xunit;
using static SelroTro.Tests.Pomocnik;

namespace SelroTro.Tests
{
    // Zapis rezerwacji, ponowne otwarcie do edycji, historia, rozdzielanie, uwagi, zamkniecie
    public class RezerwacjaTests
    {
        [Fact]
        public void ZapisRezerwacjiOdrzucaNiedozwoloneZnakiWUwagach()
        {
            int rez = Rezerwacja(0, "stare");
            FmKoszyk koszyk = Program.UtworzKoszyk(new[] { rez.ToString() });
            // The "<" in the new text is one of the characters that saving rejects.
            Pole<TextBox>(koszyk, "TextboxUwagi").Text = "a<b";

            using (Pomocnik.Odpowiadaj(DialogResult.OK))
                Wywolaj(koszyk, "OnButtonZapiszRezerwacjeClick", null, EventArgs.Empty);

            Assert.Contains("Uwagi nie mogą zawierać znaków: | < > &", Pomocnik.Okna);
            // The stored remarks are still "stare", so the check runs before anything is written.
            Assert.Equal("stare", Baza.Wartosc("SELECT uwagi FROM dokument_mag WHERE dokmag_id = @p0", rez));
        }

        [Fact]
        public void OtwarcieRezerwacjiDoEdycjiIHistoria()
        {
            // The arguments are no contractor, remarks "pilne", warehouse 2 and priority 2.
            int rez = Rezerwacja(0, "pilne", 2, 2);
            // Setting drukowanie_uwag to 'T' and znacznik_mag to 1 makes the reopened form tick
            // both the print-remarks box and the personal pickup box.
            Baza.Polecenie("UPDATE dokument_mag SET drukowanie_uwag = 'T', znacznik_mag = 1 WHERE dokmag_id = @p0", rez);

            FmKoszyk koszyk = Program.UtworzKoszyk(new[] { rez.ToString() });

            Assert.Equal(rez, koszyk.RezerwacjaId);
            Assert.Equal("pilne", Pole<TextBox>(koszyk, "TextboxUwagi").Text);
            Assert.Equal(2, Pole<ComboBox>(koszyk, "ComboboxMagazyn").SelectedValue);
            Assert.Equal(2, Pole<ComboBox>(koszyk, "ComboboxPriorytetWz").SelectedValue);
            Assert.True(Pole<CheckBox>(koszyk, "CheckboxDrukowanieUwag").Checked);
            Assert.True(Pole<CheckBox>(koszyk, "CheckboxOdbiorOsobisty").Checked);
            // Opening the reservation for editing stamps it with the logged-in user's id, 1.
            Assert.Equal(1, Baza.Wartosc("SELECT edycja_uzyt_id FROM dokument_mag WHERE dokmag_id = @p0", rez));

            using (Pomocnik.Odpowiadaj(DialogResult.Cancel))
                Wywolaj(koszyk, "OnButtonHistoriaClick", null, EventArgs.Empty);
            // The history window's title is the table name followed by the document id in
            // brackets.
            Assert.Equal(new[] { "DOKUMENT_MAG [" + rez + "]" }, Pomocnik.Okna);
        }

        [Fact]
        public void EscapeAnulujNicNieRobiANieZamykaNowyKoszyk()
        {
            FmKoszyk koszyk = Program.UtworzKoszyk(new string[0]);
            koszyk.Show();
            KeyEventArgs esc = new KeyEventArgs(Keys.Escape);

            // Escape answered with Cancel leaves the new cart open.
            using (Pomocnik.Odpowiadaj(DialogResult.Cancel))
                Wywolaj(koszyk, "OnFormKoszykKeyDown", null, esc);
            Assert.False(koszyk.IsDisposed);

            // Escape answered with No asks whether to save the reservation, and the form is
            // disposed.
            using (Pomocnik.Odpowiadaj(DialogResult.No))
                Wywolaj(koszyk, "OnFormKoszykKeyDown", null, esc);
            Assert.Contains("Czy zapisać rezerwację? (Nie - rezerwacja zostanie usunięta)", Pomocnik.Okna);
            Assert.True(koszyk.IsDisposed);
        }

        [Fact]
        public void ZapisZUwagamiZamykaKoszykDetalicznyZOczekujaca()
        {
            int rez = Rezerwacja();
            int ocz = Oczekujaca(rez, 1, "G");
            FmKoszyk koszyk = Program.UtworzKoszyk(new[] { rez.ToString() });
            // Setting this private flag makes closing require remarks when the reservation has
            // waiting positions.
            UstawPole(koszyk, "_czySprawdzamyPoleUwagi", true);
            koszyk.Show();

            // zamkniecie bez uwag oczekujacej (2259): koszyk zostaje otwarty z rezerwacja do edycji i schowkiem
            using (Pomocnik.Odpowiadaj(DialogResult.OK))
                koszyk.Close();
            Assert.Equal(new[] { "Pozycje zamówienia oczekującego muszą mieć uzupełnione uwagi!" }, Pomocnik.Okna);
            // The close is refused: the form stays open, the reservation stays locked by user 1
            // and the clipboard timer keeps running.
            Assert.False(koszyk.IsDisposed);
            Assert.Equal(1, Baza.Wartosc("SELECT edycja_uzyt_id FROM dokument_mag WHERE dokmag_id = @p0", rez));
            Assert.True(Pole<Timer>(koszyk, "TimerSchowek").Enabled);

            Pole<TextBox>(koszyk, "TextboxUwagi").Text = "dzwonic";

            using (Pomocnik.Odpowiadaj(DialogResult.OK))
                Wywolaj(koszyk, "OnButtonZapiszRezerwacjeClick", null, EventArgs.Empty);

            // Once remarks are filled in, saving shows no window, closes the form and copies the
            // remarks to the waiting position.
            Assert.Empty(Pomocnik.Okna);
            Assert.True(koszyk.IsDisposed);
            Assert.Equal("dzwonic", Baza.Wartosc("SELECT uwagi FROM pozycja WHERE poz_id = @p0", ocz));
        }

        [Fact]
        public void ZapisRozdzielonejRezerwacjiBezWybranegoPriorytetu()
        {
            // The reservation carries priority 2 and has one "F" and one "G" position, neither of
            // which reserves stock.
            int rez = Rezerwacja(priorytetId: 2);
            Pozycja(rez, 1, 1, "F", false);
            Pozycja(rez, 2, 1, "G", false);
            FmKoszyk koszyk = Program.UtworzKoszyk(new[] { rez.ToString() });
            // With the split option on, saving creates a separate document for each destination,
            // linked through dokmag_id_zrodla.
            Pole<CheckBox>(koszyk, "CheckboxRozdziel").Checked = true;
            for (int i = 0; i < 2; i++) // bez wybranego priorytetu (Mono przy pierwszym -1 wraca na pozycje 0)
                Pole<ComboBox>(koszyk, "ComboboxPriorytetWz").SelectedIndex = -1;

            Wywolaj(koszyk, "OnButtonZapiszRezerwacjeClick", null, EventArgs.Empty);

            // Both the original and the split-off document end up with priority 0, because no
            // priority was selected.
            Assert.Equal(new object[] { 0, 0 }, Baza.Tabela("SELECT priorytet_id FROM dokument_mag WHERE @p0 IN (dokmag_id, dokmag_id_zrodla)", rez).Rows.Cast<DataRow>().Select(r => r[0]));
        }

        [Fact]
        public void UstawieniaWydrukuZKoszykPropGdyUstawienieWlaczone()
        {
            Dictionary<string, string> parametry = Parametry();
            // The switch is set in the shared parameter dictionary, so the cart reads its print
            // options from KoszykProp.dat.
            parametry["ZapamietajWystawianieDokumentowZKoszyka"] = "T";
            File.WriteAllLines("KoszykProp.dat", new[] { "0", "1", "1", "0", "0", "0" });
            try
            {
                FmKoszyk koszyk = Program.UtworzKoszyk(new string[0]);
                // As these assertions show, the "1" at line index 2 ticks print remarks and the
                // "1" at line index 1 ticks the Sp printout.
                Assert.True(Pole<CheckBox>(koszyk, "CheckboxDrukowanieUwag").Checked);
                Assert.True(Pole<CheckBox>(koszyk, "CheckboxDrukujSp").Checked);

                koszyk.Show();
                Pole<CheckBox>(koszyk, "CheckboxDrukowanieUwag").Checked = false;
                Pole<CheckBox>(koszyk, "CheckboxWydrukPDF").Checked = true;
                koszyk.Close();
                string[] linie = File.ReadAllLines("KoszykProp.dat");
                // Closing the form writes the file back: remarks off gives "0" at index 2 and the
                // PDF option gives "1" at index 3.
                Assert.Equal("0|1", linie[2] + "|" + linie[3]);
            }
            finally
            {
                // Both the parameter and the file are reset so that later carts start from
                // defaults.
                parametry["ZapamietajWystawianieDokumentowZKoszyka"] = "N";
                File.Delete("KoszykProp.dat");
            }
        }

        [Fact]
        public void ZapisNaglowkaRezerwacji()
        {
            int rez = Rezerwacja();
            Baza.Polecenie("UPDATE dokument_mag SET znacznik_mag = 4 WHERE dokmag_id = @p0", rez);
            ZWDokument zw = new ZWDokument();

            // The header is written with remarks, flags, route and delivery. znacznik_mag is read
            // back as 7, starting from the 4 set just above.
            Assert.True(zw.EdytujRezerwacjeWKoszyku(rez, "pilne", 'T', 2, "B", true, 'T', "N", true, "N", 1, "Trasa Myślenice", 1, 1));
            zw.UstawRezerwacjaReklamowa(rez, true);
            DataRow dr = Baza.Tabela("SELECT * FROM dokument_mag WHERE dokmag_id = @p0", rez).Rows[0];
            Assert.Equal("pilne|T|2|B|7|T|1|Trasa Myślenice|1|1|True", string.Join("|", dr["uwagi"], dr["drukowanie_uwag"], dr["uzyt_id"],
                dr["rsp_typ"], dr["znacznik_mag"], dr["zbiorcze_wydanie"], dr["priorytet_id"], dr["linia_dostawy"], dr["dostawa_id"], dr["trasa_id"], dr["reklamowa"]));
            // The route name stored in linia_dostawy comes back through ZWSprzedaz.
            Assert.Equal("Trasa Myślenice", new ZWSprzedaz().ZwrocTraseRezerwacji(rez));

            // Writing again with the flags off returns znacznik_mag to 4 and clears the route, so
            // the lookup gives null.
            Assert.True(zw.EdytujRezerwacjeWKoszyku(rez, "", 'N', 2, "B", false, 'N', "N", false, "N", 0, null, 0, 0));
            Assert.Equal(4, Baza.Wartosc("SELECT znacznik_mag FROM dokument_mag WHERE dokmag_id = @p0", rez));
            Assert.Null(new ZWSprzedaz().ZwrocTraseRezerwacji(rez));
            // A document id of 0 still returns true.
            Assert.True(zw.EdytujRezerwacjeWKoszyku(0, "", 'N', 2, "B", false, 'N', "N", false, "N", 0, null, 0, 0));
        }

        [Fact]
        public void RozdzielenieRezerwacjiNaDokumentyDocelowe()
        {
            int rez = Rezerwacja(0, "pilne");
            int pozF = Pozycja(rez, 1, 1, "F", false);
            Pozycja(rez, 2, 1, "G", false);
            int zestaw = Pozycja(rez, 6, 1, "N", false);
            // This component belongs to the "N" set through poz_id_zestawu, even though its own
            // destination is "F".
            int skladnik = Convert.ToInt32(Baza.Wartosc("INSERT INTO pozycja (dokmag_id, art_id, ilosc, docelowo, poz_id_zestawu) VALUES (@p0, 1, 1, 'F', @p1) RETURNING poz_id", rez, zestaw));
            int ocz = Oczekujaca(rez, 1, "G");

            // Each result string has the form "id|destination", ordered F, G, N.
            string[] wynik = new ZWSprzedaz().RozdzielRezerwacje(rez, 1, 2);

            Assert.Equal(3, wynik.Length);
            Assert.Equal(new[] { "F", "G", "N" }, wynik.Select(w => w.Split('|')[1]));
            // The "F" positions stay on the original reservation id; the other destinations get
            // new documents.
            Assert.Equal(rez + "|F", wynik[0]);
            int rezN = int.Parse(wynik[2].Split('|')[0]);
            foreach (string w in wynik)
            {
                int id = int.Parse(w.Split('|')[0]);
                // Leaving out components, each document holds only its own destination.
                Assert.Equal(w.Split('|')[1], string.Join("", Baza.Tabela("SELECT DISTINCT docelowo FROM pozycja WHERE dokmag_id = @p0 AND poz_id_zestawu IS NULL", id).Rows.Cast<DataRow>().Select(r => r[0])));
                // Remarks are copied to every document, and each one ends with priority 2 although
                // the reservation was created with 0.
                Assert.Equal("pilne|2", string.Join("|", Baza.Tabela("SELECT uwagi, priorytet_id FROM dokument_mag WHERE dokmag_id = @p0", id).Rows[0].ItemArray));
            }
            // The component moves with its set to the "N" document.
            Assert.Equal(rezN, Baza.Wartosc("SELECT dokmag_id FROM pozycja WHERE poz_id = @p0", skladnik));
            Assert.Equal(rez, Baza.Wartosc("SELECT dokmag_id FROM pozycja WHERE poz_id = @p0", pozF));
            // The waiting position stays linked to the original reservation.
            Assert.Equal(rez, Baza.Wartosc("SELECT id_powiazanej FROM pozycja WHERE poz_id = @p0", ocz));
        }

        [Fact]
        public void PozycjeRezerwacjiZOczekujacymiBezSkladnikowZestawu()
        {
            int rez = Rezerwacja();
            int poz = Pozycja(rez, 1, 1, "F", false);
            int zestaw = Pozycja(rez, 6, 1, "F", false);
            Baza.Polecenie("INSERT INTO pozycja (dokmag_id, art_id, ilosc, poz_id_zestawu) VALUES (@p0, 1, 1, @p1)", rez, zestaw);
            int ocz = Oczekujaca(rez, 1, "G");

            DataTable dt = new ZWDokument().ZaladujPozycjeDokumentu(rez, "X", "");

            // The rows are the regular position, the set and the waiting position in that order;
            // the component is not returned.
            Assert.Equal(new[] { poz, zestaw, ocz }, dt.Rows.Cast<DataRow>().Select(r => (int)r["poz_id"]));
            // The person's name is joined in from the position's uzyt_id.
            Assert.Equal("Kowalski Jan", dt.Rows[0]["nazwisko_imie"]);
            Assert.True(dt.Rows[0].IsNull("id_powiazanej"));
            Assert.Equal(rez, dt.Rows[2]["id_powiazanej"]);
            // The stock column is joined from the stan_magazynowy row for article 1 in warehouse
            // 1.
            Assert.Equal(Baza.Wartosc("SELECT stan_calkowity FROM stan_magazynowy WHERE art_id = 1 AND nr_magazynu = 1"), dt.Rows[0]["stan_calkowity"]);
        }

        [Fact]
        public void UwagiDlaOczekujacychIWszystkichPozycji()
        {
            int rez = Rezerwacja();
            int poz = Pozycja(rez, 1, 1, "F", false);
            int ocz = Oczekujaca(rez, 1, "G");

            Assert.True(new ZWSprzedaz().PrzypiszUwagiDoOczekujacych(new[] { poz, ocz }, "pilne", true));
            // Only the waiting position receives the remarks and specjalna = true; the regular one
            // keeps empty remarks and false.
            Assert.Equal("|False", string.Join("|", Baza.Tabela("SELECT uwagi, specjalna FROM pozycja WHERE poz_id = @p0", poz).Rows[0].ItemArray));
            Assert.Equal("pilne|True", string.Join("|", Baza.Tabela("SELECT uwagi, specjalna FROM pozycja WHERE poz_id = @p0", ocz).Rows[0].ItemArray));

            ZWPozycje zw = new ZWPozycje();
            zw.EdytujRZOczek(poz, "wszystkie", 5, 1, 0, 'G', "Inna", false, 1, "T", 'N');
            zw.EdytujRZOczek(ocz, "wszystkie", 3, 30, 25, 'F', "Filtr oleju", false, 1, "T", 'N');
            // On a regular position only the remarks change; quantity 1 and destination "F" stay
            // as they were.
            Assert.Equal("wszystkie|1.00|F|", string.Join("|", Baza.Tabela("SELECT uwagi, ilosc, docelowo, zmieniona_nazwa FROM pozycja WHERE poz_id = @p0", poz).Rows[0].ItemArray));
            // On a waiting position the quantity, destination and sztywna_cena are updated as
            // well.
            Assert.Equal("wszystkie|3.00|F||T", string.Join("|", Baza.Tabela("SELECT uwagi, ilosc, docelowo, zmieniona_nazwa, sztywna_cena FROM pozycja WHERE poz_id = @p0", ocz).Rows[0].ItemArray));
        }

        [Fact]
        public void ZnacznikEEArtykulowIKontrahenta()
        {
            ZWSlowniki zw = new ZWSlowniki();

            // The result is true for {1, 13} and false for {1, 2}, and only 13 carries the flag,
            // which matches a check for at least one flagged article.
            Assert.True(zw.CheckArticlesAreEE(new[] { 1, 13 }));
            Assert.False(zw.CheckArticlesAreEE(new[] { 1, 2 }));
            Assert.Equal(new[] { 13 }, zw.GetArticlesIdWithEE(new[] { 1, 13 }));
            // Contractor 6 has extra procedures with EE "T"; contractor 1 has none, so the result
            // is null.
            Assert.Equal("T", zw.PobierzDodatkoweProceduryKontrahenta(6).EE);
            Assert.Null(zw.PobierzDodatkoweProceduryKontrahenta(1));
        }
    }
}
