/*
 * Imports basket items from semicolon-separated text lines. The constructor stores the lines and
 * the calling context, limits the destination-document and shortage options by customer and
 * promotional mode, and maps column positions from an optional header. Clicking execute sends each
 * line to ZWSprzedaz.ImportujArtykulDoKoszyka and turns the reply into CLArtykulWKoszyku entries
 * in lista_dodanych: the main item, a regeneration and a waiting order. Every discrepancy is
 * collected and written to a CSV report before the form closes. The caller then reads
 * lista_dodanych, rez_id and ZwrocReklama.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Globalization;

using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;


namespace SelroTro.Sprzedaz {
    public partial class FmImportKoszyk : Form {

        /// <summary>
        /// Source of localized captions and message boxes, looked up by numeric id.
        /// </summary>
        private CLKomunikaty Teksty;

        /// <summary>
        /// Passed by ref to every import call, so after the form closes it holds the last value the
        /// service set.
        /// </summary>
        public int rez_id; 
        private string[] lista_import;
        private int nr_waluty;
        /// <summary>
        /// Stays 1 when there is no customer, because the export rate is only read when a customer
        /// is given.
        /// </summary>
        private decimal kurs = 1;
        private int id_tabeli_kursu;
        private CLKontrahent kontrahent;
        private int kontr_id;
        private int nr_magazynu;
        /// <summary>
        /// Passed unchanged into each created basket item; the constructor always overwrites this
        /// default.
        /// </summary>
        private string wyliczanie_ujemnego_rabatu = "Z";

        /// <summary>
        /// Zero-based column positions whose defaults follow the layout
        /// PREFIKS;INDEKS;ILOŚĆ;NAZWA;CENA;RABAT;DOCELOWO used when the header is empty. For the
        /// optional columns, 0 means absent, because they are read only when their index is greater
        /// than 0.
        /// </summary>
        private int pref_ind = 0;
        private int ind_ind=1;
        private int ilosc_ind=2;
        private int nazwa_ind=3;
        private int cena_ind=4;
        private int rabat_ind=5;
        private int docel_ind = 6;

        /// <summary>
        /// A value of 1 forces the promotional destination and 2 disables it; any other value
        /// leaves the options as the customer rules set them.
        /// </summary>
        public int reklamowy;
        /// <summary>
        /// Filled by the import and read by the caller after closing; it can hold items from a line
        /// that later failed part way.
        /// </summary>
        public List<CLArtykulWKoszyku> lista_dodanych;

        public FmImportKoszyk(string[] lista, int _nr_waluty, CLKontrahent _kontr, string ujemny_rabat, string naglowek, int _nr_magazynu, int _rez_id, int _reklamowy) {
            InitializeComponent();
            // For non-admins the box is hidden, but its designer default (checked) is still passed
            // to every import call.
            if(!CLUzytkownik.Uzytkownik.Admin) {
                chbxUwzglIlosciSprzdznj.Enabled = false;
                chbxUwzglIlosciSprzdznj.Visible = false;
            }
            Teksty = new CLKomunikaty();
            lista_import = lista;

            nr_waluty = _nr_waluty;
            kontrahent = _kontr;
            lista_dodanych = new List<CLArtykulWKoszyku>();
            wyliczanie_ujemnego_rabatu = ujemny_rabat;
            reklamowy = _reklamowy;
            nr_magazynu = _nr_magazynu;
            rez_id = _rez_id;

            this.Text = Teksty.ZwrocTekst(540);
            gbDocelowo.Text = Teksty.ZwrocTekst(426)+":"; 
            rbFaktura.Text = Teksty.ZwrocTekst(315);
            rbPrzymiarka.Text = Teksty.ZwrocTekst(316);
            rbNieokreslono.Text = Teksty.ZwrocTekst(434);
            rbZamowienieOczekujace.Text = Teksty.ZwrocTekst(559);
            rbSprzedazUtracona.Text = Teksty.ZwrocTekst(560);
            rbBezAkcji.Text = Teksty.ZwrocTekst(567);
            gbBrak.Text = Teksty.ZwrocTekst(558);
            rbReklama.Text = Teksty.ZwrocTekst(878);
            btWykonaj.Text = Teksty.ZwrocTekst(888);
            btZamknij.Text = Teksty.ZwrocTekst(109);

            // With a customer, the rate comes from the export rate table for the chosen currency.
            // A customer whose sales document is G allows only fitting, and one whose document is
            // F allows only invoices.
            if(kontrahent != null) {
                kontr_id = kontrahent.Kontr_id;
                kurs = KursExportowy.ZwrocKursyExportowe()[nr_waluty];
                id_tabeli_kursu = KursExportowy.TabelaId;
               
                if(kontrahent.Dokument_sprzedazy == "G") {
                    rbFaktura.Enabled = false;
                    rbNieokreslono.Enabled = false;
                    rbReklama.Enabled = false;
                    rbPrzymiarka.Checked = true;
                }
                if(kontrahent.Dokument_sprzedazy == "F") {
                    rbFaktura.Checked = true;
                    rbNieokreslono.Enabled = false;
                    rbReklama.Enabled = false;
                    rbPrzymiarka.Enabled = false;
                }
            }
            else {
                // Retail import without a customer: only fitting is offered, and with waiting
                // orders disabled, shortages default to lost sale.
                rbFaktura.Enabled = false;
                rbNieokreslono.Enabled = false;
                rbReklama.Enabled = false;
                rbZamowienieOczekujace.Enabled = false;
                rbPrzymiarka.Checked = true;
                rbSprzedazUtracona.Checked = true;
            }
            // Runs after the customer rules, so a promotional reservation overrides them and
            // leaves only the promotional destination.
            if(reklamowy == 1) {
                rbFaktura.Enabled = false;
                rbPrzymiarka.Enabled = false;
                rbNieokreslono.Enabled = false;
                rbReklama.Enabled = true;
                rbReklama.Checked = true;
            }
            if(reklamowy == 2) {
                rbReklama.Enabled = false;
            }

            // okreSlenie indeksów kolumn z naglowka importu
            string[] kolumny = naglowek.Split(';');
            // An empty header splits into one empty name that matches nothing, so the default
            // positions stay. PREFIKS, INDEKS and ILOŚĆ keep their defaults even when a header
            // lacks them.
            if(naglowek != "") {
                // jeśli podany jest nagłówek, kolumny opcjonalne
                // [nazwa], [cena], [rabat], [docelowo] są zerowane
                // i ustawiane tylko wtedy, gdy występują w nagłówku
                nazwa_ind = 0;
                cena_ind = 0;
                rabat_ind = 0;
                docel_ind = 0;
            }

            // Names match case-insensitively, with or without surrounding quotes; if a name
            // repeats, its last position wins.
            for(int i = 0; i < kolumny.Length; i++) {
                if(kolumny[i].ToUpper() == "PREFIKS" || kolumny[i].ToUpper() == "\"PREFIKS\"") {
                    pref_ind = i;
                }
                if(kolumny[i].ToUpper() == "INDEKS" || kolumny[i].ToUpper() == "\"INDEKS\"") {
                    ind_ind = i;
                }
                if(kolumny[i].ToUpper() == "ILOŚĆ" || kolumny[i].ToUpper() == "\"ILOŚĆ\"") {
                    ilosc_ind = i;
                }
                if(kolumny[i].ToUpper() == "NAZWA" || kolumny[i].ToUpper() == "\"NAZWA\"") {
                    nazwa_ind = i;
                }
                if(kolumny[i].ToUpper() == "CENA" || kolumny[i].ToUpper() == "\"CENA\"") {
                    cena_ind = i;
                }
                if(kolumny[i].ToUpper() == "RABAT" || kolumny[i].ToUpper() == "\"RABAT\"") {
                    rabat_ind = i;
                }
                if(kolumny[i].ToUpper() == "DOCELOWO" || kolumny[i].ToUpper() == "\"DOCELOWO\"") {
                    docel_ind = i;
                }
            }
        }

        private void btZamknij_Click(object sender, EventArgs e) {
            Close();
        }

        private void btWykonaj_Click(object sender, EventArgs e) {
            NumberFormatInfo nfi = null;
            // A copy of the installed UI culture with '.' as the decimal separator. It parses
            // price, discount, available and regeneration quantities; the quantity column goes
            // through ToDecimal instead.
            nfi = (NumberFormatInfo)CultureInfo.InstalledUICulture.NumberFormat.Clone();
            nfi.NumberDecimalSeparator = ".";

            // Retail defaults to country kind K, and waiting orders and the cash-unlock flag
            // require a customer.
            string kraj = "K";
            if(kontrahent != null) {
                kraj = kontrahent.Rodzaj_kraj;
            }

            bool ZamOcz = rbZamowienieOczekujace.Checked;             
            bool odbl_got = false;
            if(kontrahent != null) {
                odbl_got = kontrahent.OdblokowanyGotowka;
            }
            else {
                ZamOcz = false;
                
            }

            // The first row is the report header, so a count of 1 at the end means there were no
            // discrepancies.
            List<string> bledy = new List<string>();
            bledy.Add("PREFIKS;INDEKS;ILOSC;ILOSC ZAMÓWIONA;UWAGI");         
        
            ZWSprzedaz ws = new ZWSprzedaz();

            FmProgressMaly pro = new FmProgressMaly();
            pro.Pokaz();

            foreach(string linia in lista_import){
                if(linia.Trim() == "") {
                    continue;
                }
                // Quotes are removed before splitting, so a quoted field that contains ';' is
                // split as well.
                string[] pola = linia.Replace("\"", "").Split(';');

                // pobranie wartosci z linii na podstawie indeksow kolumn w naglowku
                string pref = pola.Length > pref_ind ? pola[pref_ind].ToUpper() : "";
                // Missing prefix or index columns give empty strings rather than an error. The
                // quantity is read inside the try, so a line that is too short lands in the catch.
                string ind = pola.Length > ind_ind ? pola[ind_ind].ToUpper() : "";

                try {
                    // A missing or unparsable quantity throws here and is reported as a conversion
                    // error, while zero or negative quantities are skipped with no report row.
                    Decimal ilosc = (pola[ilosc_ind]).ToDecimal();
                    
                    if(ilosc <= 0) {
                        continue;
                    }

                    string nazwa = "";
                    decimal cena = 0, rabat = 0;
                    // The radio choice gives the default destination, and a DOCELOWO column on the
                    // line overrides it.
                    string dokument = "N";
                    if(rbFaktura.Checked) {
                        dokument = "F";
                    }
                    if(rbPrzymiarka.Checked) {
                        dokument = "G";
                    }
                    if(rbReklama.Checked) {
                        dokument = "5";
                    }
                    if(nazwa_ind > 0 && pola.Length > nazwa_ind) {
                        nazwa = pola[nazwa_ind].ToUpper();
                    }
                    if(cena_ind > 0 && pola.Length > cena_ind) {
                        decimal.TryParse(pola[cena_ind],NumberStyles.Any,nfi,out cena);
                    }
                    if(rabat_ind > 0 && pola.Length > rabat_ind) {
                        decimal.TryParse(pola[rabat_ind],NumberStyles.Any,nfi,out rabat);
                    }
                    if(docel_ind > 0 && pola.Length > docel_ind) {
                        dokument = pola[docel_ind].ToUpper();
                        
                        
                    }
                    // After this check, dokument is exactly one of F, G, N or 5, which dokument[0]
                    // below relies on. An empty or unknown DOCELOWO value, such as "", "X" or
                    // "FG", becomes N rather than the radio choice.
                    if(dokument.Length > 1 || dokument.IndexOfAny(new char[] { 'F', 'G', 'N', '5' }) == -1) {
                        dokument = "N";
                    }
					
					int nr_kontrahenta_w_artykule = kontr_id;
					// Sprawdzenie czy U mozna dodac cene na RZ
					bool sprawd_prawo_RZmodCen = CLAkcja.SprawdzPrawo("RZC");
					// Without the right, the file price is dropped; a price of 0 then leaves
					// artk.Cena as the item constructor set it.
					if(!sprawd_prawo_RZmodCen) {
						cena = 0;
					}                  

                    // On failure, the first reply element starts with a status letter. Otherwise
                    // it holds poz|available|art_id, optionally followed by a substitute prefix
                    // and index. When present, the second element describes the regeneration and
                    // the third the waiting order.
                    string[] retval = ws.ImportujArtykulDoKoszyka(pref, ind, ilosc, nazwa, cena, rabat, dokument, CLUzytkownik.Uzytkownik.Uzyt_id, kontr_id, nr_kontrahenta_w_artykule, kurs, nr_waluty, nr_magazynu, id_tabeli_kursu, ZamOcz, rbSprzedazUtracona.Checked, odbl_got, ref rez_id, chbxUwzglIlosciSprzdznj.Checked,"");

                    if(retval == null) {
                        continue;
                    }
                    // B stops the whole import: the remaining lines are skipped, no report is
                    // written and the form stays open.
                    if(retval[0][0] == 'B') { // brak parametru CENNIKI - wychodzimy
                        pro.Zamknij();
                        Teksty.Blad(569);
                        return;
                    }
                    if(retval[0][0] == 'R') { // nie znaleziono artykulu w rezerwacji
                        bledy.Add(pref + ";" + ind + ";" + ilosc.ToString() + ";0;Nie znaleziono kartoteki artykułu");
                        continue;
                    }
                    if(retval[0][0] == 'K') { // próba dodania regeneracji w pliku importu
                        bledy.Add(pref + ";" + ind + ";" + ilosc.ToString() + ";0;Regeneracje dodawane są automatycznie");
                        continue;
                    }
                    if(retval[0][0] == 'E') { // nie mozna dodac towar nie reklamowy na rz reklamowe
                        bledy.Add(pref + ";" + ind + ";" + ilosc.ToString() + ";0;Na RZ reklamowe można dodać tylko towary reklamowe");
                        continue;
                    }
                    if(retval[0][0] == 'F') { // nie mozna dodac reklamowego na innego nireklamowe
                        bledy.Add(pref + ";" + ind + ";" + ilosc.ToString() + ";0;Towar reklamowy można dodać tylko na RZ reklamowe ");
                        continue;
                    }   

                    if(retval[0][0] == 'T') { // towar sprzedawany tylko na fakture
                        bledy.Add(pref + ";" + ind + ";" + ilosc.ToString() + ";0;Towar sprzedawany wyłącznie na fakturę ");
                        continue;
                    }     

                    // For example, "12|6|345" gives position 12, 6 available and article 345.
                    string[] dane = retval[0].Split('|');
                    int poz = int.Parse(dane[0]);
                    decimal dostepne;
                    decimal.TryParse(dane[1], NumberStyles.Any, nfi, out dostepne);
                    int art_id = int.Parse(dane[2]);

                    // A substitute was used. It is logged once, and its prefix and index replace
                    // the file's values in every later report row for this line.
                    if(dane.Length > 3) {
                        bledy.Add(pref + ";" + ind + ";;;Zastępnik: " + dane[3] + dane[4]);
                        pref = dane[3];
                        ind = dane[4];
                    }

                    CLArtykulWKoszyku regeneracja = null;
                    CLArtykulWKoszyku artk = null;
					
                    //sprawdzenie lisc w cenniku
                    CLArtykul Artykul = CLArtykul.ZwrocArtykul(art_id, kontr_id, nr_waluty, true, nr_magazynu);
                    // The item quantity is what the service reports as available, not the
                    // requested quantity.
                    artk = new CLArtykulWKoszyku(Artykul, dostepne, dokument[0], nazwa, nr_waluty, wyliczanie_ujemnego_rabatu, 0, 0, kraj, DateTime.Now, CLUzytkownik.Uzytkownik.NazwiskoImie, CLUzytkownik.Uzytkownik.Uzyt_id, 0, this.kontr_id,0,0,0);
                    
                    if(cena != 0) {
                        artk.Cena = cena;
                    }
                    
                    
                    // A position id starting with 0 means nothing was placed on the reservation,
                    // so only a shortage row is written. For example, requesting 10 with 6
                    // available gives a shortage row 10;6, and with 12 available a top-up row
                    // 10;12.
                    if(dane[0][0] != '0') {
                        artk.PozId = poz;
                        lista_dodanych.Add(artk);

                        if(dostepne < ilosc) {
                            bledy.Add(pref + ";" + ind + ";" + ilosc.ToString() + ";" + dostepne.ToString() + ";Brak wystarczającej ilości artykułu");
                        }

                        if(dostepne > ilosc) {
                            bledy.Add(pref + ";" + ind + ";" + ilosc.ToString() + ";" + dostepne.ToString() + ";Uzupełniono do ilości sprzedażnej");
                        }
                    }
                    else { // braki do wplywow
                        bledy.Add(pref + ";" + ind + ";" + ilosc.ToString() + ";" + dostepne.ToString() + ";Brak wystarczającej ilości artykułu");
                    }

                    // The code expects a third element, the waiting-order part, whenever a second
                    // element is present.
                    if(retval.Length > 1) {
                        dane = retval[1].Split('|');
                        // An article id of 0 means no regeneration; the quantity may use ',' or
                        // '.' as its separator.
                        if(dane[2] != "0") {
                            int art_id_reg = int.Parse(dane[2]);
                            int poz_id_reg = int.Parse(dane[0]);
                            decimal ilosc_reg = decimal.Parse(dane[1].Replace(',', '.'), nfi);
                            regeneracja = CLArtykulWKoszyku.DodajRegeneracje(artk, art_id_reg, poz_id_reg, 0, ilosc_reg, kraj, kontr_id);
                            lista_dodanych.Add(regeneracja);

                            // Compared with the available main quantity: for example, 8 available
                            // and 5 regenerations writes a row.
                            if(dostepne > ilosc_reg) {
                                bledy.Add(pref + ";" + ind + ";" + ilosc.ToString() + ";" + ilosc_reg.ToString() + ";Zamówiono mniejszą ilość regeneracji niż artykułu (brak na stanie)");
                            }
                        }

                    // artykul zamowienia oczekujacego
                        dane = retval[2].Split('|');

                        // An id of 0 means no waiting order. Otherwise that id and quantity form a
                        // separate item, marked as a waiting order, that takes the stock figures
                        // of the main item.
                        if(dane[0]!="0")
                        {
                            CLArtykulWKoszyku artk_ocz;

                            artk_ocz = new CLArtykulWKoszyku(Artykul, decimal.Parse(dane[1].Replace(',', '.'), nfi), dokument[0], nazwa, nr_waluty, wyliczanie_ujemnego_rabatu, int.Parse(dane[0]), 0, kraj, DateTime.Now, string.Empty, 0, 0, this.kontr_id, artk.StanCalkowity, artk.StanRezerwacji,artk.StanWz, null);

                    
                            artk_ocz.Cena = artk.Cena;//223091 - ustawiam cene zg. z ryzyko=1
                            artk_ocz.ZamowienieOczekujace = true;
                            lista_dodanych.Add(artk_ocz);
                        }   
                    }
                    

                } catch {
                    // Any exception for the line, including one from the service, is reported with
                    // zero quantities; items already added for that line stay in lista_dodanych.
                    bledy.Add(pref + ";" + ind + ";0;0;Prawdopodobny błąd konwersji");
                }
            }
            pro.Zamknij();

            // Only the header row is present, so there is nothing to report.
            if(bledy.Count == 1) {
                Teksty.Informacja(889);
            }
            else {
                string pliknazwa = "DETAL";
                if(kontrahent != null) {
                    pliknazwa = kontrahent.Skrot;
                }
                // The name is the current time with separator characters turned into underscores,
                // plus the customer short name (DETAL for retail), with any remaining dots
                // replaced; it goes in the reports folder.
                string plik = Path.Combine(CLOgolne.SciezkaRaportow, "ImportRoznice" + (DateTime.Now.ToString().Replace(".","_").Replace("/","_").Replace("-","_").Replace(":","_")+pliknazwa).Replace(".", "_") + ".csv");
                // Uses the platform default encoding and overwrites any file with the same name.
                StreamWriter plk = new StreamWriter(plik, false, System.Text.Encoding.Default);
                foreach(String str in bledy) {
                    plk.WriteLine(str);
                }
                plk.Close();
                Teksty.Informacja("Import zakończony. Utworzono plik z rozbieżnościami: " + plik);
            }
            btWykonaj.Enabled = false;
            Close();
        }

        /// <summary>
        /// Tells the caller whether the promotional destination was selected.
        /// </summary>
        public bool ZwrocReklama() {
            return rbReklama.Checked;
        }
    }
}
