/*
 * Runs the sales basket form. It applies the chosen contractor's branch, warehouse, currency,
 * exchange rate and print options. It reprices the basket items, adds scanned articles, totals the
 * amount to pay and creates the WZ document for a warehouse document. It also keeps print checkbox
 * settings in a local file between sessions. Its methods share the form fields _kontrahentCL,
 * _kurs, _nrWaluty, _filiaId and _nrMagazynu, and the basket list, whose item Tags hold
 * CLArtykulWKoszyku objects. After a contractor is picked, PoWyborzeKontrahenta runs before
 * UstawKontrahenta, which may call UstawCeny and then always PrzeliczKoszyk. The properties at the
 * end expose view state through IKoszykView to _koszykViewPresenter.
 */
#region using

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelroTro.Artykuly;
using SelroTro.FormatkiOgolne;
using SelroTro.Kontrahenci;
using SelroTro.Komponenty;
using SelroTro.Komponenty.TreeList;
using SelroTro.Ogolne;
using SelroTro.ObiektyDanych;
using SelroTro.ObiektyDanych.BraneMexCatalog;
using SelroTro.Zwrotnica;
using PBR.Integrations.BaseLinker.Services.Service;
using SelroTro.ModulBazowy;
using OrdersService = PBR.Integrations.BaseLinker.Services.Service.OrdersService;

#endregion

namespace SelroTro.Sprzedaz
{
    public partial class FmKoszyk : FmModulBazowy, IKoszykView
    {
        /// <summary>
        /// Returns true only when the article has a positive IdZastepnika and the user answers Yes.
        /// The question text depends on whether the article is still in stock, but both answers
        /// lead to the same result. When IdZastepnika is 0 or negative, no question is asked and
        /// the result is false.
        /// </summary>
        private bool UpewnijCzyOferujemyZastepczyArtykul(CLArtykul wybranyArtykul)
        {
            var uzyjZastepnika = false;

            if (wybranyArtykul.IdZastepnika > 0)
            {
                if (wybranyArtykul.CzyJestNaStanie())
                {
                    if (Teksty.Pytanie("Artykuł ma ustawiony zastępnik, ale jest jeszcze na stanie. Czy chcesz przejść do zastępnika?") == DialogResult.Yes)
                        uzyjZastepnika = true;
                }
                else
                {
                    if (Teksty.Pytanie("Artykuł ma ustawiony zastępnik i nie ma go na stanie. Czy chcesz przejść do zastępnika?") == DialogResult.Yes)
                        uzyjZastepnika = true;
                }
            }

            return uzyjZastepnika;
        }

        /// <summary>
        /// Copies the current contractor's currency, exchange rate, print options, notes and WZ
        /// priority into the form. It then reselects the first row and recalculates. With no
        /// contractor, it falls back to rate 1 and the default currency and disables the Sp and PDF
        /// checkboxes.
        /// </summary>
        private void UstawKontrahenta()
        {
            if (_kontrahentCL == null)
            {
                _kurs = 1;
                _nrWaluty = CLOgolne.WalutaDomyslna;
                _waluta = Waluty.ZwrocNazwyWalut()[_nrWaluty];
                CheckboxDrukujSp.Enabled = false;
                CheckboxWydrukPDF.Enabled = false;
            }
            else
            {
                CheckboxDrukujSp.Enabled = true;
                CheckboxWydrukPDF.Enabled = true;

                _waluta = Waluty.ZwrocNazwyWalut()[_kontrahentCL.Nr_waluty];
                _nrWaluty = _kontrahentCL.Nr_waluty;
                // The rate is looked up by the contractor's currency number;
                // ObliczWartoscDoZaplaty multiplies brutto totals by it, so a wrong entry here
                // changes every amount to pay.
                _kurs = KursExportowy.OdswiezKursyExportowe()[_kontrahentCL.Nr_waluty];

                lbNettoWalZaznaczone.Text = Teksty.ZwrocTekst(189) + " " + _waluta + ":";
                lbNettoWalDostepne.Text = Teksty.ZwrocTekst(189) + " " + _waluta + ":";

                // Contractor notes are appended to the notes box only when Uwagi_na_wz is "T". If
                // the box already holds text, "; " separates the two, so "A" plus "B" gives "A;
                // B".
                if (_kontrahentCL.Uwagi_na_wz == "T")
                {
                    if (TextboxUwagi.Text != "")
                        TextboxUwagi.Text += "; ";
                
                    TextboxUwagi.Text += _kontrahentCL.Uwagi;
                }

                _fmProgressMaly.Zamknij();

                // This overrides the Enabled = true set above. Sp printing is forced on and locked
                // when the contractor is unlocked for cash and the global DokSpGotowka flag is
                // set, or when TylkoDokumentSp is "T".
                if ((_kontrahentCL.OdblokowanyGotowka && CLOgolne.DokSpGotowka) || _kontrahentCL.TylkoDokumentSp == "T")
                {
                    CheckboxDrukujSp.Checked = true;
                    CheckboxDrukujSp.Enabled = false;
                }

                // When the WZ print setting comes from the contractor card, the checkbox state is
                // the inverse of DrukowanieWZZablokowane. Otherwise it keeps its local value.
                if(ucPrintLZ.ByContractor)
                {
                    ucPrintLZ.Checked = !_kontrahentCL.DrukowanieWZZablokowane;
                    ucPrintLZ.SetContractorChecked(!_kontrahentCL.DrukowanieWZZablokowane);
                    ucPrintLZ.SetControl();
                }
               
                ucPrintLZ.SetContractorChecked(!_kontrahentCL.DrukowanieWZZablokowane); //odczytamy rodzaj wydruku wz trzymany na karcie kontrahenta
                ComboboxPriorytetWz.SelectedValue = _kontrahentCL.PriorytetIdWz;
            }

            // The selection is cleared, and the first visible row is reselected only when the list
            // has rows.
            ContainerListViewKoszyk.SelectedItems.Clear();
            if (ContainerListViewKoszyk.Items.Count > 0)
                ContainerListViewKoszyk.SetItemSelected(ContainerListViewKoszyk.FirstVisibleItem, true, true, true);

            LabelWaluta.Text = _waluta;

            // Repricing is offered only after a contractor change on a non-empty basket. Because
            // of short-circuit evaluation, the question is never shown for an empty basket.
            if (_zmianaKontrahenta && ContainerListViewKoszyk.Items.Count > 0 && Teksty.Pytanie(966) == DialogResult.Yes)
                UstawCeny();

            PrzeliczKoszyk();
            UstawPrzyciski();
            _fmProgressMaly.Zamknij();
        }

        /// <summary>
        /// Refreshes every basket item for the current contractor and NrProfiluRabatowego and saves
        /// each through EdytujPozycjeRezerwacji. It then rebuilds the list from the same objects.
        /// Example: Cena 8.00, CenaMarzaMinimalna 10.00 and Wyprzedaz false give Cena 10.00, and
        /// the item's PrefiksIndeks is written to the text file. Articles on sale keep their lower
        /// price.
        /// </summary>
        private void UstawCeny()
        {
            var pozycje = new List<CLArtykulWKoszyku>();
            var zwPozycje = new ZWPozycje();
            var minMarza = false;

            // The file is overwritten on each call and is created in the process's current working
            // directory.
            var zapisywaczPlikuText = new StreamWriter("cena_marza_minimalna.txt", false);
            for (var i = 0; i < ContainerListViewKoszyk.Items.Count; i++)
            {
                var artykul = (CLArtykulWKoszyku)ContainerListViewKoszyk.Items[i].Tag;
                artykul.OdswiezDaneArtykulu(_kontrahentCL, true, NrProfiluRabatowego);

                if (artykul.Artykul.Wyprzedaz == false && artykul.Cena < artykul.CenaMarzaMinimalna)
                {
                    artykul.Cena = artykul.CenaMarzaMinimalna;
                    minMarza = true;
                    zapisywaczPlikuText.WriteLine(artykul.Artykul.PrefiksIndeks);
                }

                pozycje.Add(artykul);
                
                // The first failed save closes the file, shows error 700 and returns before the
                // list is rebuilt. Items already processed keep their refreshed values in memory.
                if (!zwPozycje.EdytujPozycjeRezerwacji(artykul.PozId, artykul.Cena, artykul.Rabat, artykul.Docelowo, artykul.ZmienionaNazwa, artykul.SztywnaCena ? 'T' : 'N', CLUzytkownik.Uzytkownik.Uzyt_id, artykul.Lada))
                {
                    zapisywaczPlikuText.Close();
                    Teksty.Blad(700);
                    return;
                }
            }
            // Clearing and re-adding happen between BeginUpdate and EndUpdate, so the list
            // repaints once instead of once per row.
            ContainerListViewKoszyk.BeginUpdate();
            ContainerListViewKoszyk.Items.Clear();
            foreach (var p in pozycje)
            {
                DodajArtykulDoListy(p, false, -1, null);
            }

            ContainerListViewKoszyk.EndUpdate();
            ContainerListViewKoszyk.SetItemSelected(ContainerListViewKoszyk.FirstVisibleItem, true, true, true);
            zapisywaczPlikuText.Close();
            // A single warning is shown after the loop when at least one price was raised to the
            // minimum-margin price.
            if (minMarza)
                Teksty.Uwaga(1076);
        }

        private void UstawCaption()
        {
            // The caption is text 533 followed by the short name of branch _filiaId in brackets.
            Text = Teksty.ZwrocTekst(533) + " [" + CLListaFilii.ZwrocSlownikIdSkrot()[_filiaId] + "]";
        }

        /// <summary>
        /// Switching to the contractor's branch is considered only when all four hold: the
        /// reservation's branch differs from the active one, the contractor's branch differs from
        /// it, the basket is empty, and UstawFilieKontrahenta is on. Permission 'F' offers the
        /// switch. Permission 'B' or 'R' instead asks whether to go on, and closes the form on No.
        /// </summary>
        private void PoWyborzeKontrahenta()
        {
            var uprFilii = CLUzytkownik.Uzytkownik.ZwrocUprawnienieDoFilii(_kontrahentCL.Filia_id);

            if (_filiaIdRezerwacji != CLOgolne.AktualnieWybranaFilia && _kontrahentCL.Filia_id != CLOgolne.AktualnieWybranaFilia && ContainerListViewKoszyk.Items.Count == 0 && CLOgolne.UstawFilieKontrahenta)
            {
                if (uprFilii == 'F')
                {
                    _fmProgressMaly.Zamknij();
                    if (Teksty.Pytanie(874) == DialogResult.Yes)
                    {
                        Dictionary<int, CLFilia> filiadefault = CLListaFilii.ZwrocSlownikIdFilia(false);
                        CLFilia filia = filiadefault[_kontrahentCL.Filia_id];
                        // The switch happens only if the contractor's branch has at least one
                        // warehouse; otherwise an information box is shown and the branch stays as
                        // it was.
                        if (filia.ListaMagazynow.Count != 0)
                        {
                            // The branch context is switched before the warehouses and discount
                            // profiles are reloaded. OdswiezMagazyny reads
                            // CLOgolne.AktualnieWybranaFilia for users restricted by PMG, so
                            // reversing the order would load the old branch's warehouses.
                            KontekstFiliiManager.Instance.PrzelaczFilie(_kontrahentCL.Filia_id);
                            _filiaId = _kontrahentCL.Filia_id;
                            OdswiezMagazyny();
                            OdswiezProfileRabatowe();

                            // OdswiezMagazyny selects index 0, so _nrMagazynu takes the first
                            // warehouse of the new branch.
                            if (ComboboxMagazyn.SelectedValue != null)
                                _nrMagazynu = (int) ComboboxMagazyn.SelectedValue;

                            Text = $@"{Teksty.ZwrocTekst(533)} [{filia.Skrot}] - {_kontrahentCL.Skrot} ({_kontrahentCL.Fiks})";
                        }
                        else
                        {
                            MessageBox.Show(ProfiResource.BrakMagazynowWFiliiKontrahenta, ProfiResource.Informacja,
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    // The small progress window is closed before each question and shown again
                    // afterwards.
                    _fmProgressMaly.Pokaz();

                }
                if (uprFilii == 'B' || uprFilii == 'R')
                {
                    _fmProgressMaly.Zamknij();
                    if (Teksty.Pytanie(1856) == DialogResult.No)
                    {
                        // The form closes with DialogResult.Abort, and the article browser and
                        // contractor settings below are never applied.
                        this.DialogResult = DialogResult.Abort;
                        Close();
                        return;
                    }
                }
            }

            // A new article browser is created for each chosen contractor. It is bound to the
            // contractor's id and label and to the current branch and warehouse.
            _fmArtykuly = new FmArtykuly(new object());
            _fmArtykuly.UstawKontekstKontrahenta(_kontrahentCL.Kontr_id, _kontrahentCL.Skrot + " (" + _kontrahentCL.Fiks + ")");
            _fmArtykuly.UstawMagazynFilie(_filiaId, _nrMagazynu);

            _anKontrahent.Checked = true;
            UstawKontrahenta();
            UstawPrzyciski();

            // Personal pickup and contractor routes are set only when a contractor is present.
            if (this._kontrahentCL == null)
            {
                return;
            }

            CheckboxOdbiorOsobisty.Checked = _kontrahentCL.OdbiorOsobisty;

            // The presenter loads the routes and hands them back through the TrasyKontrahenta
            // setter.
            _koszykViewPresenter.LadujTrasyKontrahenta();
        }

        /// <summary>
        /// True when at least one basket item has Uzyt_id equal to 1000; false for an empty basket.
        /// </summary>
        private bool CheckIfItIsABaselinkerOrder()
        {
            return ContainerListViewKoszyk.Items.Cast<ContainerListViewItem>()
                .Select(dtl => (CLArtykulWKoszyku)dtl.Tag).Any(artk => artk.Uzyt_id == 1000);
        }

        /// <summary>
        /// True when at least one basket item is marked ZamowienieOczekujace.
        /// </summary>
        private bool SprawdzCzySaOczekujace()
        {
            return ContainerListViewKoszyk.Items.Cast<ContainerListViewItem>()
                .Select(lvi => (CLArtykulWKoszyku)lvi.Tag).Any(artk => artk.ZamowienieOczekujace);
        }

        /// <summary>
        /// Copies the notes text into every pending-order item in memory, then saves all of them in
        /// a single call together with the Specjalna flag. The database call is skipped when there
        /// are no pending items. On a failed save, the in-memory notes stay changed and error 644
        /// is shown.
        /// </summary>
        private void PrzypiszUwagiDoOczek()
        {
            var zwSprzedaz = new ZWSprzedaz();
            var pozIds = new List<int>();

            foreach (var tagitem in ContainerListViewKoszyk.Items)
            {
                var poz = (CLArtykulWKoszyku)tagitem.Tag;
                if (poz.ZamowienieOczekujace)
                {
                    pozIds.Add(poz.PozId);
                    poz.Uwagi = TextboxUwagi.Text;
                }
            }

            if (pozIds.Count > 0 && !zwSprzedaz.PrzypiszUwagiDoOczekujacych(pozIds.ToArray(), TextboxUwagi.Text, CheckboxSpecjalna.Checked))
                Teksty.Blad(644);
        }

        /// <summary>
        /// Creates the WZ for the given warehouse document and records the RZ and WZ numbers and
        /// dates in orderProcessingNumbers. It stores an HTML copy and prints extra copies. When
        /// the RZ carries an external id, it passes the numbers to OrdersService. It returns the
        /// new WZ id, or 0 when the print type choice was cancelled or creation failed.
        /// </summary>
        private int DrukujDokumentWz(int dokmag_id)
        {
            int dokwz_id = 0;
            bool zpamieci = false;
            // "R" is used when printing is off, or when there is no contractor and the detail
            // print-type question is disabled.
            string rodzajWydrukuWz = "R";

            if (ucPrintLZ.Checked)
            {
                if (_kontrahentCL != null)
                {
                    // The choice starts from the contractor's Rodzaj_wydruku_wz. If the user asks
                    // to remember it (zpamieci) and picks a type, it is saved to the contractor.
                    rodzajWydrukuWz = FmWydrukWZ.ZwrocRodzajWydrukuWZ(_kontrahentCL.Rodzaj_wydruku_wz, "N", ref zpamieci);
                    if (zpamieci && rodzajWydrukuWz != "")
                        _kontrahentCL.ZapiszRodzajWydrukuWZ(rodzajWydrukuWz);
                }
                else
                {
                    if (CLOgolne.PytajRodzajLZDetal) //pozwól na wybór trybu wydruku WZ dla operacji na koncie "Odbiorca instniejacy"
                        rodzajWydrukuWz = FmWydrukWZ.ZwrocRodzajWydrukuWZ("P", "N", ref zpamieci);
                }

                // An empty type means the choice dialog gave no type, so nothing is created and 0
                // is returned.
                if (rodzajWydrukuWz == "")
                    return 0;
            }

            var zwDok = new ZWDokument();

            // Index 0 is the document number, 1 the external id and 2 the creation date as text.
            // The date is parsed with DateTime.Parse, so its format must match the current
            // culture.
            var atrybuty = zwDok.OdczytajNrDokIExternalIdZDokumentu(dokmag_id);
            
            orderProcessingNumbers.RZNumber = atrybuty[0];
            orderProcessingNumbers.ExternalId = atrybuty[1];
            orderProcessingNumbers.RZNumberCreationDate = DateTime.Parse(atrybuty[2]);

            // ucPrintLZ.Checked is passed as a separate flag, so the WZ is created even when it is
            // not printed. An empty result string is treated as failure.
            var wynikOpracowaniaWZ = zwDok.WydrukujUtworzWZ(dokmag_id, CLOgolne.UzytkownikSprzedazyId, CLOgolne.NazwaKomputera, rodzajWydrukuWz, _filiaId, ucPrintLZ.Checked, out dokwz_id);

            if (wynikOpracowaniaWZ == "")
            {
                Teksty.Blad(594);
                return 0;
            }

            // The same reader is used for the WZ, but only its number and date are kept; the
            // external id stays the one taken from the RZ.
            atrybuty = zwDok.OdczytajNrDokIExternalIdZDokumentu(dokwz_id);
            
            orderProcessingNumbers.WZNumber = atrybuty[0];
            orderProcessingNumbers.WZNumberCreationDate = DateTime.Parse(atrybuty[2]);

            new ZWInne().CreateHTMLDocumentAndSaveToDB(dokwz_id, "W");

            // Copies are printed only when the global DrukujKopieWz flag is on and WZ printing is
            // ticked. "Z" is passed as the printer flag unless a dot-matrix printer is configured,
            // and a result of "B" shows error 594.
            if (CLOgolne.DrukujKopieWz && ucPrintLZ.Checked)
            {
                var wynikDrukuKopiiWZ = zwDok.ZmienStanWydrukuDok(dokwz_id, true, true, CLUzytkownik.Uzytkownik.Uzyt_id, CLOgolne.NazwaKomputera, CLOgolne.DrukarkaIglowa ? "" : "Z", rodzajWydrukuWz, _filiaId);

                if (wynikDrukuKopiiWZ == "B")
                    Teksty.Blad(594);

                if (CLOgolne.DrukujDodatkowaKopieWZTrasa && !CzyJestUstawionyOdbiorOsobistyAsReadonly) //nie drukujemy dodatkowej kopii WZ dla odbioru osobistego
                {
                    wynikDrukuKopiiWZ = zwDok.ZmienStanWydrukuDok(dokwz_id, true, true, CLUzytkownik.Uzytkownik.Uzyt_id, CLOgolne.NazwaKomputera,
                        CLOgolne.DrukarkaIglowa ? "" : "Z", rodzajWydrukuWz, _filiaId);

                    if (wynikDrukuKopiiWZ == "B")
                        Teksty.Blad(594);
                }
            }

            // The orders service is called with id 0 and the collected numbers, and only when the
            // RZ had a non-empty external id.
            if (!string.IsNullOrEmpty(orderProcessingNumbers.ExternalId))
            {
                var ordersService = new OrdersService();
                ordersService.GetDocumentSpAndUpdateBLInfoIfRequired(id: 0, orderProcessingNumbers);
            }
  
            return dokwz_id;
        }

        private void PokazUwagiBlokade(CLKontrahent k)
        {
            // The dialog opens when the contractor has non-blank notes and note display is on. It
            // also opens whenever debt display is on, even when there are no notes.
            if ((k.Uwagi.Trim() != "" && CLOgolne.PokazUwagiKontrahenta) || CLOgolne.PokazZadluzenieKontrahenta)
            {
                FmUwagiKontr fmUwagiKontr = new FmUwagiKontr(k);
                fmUwagiKontr.ShowDialog();
            }
        }

        private bool ZwrocDrukujSp()
        {
            if (!CheckboxDrukujSp.Checked)
                return false;
            
            return CheckboxDrukujSp.Checked;
        }

        /// <summary>
        /// Handles a scanned or typed code. The checksum is checked on the uppercased code, and a
        /// leading "MP" or "PBR" is stripped case-sensitively, so "PBR12345" is looked up as
        /// "12345". A lookup result of "|" means no match and shows warning 1457; otherwise "|" is
        /// removed to get the index. If the checksum fails, warning 1456 is shown instead.
        /// </summary>
        private void WeryfikujArtykul()
        {
            _kodKreskowy = TextboxKod.Text;

            if (CLOgolne.PrzeliczSumeKontrolna(_kodKreskowy.ToUpper()))
            {
                if (_kodKreskowy.StartsWith("MP")) _kodKreskowy = _kodKreskowy.Substring(2);
                else if (_kodKreskowy.StartsWith("PBR")) _kodKreskowy = _kodKreskowy.Substring(3);

                string prefiksIndeks = new ZWArtykul().ZwrocPrefiksIndeksKodKreskowy(_kodKreskowy);
                if (prefiksIndeks == "|") Teksty.Uwaga(1457);
                else
                {
                    CLArtykul artykul = CLArtykul.ZwrocArtykul(prefiksIndeks.Replace("|", ""), KontrId, _nrWaluty, true, _nrMagazynu);

                    NumericUpDownIloscZeskanowana.Value = artykul.IlSprzedazna;
                    // RobWszystko gets false as its second argument only when the warehouse has
                    // stock left after reservations and the retail price is non-zero. Otherwise it
                    // gets true. The quantity starts at the article's sale unit IlSprzedazna.
                    if (artykul.Magazyny[artykul.NrMagazynu].StanMinusRezerwy > 0 && artykul.CenaDetaliczna != 0)
                        RobWszystko(ref artykul, false, NumericUpDownIloscZeskanowana.Value, true);
                    else RobWszystko(ref artykul, true, NumericUpDownIloscZeskanowana.Value, true);
                }
            }
            else
                Teksty.Uwaga(1456);
            // The quantity, code box and field are reset whatever the outcome, and focus returns
            // to the code box for the next scan.
            NumericUpDownIloscZeskanowana.Value = 1;
            TextboxKod.Clear();
            _kodKreskowy = "";
            ActiveControl = TextboxKod;
        }

        /// <summary>
        /// Sums the brutto values of items with Docelowo 'F' when liczFa is set and 'G' when liczPg
        /// is set. Pending items are skipped and counted in _ileOczekujace instead. The sum is
        /// multiplied by _kurs and rounded to 2 places away from zero. Example: 'F' items 12.30 and
        /// 7.70 plus a 'G' item 5.00, with liczFa only and _kurs 0.25, give 20.00 × 0.25 = 5.00. A
        /// product of 10.005 would round to 10.01.
        /// </summary>
        private decimal ObliczWartoscDoZaplaty(bool liczFa, bool liczPg)
        {
            if (ContainerListViewKoszyk.Items.Count == 0)
                return 0;

            decimal wartosc = new decimal();

            for (int i = 0; i < ContainerListViewKoszyk.Items.Count; i++)
            {
                CLArtykulWKoszyku artykul = (CLArtykulWKoszyku)ContainerListViewKoszyk.Items[i].Tag;

                if (artykul.ZamowienieOczekujace)
                {
                    _ileOczekujace++;
                    continue;
                }

                if (liczFa && artykul.Docelowo == 'F') //wystawiane fakturki
                    wartosc += artykul.WartoscBrutto(CLOgolne.PrzeliczanieDokumentow);
                if (liczPg && artykul.Docelowo == 'G') //wystawiane paragonki
                    wartosc += artykul.WartoscBrutto(CLOgolne.PrzeliczanieDokumentow);
            }

            return Math.Round(wartosc * _kurs, 2, MidpointRounding.AwayFromZero);
        }

        public void OdswiezMagazyny()
        {
            // Users holding right "PMG" who are not admins see only the warehouses of the active
            // branch; everyone else gets the full list. Each dictionary is bound with Key as the
            // value and Value as the text.
            if (CLAkcja.SprawdzPrawo("PMG") && !CLUzytkownik.Uzytkownik.Admin)
            {
                ComboboxMagazyn.DataSource =
                    new BindingSource(
                        MagazynyDostepne.ZwrocMagazynyNazwaGlowny(true, CLOgolne.AktualnieWybranaFilia),
                        null);
                ComboboxMagazyn.DisplayMember = "Value";
                ComboboxMagazyn.ValueMember = "Key";
            }
            else
            {
                ComboboxMagazyn.DataSource =
                    new BindingSource(
                        MagazynyDostepne.ZwrocMagazynyNazwa(true),
                        null);
                ComboboxMagazyn.DisplayMember = "Value";
                ComboboxMagazyn.ValueMember = "Key";
            }
            // Setting index 0 requires at least one warehouse, since an empty combo box rejects it
            // with an exception.
            ComboboxMagazyn.SelectedIndex = 0;
        }

        /// <summary>
        /// Profiles arrive as "id|name" strings, so "5|Hurt" becomes key 5 with text "Hurt". Key 0
        /// with empty text is added first as the no-profile choice. The sorted dictionary orders
        /// the entries by id, and Add throws if an id repeats or equals 0.
        /// </summary>
        private void OdswiezProfileRabatowe()
        {
            var zwSlowniki = new ZWSlowniki();
            var wyniki = zwSlowniki.ZwrocProfileRabatoweDlaKoszyka();
            var source = new SortedDictionary<int, string>();
            source.Add(0, string.Empty);
            foreach (var wynik in wyniki)
            {
                var p = wynik.Split('|');
                source.Add(p[0].ToInt(), p[1]);
            }

            ComboBoxProfilRabatowy.DataSource = new BindingSource(source, null);
            ComboBoxProfilRabatowy.DisplayMember = "Value";
            ComboBoxProfilRabatowy.ValueMember = "Key";
        }

        private void ZapiszDodatkowaFormyPlatnosc(CLDokumentSp dokumentsp)
        {
            // Additional payment is saved only when the document carries a
            // DodatkowySposobPlatnosci.
            if (dokumentsp.DodatkowySposobPlatnosci == null)
                return;

            dokumentsp.DodatkowySposobPlatnosci.ZapiszDodatkowaFormePlatnosci();
        }

        #region Load&Save Properties

        private void InicjalizujSlowniki()
        {
            // Priorities are bound with Key as the value, which lets UstawKontrahenta select one
            // directly by the contractor's PriorytetIdWz.
            ComboboxPriorytetWz.DataSource = new BindingSource(CLPriorytetyWz.ZwrocSlownikPriorytetyWz(), null);
            ComboboxPriorytetWz.DisplayMember = "Value";
            ComboboxPriorytetWz.ValueMember = "Key";
        }

        /// <summary>
        /// serializacja właściwości koszyka w tym statusu wydruku WZ bez autoryzacji
        /// </summary>
        private void SaveBasketProp()
        {
            // Writes six lines of "1" or "0" in a fixed order that LoadBasketProp reads back by
            // position, so the order must stay the same in both methods. When a setting is not
            // driven by the control, the cached _cbDrukujLZ or _cbDokumentSpTemp string is written
            // unchanged.
            string yesString = "1";
            string noString = "0";

            // Basket_Prop_File is overwritten on each save.
            StreamWriter plik = new StreamWriter(Basket_Prop_File, false);

            //1. status drukowania wz dla autoryzowanego użytkownika wyliczany za pomocą ucPrintLZ ewentualnie obejścia w przypadku jego braku
            if (ucPrintLZ.ByLocal)
                plik.WriteLine(ucPrintLZ.Checked ? yesString : noString);
            else //status zostanie odczytany z pamieci lokalnej
                plik.WriteLine(_cbDrukujLZ);

            //2. status drukowania dokumentu specyfikacji, również wyliczane bezpośrednio dla autoryzowanego użyktnika
            //po wylogowaniu użytkownika jest odczytywane z pamięci
            if (CheckboxDrukujSp.Enabled)
                plik.WriteLine(CheckboxDrukujSp.Checked ? yesString : noString);
            else plik.WriteLine(_cbDokumentSpTemp);

            //3. drukowanie uwag na dokumentach (nie zaleznie od autoryzacji)
            plik.WriteLine(CzyMajaBycDrukowaneUwagiNaDokumencieAsReadonly ? yesString : noString);

            //4. Do pdfu, nie zależnie od autoryzacji
            plik.WriteLine(CheckboxWydrukPDF.Checked ? yesString : noString);

            //5. ustawienie rodzaju wydruku WZ źródło danych to karta kontraheta 
            plik.WriteLine(ucPrintLZ.ByContractor ? yesString : noString);

            //6. Magazynowe WZ
            plik.WriteLine(CheckboxWydanieMagazynowe.Checked ? yesString : noString);
            plik.Close();
        }

        /// <summary>
        /// dodatkowo wczytuje poprzednie ustawienie ucPrintLZ wcześniejej niż ProfiUserControl1.cs LoadedEvent
        /// </summary>
        private void LoadBasketProp()
        {
            string yesString = "1";
            string noString = "0";

            StreamReader sr = null;
            try
            {
                sr = new StreamReader(Basket_Prop_File);

                string line = sr.ReadLine();//1
                if (line.Equals(yesString))
                {
                    ucPrintLZ.Checked = true;
                    _cbDrukujLZ = yesString;
                }

                line = sr.ReadLine();//2
                if (line.Equals(yesString))
                {
                    CheckboxDrukujSp.Checked = true;
                    _cbDokumentSpTemp = yesString;
                }

                line = sr.ReadLine(); //3
                if (line.Equals(yesString))
                {
                    CheckboxDrukowanieUwag.Checked = true;
                }

                line = sr.ReadLine(); //4
                if (line.Equals(yesString))
                {
                    CheckboxWydrukPDF.Checked = true;
                }

                line = sr.ReadLine();//5 ustawienie rodzaju wydruku wz źródło danych to karta kontraheta
                if (line.Equals(yesString))
                {
                    ucPrintLZ.ByContractor = true;
                    ucPrintLZ.ByLocal = false;
                }
                else if (line.Equals(noString))
                {
                    ucPrintLZ.ByContractor = false;
                    ucPrintLZ.ByLocal = true;
                }

                line = sr.ReadLine(); //6
                if (line != null)
                {
                    CheckboxWydanieMagazynowe.Checked = line.Equals(yesString);
                }

                sr.Close();
            }
            catch
            {
                //cichy katch jeśli nie znajdzie pliku propertis lub jego zawartość będzie niekompatybilna
                //lepiej ustawić domyślne wartoście w ucPrintLz i kontynuować
            }
            finally
            {
                // Closes the reader when an exception skipped the Close inside try; closing an
                // already closed StreamReader has no further effect.
                sr?.Close();
            }
        }

        #endregion
                
        

        public int KontrahentIdAsReadonly => KontrId;
        /// <summary>
        /// The setter binds the route list and shows each item's Trasa property. The getter builds
        /// a new list from the combo items, so changes to it do not reach the combo.
        /// </summary>
        public List<TrasaKontrahentaViewModel> TrasyKontrahenta
        {
            set
            {
                this.ComboboxTrasaKontrahenta.DataSource = value;
                this.ComboboxTrasaKontrahenta.DisplayMember = "Trasa";
            }
            get
            {
                return this.ComboboxTrasaKontrahenta.Items.Cast<TrasaKontrahentaViewModel>().ToList();
            }
        }

        public TrasaKontrahentaViewModel ZaznaczonaTrasaKontrahenta
        {
            set => this.ComboboxTrasaKontrahenta.SelectedItem = value;
            // With no routes, a new empty view model is returned instead of null. With routes but
            // no selection, SelectedItem can still be null, which is why callers check for it.
            get
            {
                if (this.ComboboxTrasaKontrahenta.Items.Count == 0)
                {
                    return new TrasaKontrahentaViewModel();
                }

                return (TrasaKontrahentaViewModel)this.ComboboxTrasaKontrahenta.SelectedItem;
            }
        }

        public bool CzyComboboxTrasaKontrahentaJestAktywny
        {
            set => this.ComboboxTrasaKontrahenta.Enabled = value;
            get { return this.ComboboxTrasaKontrahenta.Enabled; }
        }

        /// <summary>
        /// Identifies the reservation header that DodajUwageDlaWszystkichPozycjiWKoszyku updates.
        /// </summary>
        public int RezerwacjaId
        {
            set { this._rezerwacjaId = value; }
            get { return this._rezerwacjaId; }
        }

        

        public int WalutaKontrahentaIdAsReadonly => this._nrWaluty;

        public bool CzyJestUstawionyOdbiorOsobistyAsReadonly => this.CheckboxOdbiorOsobisty.Checked;
        public int FiliaIdAsReadonly => this._filiaId;
        public int MagazynIdAsReadonly => this._nrMagazynu;

        public bool CzyMajaBycDrukowaneUwagiNaDokumencieAsReadonly => this.CheckboxDrukowanieUwag.Checked;

        private void OnCheckboxOdbiorOsobistyCheckedChanged(object sender, EventArgs e)
        {
            // Ticking or unticking personal pickup reloads the contractor routes through the
            // presenter.
            this._koszykViewPresenter.LadujTrasyKontrahenta();
        }

        private void ComboBoxProfilRabatowy_SelectedIndexChanged(object sender, EventArgs e)
        {
            // NrProfiluRabatowego is updated only when the selected value is an int; other values
            // leave the previous profile in place.
            if (this.ComboBoxProfilRabatowy.SelectedValue is int)
            {
                this.NrProfiluRabatowego = this.ZwrocWybranyProfilRabatowy();
            }

            if (this.ContainerListViewKoszyk.Items.Count > 0)
            {
                // The question is asked only for a non-empty basket with the combo enabled. On
                // Yes, every row is checked, then UstawCeny reprices all items with the new
                // profile and PrzeliczKoszyk updates the totals.
                if (this.ComboBoxProfilRabatowy.Enabled && Teksty.Pytanie(2260) == DialogResult.Yes)
                {
                    List<CLArtykulWKoszyku> listaArtykulowKoszyka = new List<CLArtykulWKoszyku>();

                    foreach (var obj in ContainerListViewKoszyk.Items)
                    {
                        var item = (ContainerListViewItem)obj;
                        item.CheckBoxState = CheckState.Checked;
                        var artykulWKoszyku = item.Tag as CLArtykulWKoszyku;
                        listaArtykulowKoszyka.Add(artykulWKoszyku);
                    }

                    UstawCeny();
                    PrzeliczKoszyk();
                }
            }
        }

        private void WyswietlMenuZArtykulamiPonizejCenyMarzy(List<CLArtykul> listaArtykulowZCenaPonizejMarzy)
        {
            // Reports only the number of articles whose price fell below purchase price or minimum
            // margin; the list itself is not shown.
            Teksty.Informacja("Po zmianie rabatu: " + listaArtykulowZCenaPonizejMarzy.Count + " " +
                "pozycji spadło poniżej ceny zakupu / minimalnej marży");
        }

        private void ButtonZastosujDoWszystkichArtykulow_Click(object sender, EventArgs e)
        {
            this.DodajUwageDlaWszystkichPozycjiWKoszyku();
        }

        /// <summary>
        /// Saves the reservation header with the current notes, print flags, priority and selected
        /// route. It then copies the notes into every item, saves each item, and re-adds each row
        /// so the display matches. Finally it recalculates, sorts, refreshes the buttons and
        /// focuses the list.
        /// </summary>
        private void DodajUwageDlaWszystkichPozycjiWKoszyku()
        {
            var dostawaId = 0;
            var trasaId = 0;
            // Route and delivery ids stay 0 when no route is selected. A null priority is sent as
            // 0.
            if (this.ZaznaczonaTrasaKontrahenta != null)
            {
                dostawaId = this.ZaznaczonaTrasaKontrahenta.DostawaId;
                trasaId = this.ZaznaczonaTrasaKontrahenta.TrasaId;
            }

            new ZWDokument().EdytujRezerwacjeWKoszyku(
                rezerwacjaId: RezerwacjaId,
                uwagi: TextboxUwagi.Text,
                drukujUwagi: this.CzyMajaBycDrukowaneUwagiNaDokumencieAsReadonly ? 'T' : 'N',
                rsp_uzyt_id: CLUzytkownik.Uzytkownik.Uzyt_id,
                typ: "B",
                rspSpecjalna: this.CheckboxSpecjalna.Checked,
                wydanieMagazynowe: CheckboxWydanieMagazynowe.Checked ? 'T' : 'N',
                uwagiDlaMagazynu: "N",
                odbiorOsobisty: this.CzyJestUstawionyOdbiorOsobistyAsReadonly,
                wydrukTechnologiczny: "N",
                priorytetId: ((int?)ComboboxPriorytetWz.SelectedValue).GetValueOrDefault(),
                liniaDostawy: this.ZaznaczonaTrasaKontrahenta?.Trasa,
                dostawaId: dostawaId,
                trasaId: trasaId);

            ContainerListViewItem[] listItems = new ContainerListViewItem[ContainerListViewKoszyk.Items.Count];

            //zabezpieczenie przed zmianą kolekcji podczas iteracji

            ContainerListViewKoszyk.Items.CopyTo(listItems, 0);

            foreach (ContainerListViewItem item in listItems)
            {
                // Each row is removed and re-added through DodajArtykulDoListy, so the list shows
                // the updated notes. This is done on a copied array because the live Items
                // collection changes inside the loop.
                var artk = item.Tag as CLArtykulWKoszyku;

                //przepisanie zmian do obiektu CLArtykulWKoszyku
                artk.Uwagi = TextboxUwagi.Text;

                //zaktualizowanie bazy danych
                new ZWPozycje().EdytujRZOczek(artk.PozId, artk.Uwagi, artk.Ilosc, artk.Cena, artk.Rabat, artk.Docelowo,
                artk.ZwrocNazwe(), false, CLUzytkownik.Uzytkownik.Uzyt_id, artk.SztywnaCena ? "T" : "N",'N');

                //usunięcie z listy pozycji koszyk
                ContainerListViewKoszyk.Items.Remove(item);

                //dodanie aktualizowanej pozycji
                DodajArtykulDoListy(artk, true, -1, null);
            }
            //aktualizacja wartości
            PrzeliczKoszyk();
            // Sorting after the re-adds restores the list order, since re-added rows are not
            // placed back at their old positions.
            ContainerListViewKoszyk.Sort(false);
            UstawPrzyciski();
            ContainerListViewKoszyk.Focus();
        }

        private void ZaznaczWszystkieElementyWKoszyku()
        {
            // Checks every row in the basket; nothing is saved.
            foreach (ContainerListViewItem containerListViewItem in ContainerListViewKoszyk.Items)
            {
                containerListViewItem.CheckBoxState = CheckState.Checked;
            }
        }

        private void tsbKatalog_Click(object sender, EventArgs e)
        {
            // Shows a message and stops when no row is selected or the article has no
            // ArtKatalogId. Otherwise it opens the article in the online catalog by catalog id and
            // PrefiksIndeks.
            CLArtykul artykul = ZwrocZaznaczonyArtykul();

            if (artykul == null || artykul.ArtKatalogId == 0)
            {
                MessageBox.Show("Artykuł nie posiada przypisanego katalogu. Sprawdź dane artykułu.");
                return;
            }

            IBraneMexCatalogLogic braneMexCatalogLogic = new BraneMexCatalogLogic();
            braneMexCatalogLogic.OpenArticleInOnlineCatalog(artykul.ArtKatalogId, artykul.PrefiksIndeks);
        }

        /// <summary>
        /// Reloads the full article by the Art_id of the first selected row. It uses contractor 0,
        /// the default currency and the warehouse selected in the combo, and returns null when no
        /// row is selected.
        /// </summary>
        private CLArtykul ZwrocZaznaczonyArtykul()
        {
            CLArtykul artykul = null;

            if (ContainerListViewKoszyk.SelectedItems.Count > 0)
                artykul = CLArtykul.ZwrocArtykul(
                    (ContainerListViewKoszyk.SelectedItems[0].Tag as CLArtykulWKoszyku).Artykul.Art_id, 0,
                    CLOgolne.WalutaDomyslna, true, (int)ComboboxMagazyn.SelectedValue);
            return artykul;
        }
    }
}
