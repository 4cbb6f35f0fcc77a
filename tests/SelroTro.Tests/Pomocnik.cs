using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SelroTro.Zwrotnica;

namespace SelroTro.Tests
{
    // Wspolne pomocnicze testow: okna modalne (zeby nic nie czekalo na uzytkownika), pola i metody prywatne formatek, dane w bazie
    public static class Pomocnik
    {
        private const BindingFlags Prywatne = BindingFlags.NonPublic | BindingFlags.Instance;

        // Teksty (lub tytuly) okien, na ktore odpowiedziano
        public static List<string> Okna { get; } = new List<string>();

        // Kolejne okna modalne dostaja kolejne wyniki (ostatni powtarza sie); Dispose() konczy odpowiadanie
        public static IDisposable Odpowiadaj(params DialogResult[] wyniki)
        {
            int nr = 0;
            // Okna is static and is emptied on each call, so assertions only see windows shown
            // since the latest Odpowiadaj.
            Okna.Clear();
            return Obsluguj(okno =>
            {
                Okna.Add(TekstOkna(okno));
                // The index stops at the last result, e.g. with (Yes, OK) the third and later
                // windows get OK. Setting DialogResult closes a modal form, which releases the
                // ShowDialog the test is blocked in.
                okno.DialogResult = wyniki[Math.Min(nr++, wyniki.Length - 1)];
            });
        }

        // Co 50 ms przekazuje obsludze wierzchnie widoczne okno modalne (jesli jest); Dispose() konczy
        public static IDisposable Obsluguj(Action<Form> obsluga)
        {
            // This is the WinForms timer. Its ticks run on the UI thread from the message loop
            // that a modal dialog keeps pumping, so windows get answered while the test waits.
            // Disposing the returned timer stops it.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The last visible modal form in OpenForms is taken as the topmost one.
                Form okno = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (okno != null)
                    obsluga(okno);
            };
            timer.Start();
            return timer;
        }

        // MessageBox pod Mono to formatka z trescia w polu msgbox_text
        public static string TekstOkna(Form okno)
        {
            // Falls back to the window title when the form has no msgbox_text field.
            return okno.GetType().GetField("msgbox_text", Prywatne)?.GetValue(okno) as string ?? okno.Text;
        }

        // Prywatne pole obiektu (np. kontrolka formatki)
        public static T Pole<T>(object obiekt, string nazwa)
        {
            // A wrong field name makes GetField return null, and the call fails with
            // NullReferenceException.
            return (T)obiekt.GetType().GetField(nazwa, Prywatne).GetValue(obiekt);
        }

        public static void UstawPole(object obiekt, string nazwa, object wartosc)
        {
            obiekt.GetType().GetField(nazwa, Prywatne).SetValue(obiekt, wartosc);
        }

        // Wywolanie prywatnej (lub chronionej) metody obiektu, np. obslugi zdarzenia formatki
        public static void Wywolaj(object obiekt, string metoda, params object[] argumenty)
        {
            obiekt.GetType().GetMethod(metoda, Prywatne).Invoke(obiekt, argumenty);
        }

        // Parametry globalne (tabela parametr) wczytane przez CLOgolne; zmiana dziala do konca testow
        public static Dictionary<string, string> Parametry()
        {
            // Reading a CLOgolne property first makes sure _parametry is loaded. The live
            // dictionary is returned, so changes to it reach the code under test.
            _ = Ogolne.CLOgolne.ZapamietajWystawianieDokumentowZKoszyka;
            return (Dictionary<string, string>)typeof(Ogolne.CLOgolne).GetField("_parametry", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        // Rezerwacja (RZ) w magazynie nrMagazynu
        public static int Rezerwacja(int kontrId = 0, string uwagi = "", int nrMagazynu = 1, int priorytetId = 0, string drukowanieUwag = "N")
        {
            return Convert.ToInt32(Baza.Wartosc("INSERT INTO dokument_mag (typ, numer, filia_id, nr_magazynu, kontr_id, nr_waluty, uwagi, priorytet_id, drukowanie_uwag) "
                + "VALUES ('X', 'RZ/T', 1, @p0, @p1, 1, @p2, @p3, @p4) RETURNING dokmag_id", nrMagazynu, kontrId, uwagi, priorytetId, drukowanieUwag));
        }

        // Pozycja dokumentu; rezerwuje swoj stan w magazynie 1
        public static int Pozycja(int dokId, int artId, decimal ilosc = 1, string docelowo = "F", bool rezerwuje = true, int uzytId = 1,
            decimal cena = 10, decimal? cenaZakupu = null, int? idPowiazanej = null)
        {
            // Only warehouse 1 is raised, by ilosc, whatever warehouse the document uses. Pass
            // rezerwuje false to leave stock untouched.
            if (rezerwuje)
                Baza.Polecenie("UPDATE stan_magazynowy SET stan_rezerwacji = stan_rezerwacji + @p0 WHERE art_id = @p1 AND nr_magazynu = 1", ilosc, artId);
            return Convert.ToInt32(Baza.Wartosc("INSERT INTO pozycja (dokmag_id, art_id, ilosc, cena, cena_zakupu, docelowo, uzyt_id, id_powiazanej) "
                + "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7) RETURNING poz_id", dokId, artId, ilosc, cena, cenaZakupu, docelowo, uzytId, idPowiazanej));
        }

        // Pozycja oczekujaca: na dokumencie 'O', powiazana z rezerwacja, bez rezerwacji stanu
        public static int Oczekujaca(int rez, int artId, string docelowo)
        {
            int dokO = Convert.ToInt32(Baza.Wartosc("INSERT INTO dokument_mag (typ, filia_id, nr_magazynu, kontr_id, nr_waluty) VALUES ('O', 1, 1, 0, 1) RETURNING dokmag_id"));
            return Pozycja(dokO, artId, 1, docelowo, false, idPowiazanej: rez);
        }

        // Kolumna (lub wyrazenie) stanu artykulu w magazynie
        public static decimal Stan(int artId, string kolumna = "stan_rezerwacji", int nrMagazynu = 1)
        {
            // kolumna is put into the SQL as written, so it may be any expression over
            // stan_magazynowy, as Dostepne uses it.
            return Convert.ToDecimal(Baza.Wartosc("SELECT " + kolumna + " FROM stan_magazynowy WHERE art_id = @p0 AND nr_magazynu = @p1", artId, nrMagazynu));
        }

        public static decimal Dostepne(int artId, int nrMagazynu = 1)
        {
            // Available = total - reserved - stan_wz, e.g. 10 - 3 - 2 = 5.
            return Stan(artId, "stan_calkowity - stan_rezerwacji - stan_wz", nrMagazynu);
        }
    }
}
