/*
 * Handles the events of the sales basket form and the setup it needs. It covers saving the
 * reservation with checks on receipts and EE-tagged articles, importing and exporting the basket
 * as CSV, the scanning panel, keyboard shortcuts, and polling the clipboard for article numbers.
 * It also covers the module's descriptive data, which buttons are available, locking the form,
 * control captions and the basket list's columns. Most handlers clear `_sprawdzajSchowek` while
 * they work and set it again afterwards, so the clipboard timer cannot add an article in the
 * middle of a dialog or a save. The counters `_ileFaktura`, `_ileParagon`, `_ileNieokreslone` and
 * `_ileReklama` drive the save and button decisions.
 */
using SelroTro.Artykuly;
using SelroTro.Dokumenty;
using SelroTro.FormatkiOgolne;
using SelroTro.Komponenty;
using SelroTro.Komponenty.KoszykHelper;
using SelroTro.Komponenty.TreeList;
using SelroTro.Kontrahenci;
using SelroTro.MotoDB.LogisticMinimum.Models;
using SelroTro.ModulBazowy;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace SelroTro.Sprzedaz
{
    public partial class FmKoszyk : FmModulBazowy, IKoszykView
    {
        #region EVENTS
        //Zdarzenia
        private void OnButtonZapiszRezerwacjeClick(object sender, EventArgs e)
        {
            // Clipboard polling is suspended for the whole save. The finally block turns it back
            // on after every early return and after any exception.
            _sprawdzajSchowek = false;
            try
            {
                ZWSprzedaz clsprzedaz = new ZWSprzedaz();
                ZWDokument clDokument = new ZWDokument();

                // Bezpieczenstwo UWAGI nie mogą zawierać znaków "|" "&" "<" ">"
                if (TextboxUwagi.Text.IndexOfAny(new char[] { '|', '<', '>', '&' }) != -1)
                {
                    // A single forbidden character is enough to reject the save before anything is
                    // written. For example, "a<b" stops here and leaves the form open.
                    Teksty.Uwaga(1011);
                    return;
                }

                // Nie można zapisać rezerwacji, gdy koszyk pusty
                if (ContainerListViewKoszyk.Items.Count > 0 && !_addEE)
                {
                    // Saving happens only when the basket has items and `_addEE` is false.
                    // Otherwise the try block falls through and the form still closes with Cancel
                    // below. The receipt lock applies only when there are receipt positions, the
                    // global lock is on and the contractor has a non-empty tax number. A null
                    // contractor passes because of the `?.`.
                    if (_ileParagon > 0 && CLOgolne.BlokadaPgNip)
                    {
                        if (!string.IsNullOrEmpty(_kontrahentCL?.Nip))
                        {
                            MessageBox.Show(
                                "Blokada wystawiania paragonów dla kontrahentów z NIPem jest załączona.",
                                "Blokada",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                            return;
                        }
                    }

                    // The invoice articles are filtered down to those carrying the EE tag, and
                    // each one is listed on its own line in a Yes/No question. Any answer other
                    // than Yes aborts the save.
                    if (_ileFaktura > 0 && CheckTagArtAndContrEE())
                    {
                        int[] artIds = new ZWSlowniki().GetArticlesIdWithEE(GetArtIdOnInvoice());
                        string[] err = new ZWArtykul().GetArticlesShortInfo(artIds);
                        var errMsg = string.Join("\n", err);
                        if (Teksty.Pytanie($"Kontrahent nie posiada znacznika EE." +
                        $"Czy napewno chcesz utworzyć dokument? \n Lista wybranych atrykułów, posiadających znacznik EE: \n{errMsg}")
                            != DialogResult.Yes)
                        {
                            return;
                        }
                    }

                    // This runs only after both checks have passed, so a rejected save never
                    // reaches it.
                    PrzypiszUwagiDoOczek();

                    // Update rezerwacji treści UWAG oraz informacji o wydruku
                    if (!clDokument.EdytujRezerwacjeWKoszyku(RezerwacjaId, TextboxUwagi.Text
                        ,
                        CzyMajaBycDrukowaneUwagiNaDokumencieAsReadonly ? 'T' : 'N',
                        CLOgolne.UzytkownikSprzedazyId,
                        "B",
                        CheckboxSpecjalna.Checked,
                        CheckboxWydanieMagazynowe.Checked ? 'T' : 'N',
                        "N",
                        CzyJestUstawionyOdbiorOsobistyAsReadonly,
                        "N",
                        ((int?)ComboboxPriorytetWz.SelectedValue).GetValueOrDefault(),
                        ZaznaczonaTrasaKontrahenta?.Trasa,
                        ZaznaczonaTrasaKontrahenta?.DostawaId ?? 0,
                        ZaznaczonaTrasaKontrahenta?.TrasaId ?? 0)
                        )
                    {
                        // The priority defaults to 0 through GetValueOrDefault when the combo has
                        // no value. With no route selected, the route falls back to null and its
                        // ids to 0. When the update returns false, an error is shown and the
                        // method returns without closing the form.
                        Teksty.Blad(644);
                        return;
                    }

                    // The complaint flag is stored on every successful update, whether or not
                    // splitting follows.
                    clDokument.UstawRezerwacjaReklamowa(RezerwacjaId, _reklamowy);
                    // Jezeli zaznaczone bylo rozdzielanie rezerwacji oraz nie ma artykulow reklamowych
                    // to wykonac
                    if (CheckboxRozdziel.Checked && !_reklamowy)
                    {
                        // The counters are recomputed first so the split decision uses the current
                        // basket. The three empty branches skip splitting when exactly one kind
                        // (invoice, undetermined or receipt) has positions. Any mix, for example 2
                        // invoice, 0 undetermined and 1 receipt, reaches the split. So does the
                        // case where all three are zero.
                        PrzeliczKoszyk();
                        // jezeli jest wartosc w polu faktury oraz nie bedzie oczek
                        if (_ileFaktura > 0 && _ileNieokreslone == 0 && _ileParagon == 0)
                        {
                            // to nic nie robimy
                        }
                        else
                        {
                            if (_ileFaktura == 0 && _ileNieokreslone > 0 && _ileParagon == 0)
                            {
                                // to nic nie robimy
                            }
                            else
                            {
                                if (_ileFaktura == 0 && _ileNieokreslone == 0 && _ileParagon > 0)
                                {
                                    // to nic nie robimy
                                }
                                else
                                {
                                    // A split is attempted only for a reservation with a positive
                                    // id. A null result shows an error and returns, so the form
                                    // stays open.
                                    if (RezerwacjaId > 0)
                                    {
                                        var nUt = clsprzedaz.RozdzielRezerwacje(RezerwacjaId,
                                        CLOgolne.UzytkownikSprzedazyId, ((int?)ComboboxPriorytetWz.SelectedValue).GetValueOrDefault());
                                        if (nUt == null)
                                        {
                                            Teksty.Blad(702);
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
            }
            finally
            {
                _sprawdzajSchowek = true;
            }
            // This point is reached after a successful save and also when the basket was empty or
            // `_addEE` was set. In every one of those cases the form closes with Cancel.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Does nothing unless both the route and shipment ids are non-zero. Otherwise it sends a
        /// one-element list whose expected date is generated from the shipment, the contractor and
        /// the current time.
        /// </summary>
        private void UpdateExpectedShipmentDate(int docId, int routeId, int shipmentId)
        {
            if (routeId != 0 && shipmentId != 0)
            {
                shipmentUpdate.UpdateDocumentExpectedShippingDate(new List<ShipmentDateDetails>
                {
                    new ShipmentDateDetails()
                    {
                        DocumentId = docId,
                        RouteId = routeId,
                        ShipmentId = shipmentId,
                        ExpectedDate = shipmentUpdate.GenerateExpectedShipmentDate(shipmentId, KontrId, DateTime.Now),
                    }
                });
            }
        }

        private void OnButtonHistoriaClick(object sender, EventArgs e)
        {
            _sprawdzajSchowek = false;
            try
            {
                // With no document object loaded, no history window opens. The finally block still
                // restores polling.
                if (_objdok == null) return;

                FmHistoria fm = new FmHistoria("DOKUMENT_MAG", RezerwacjaId, _objdok.ZwrocSlownikPoleWartosc());
                fm.ShowDialog();
            }
            finally
            {
                _sprawdzajSchowek = true;
            }
        }

        private void OnButtonSkanowanieClick(object sender, EventArgs e)
        {
            // Hiding or showing the panel moves the list by the panel height plus an 8-pixel gap,
            // so the two branches must stay symmetric. For example, with a 40-pixel panel the list
            // grows by 48 when hiding and shrinks by 48 when showing. Showing the panel also puts
            // the focus in the code box for the next scan.
            if (_panSkanWidoczny)
            {
                PanelSkanowanie.Visible = false;
                panLista.Top = PanelSkanowanie.Top;
                panLista.Height += PanelSkanowanie.Height + 8;
                _panSkanWidoczny = false;
            }
            else
            {
                PanelSkanowanie.Visible = true;
                panLista.Top = PanelSkanowanie.Top + PanelSkanowanie.Height + 8;
                panLista.Height -= (PanelSkanowanie.Height + 8);
                ActiveControl = TextboxKod;
                _panSkanWidoczny = true;
            }
        }

        private void OnButtonZatwierdzSkanClick(object sender, EventArgs e)
        {
            // Polling is paused while the scanned code is verified, so a clipboard article cannot
            // interleave with it.
            _sprawdzajSchowek = false;
            WeryfikujArtykul();
            _sprawdzajSchowek = true;
        }

        private void OnButtonWyczyscSkanClick(object sender, EventArgs e)
        {
            // Both the visible text and the stored barcode are reset, so the next verification
            // starts from nothing.
            TextboxKod.Clear();
            _kodKreskowy = string.Empty;
        }

        private void OnButtonImportKoszykaClick(object sender, EventArgs e)
        {
            _sprawdzajSchowek = false;
            OpenFileDialog sf = new OpenFileDialog();
            sf.RestoreDirectory = true;
            sf.DefaultExt = "csv";
            sf.Filter = @"Pliki csv (*.csv)|*.csv|Wszystkie (*.*)|*.*";
            // A cancelled file dialog must restore polling itself, because the method returns
            // before the normal reset at its end.
            if (sf.ShowDialog() != DialogResult.OK)
            {
                _sprawdzajSchowek = true;
                return;
            }


            // Odczyt przekazanego pliku CSV
            using (StreamReader sr = new StreamReader(sf.FileName, Encoding.Default))
            {
                var list = new List<string>();
                var prefix = string.Empty;
                while (!sr.EndOfStream)
                {
                    // Any line containing "PREFIKS", in any letter case and at any position, is
                    // kept as the prefix line. If there are several, the last one wins. Every
                    // other line, empty ones included, goes to the data list.
                    var line = sr.ReadLine();
                    if (line.ToUpper().IndexOf("PREFIKS") != -1)
                    {
                        prefix = line;
                    }
                    else
                    {
                        list.Add(line);
                    }
                }
                sr.Close();
                if (KontrId > 0)
                {
                    // The currency is taken from the contractor only when a contractor id is set.
                    // Otherwise the current `_nrWaluty` is kept.
                    _nrWaluty = _kontrahentCL.Nr_waluty;
                }

                // The import mode is 0 for an empty basket, 1 for a non-empty basket in complaint
                // mode and 2 for a non-empty normal basket.
                int trybReklamowy = 0;
                if (ContainerListViewKoszyk.Items.Count > 0 && _reklamowy)
                {
                    trybReklamowy = 1;
                }
                else if (ContainerListViewKoszyk.Items.Count > 0 && !_reklamowy)
                {
                    trybReklamowy = 2;
                }
                var fmImKoszyk = new FmImportKoszyk(
                    list.ToArray(), _nrWaluty, _kontrahentCL, _kontrahentCL == null ? "" : _kontrahentCL.Wyliczanie_ujemnego_rabatu,
                    prefix, _nrMagazynu, RezerwacjaId, trybReklamowy);
                // Utworzenie formatki importu czesci z kolekcji
                fmImKoszyk.ShowDialog();

                if (trybReklamowy == 0)
                {
                    // Complaint mode is taken from the dialog only when the basket was empty. A
                    // non-empty basket keeps its mode.
                    _reklamowy = fmImKoszyk.ZwrocReklama();
                }
                // The reservation id is always taken from the dialog, so an id the dialog assigned
                // during import becomes the form's id.
                _rezerwacjaId = fmImKoszyk.rez_id;
                
                // Jezeli lista dodanych wartosci nie jest pusta, to wykonac
                if (fmImKoszyk.lista_dodanych.Count > 0)
                {
                    // Dla kazdej wartosci z listy
                    foreach (CLArtykulWKoszyku k in fmImKoszyk.lista_dodanych)
                    {
                        // Each imported article is appended without recalculating. The basket is
                        // recalculated once afterwards and the first visible row is selected.
                        DodajArtykulDoListy(k, false, -1, null);
                    }
                    PrzeliczKoszyk();
                    ContainerListViewKoszyk.SetItemSelected(ContainerListViewKoszyk.FirstVisibleItem, true, true, true);
                }

            }
            // Focus, buttons and polling are refreshed after every import, including one that
            // added nothing.
            ContainerListViewKoszyk.Focus();
            UstawPrzyciski();
            _sprawdzajSchowek = true;
        }

        private void OnButtonDoPlikuClick(object sender, EventArgs e)
        {
            _sprawdzajSchowek = false;
            CLExport inp = new CLExport();

            string name = inp.Export_SciezkaCSV("zam_", true);

            // An empty path means the user cancelled the save dialog, so polling is restored and
            // nothing is written.
            if (string.IsNullOrEmpty(name))
            {
                _sprawdzajSchowek = true;
                return;
            }

            // Zapisuje wszystkie pozycje z koszyka do pliku CSV
            StreamWriter sw = new StreamWriter(name, false);
            // The header contains "PREFIKS", so when this file is imported again that line becomes
            // the prefix line rather than a data row.
            sw.WriteLine("PREFIKS;INDEKS;ILOŚĆ");
            // Each row is written as prefix;index;quantity, taken from the displayed cell text in
            // list order.
            for (int i = 0; i < ContainerListViewKoszyk.Items.Count; i++)
            {
                ContainerListViewItem item = ContainerListViewKoszyk.Items[i];
                string opis = item.SubItems[(int)KoszykColumnOrder.PREFIKS].Text + ";";
                opis = opis + item.SubItems[(int)KoszykColumnOrder.INDEKS].Text + ";";
                opis = opis + item.SubItems[(int)KoszykColumnOrder.ILOSC].Text;
                sw.WriteLine(opis);
            }
            sw.Close();
            _sprawdzajSchowek = true;
        }

        private void OnButtonUsunClick(object sender, EventArgs e)
        {
            _sprawdzajSchowek = false;
            // Czy napewno usunac zaznaczone pozycje?
            if (Teksty.Pytanie(Teksty.ZwrocTekst(550)) != DialogResult.Yes)
            {
                _sprawdzajSchowek = true;
                return;
            }
            UsunZaznaczoneZKoszyka();
            _sprawdzajSchowek = true;
        }

        private void OnTreeViewKoszykClick(object sender, EventArgs e)
        {
            UstawPrzyciski();
        }

        private void OnTreeViewKoszykKeyDown(object sender, KeyEventArgs e)
        {
            // The Delete key removes items only when the remove action is enabled. Unlike the
            // toolbar button, it asks no confirmation question.
            if (e.KeyCode == Keys.Delete && _anUsun.Enabled)
            {
                DeleteSelectedItems();
            }
            // Before the properties open, rows from `_selectedItems` are reselected by matching
            // the Id of each row's first sub-item. The inner loop stops at the first match.
            if ((e.KeyCode == Keys.Return) && (_anWlascPozycji.Enabled))
            {
                // Zaznaczenie pozycji, ktora byla zaznaczona przed komenda
                foreach (ContainerListViewItem selItem in _selectedItems)
                {
                    foreach (ContainerListViewItem item in ContainerListViewKoszyk.Items)
                    {
                        if (item.SubItems[0].Item.Id == selItem.SubItems[0].Item.Id)
                        {
                            item.Selected = true;
                            break;
                        }
                    }
                }
                OnButtonWlasciwosciClick(null, null);
            }

            // Each shortcut requires Control alone as the modifier, so for example Ctrl+Shift+W
            // does not match. The toggles act only on enabled checkboxes.
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.W)
            {
                if (ucPrintLZ.Enabled)
                {
                    ucPrintLZ.Checked = !ucPrintLZ.Checked;
                }
            }
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.F)
            {
                if (CheckboxDrukujSp.Enabled)
                {
                    CheckboxDrukujSp.Checked = !CheckboxDrukujSp.Checked;
                }
            }
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.O)
            {
                TextboxUwagi.Focus();
            }
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.D)
            {
                // PerformClick goes through the buttons themselves, so their own handlers run,
                // including the save checks.
                ButtonUtworzDokumenty.PerformClick();
            }
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.R)
            {
                ButtonZapiszRezerwacje.PerformClick();
            }
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.A)
            {
                // Ctrl+A marks every row selected one by one.
                foreach (ContainerListViewItem item in ContainerListViewKoszyk.Items)
                {
                    item.Selected = true;
                }
            }
        }

        private void OnTreeViewKoszykSelectedItemsChanged(object sender, EventArgs e)
        {
            // When nothing is selected, the preview is cleared. Otherwise only the first selected
            // row is shown, and only when its Tag is a basket article. Any other tag leaves the
            // preview as it was.
            UstawPrzyciski();

            if (ContainerListViewKoszyk.SelectedItems == null || ContainerListViewKoszyk.SelectedItems.Count == 0)
            {
                UcOpcjePodgladuArtykuluPodglad.UstawArtykulObslugiwany(null);
                return;
            }

            if (ContainerListViewKoszyk.SelectedItems[0].Tag is CLArtykulWKoszyku)
            {
                CLArtykulWKoszyku selArtWKosz = (CLArtykulWKoszyku)ContainerListViewKoszyk.SelectedItems[0].Tag;
                UcOpcjePodgladuArtykuluPodglad.UstawArtykulObslugiwany(selArtWKosz.Artykul);
            }
        }

        private void OnTreeViewKoszykColumnClick(object sender, ContainerListViewEventArgs e)
        {
            // The index of the first sort column is stored after a header click.
            KolumnaSort = ContainerListViewKoszyk.SortColumns[0].Index;
            UstawPrzyciski();
        }

        private void OnTreeViewKoszykDoubleClick(object sender, EventArgs e)
        {
            // A double click opens the properties first and refreshes the buttons afterwards, so
            // any changes made in the properties window are reflected.
            OnButtonWlasciwosciClick(null, null);
            UstawPrzyciski();
        }

        private void OnTextBoxUwagiKeyDown(object sender, KeyEventArgs e)
        {

        }

        private void OnTextboxKodKeyPress(object sender, KeyPressEventArgs e)
        {
            _sprawdzajSchowek = false;
            // Only the Enter key starts verification. Polling is paused just around that check.
            if (e.KeyChar == '\r')
            {
                WeryfikujArtykul();
            }
            _sprawdzajSchowek = true;
        }

        /// <summary>
        /// Any change to the text, clearing it included, sets the print-remarks checkbox. Nothing
        /// here ever unchecks it.
        /// </summary>
        private void OnTextboxUwagiTextChanged(object sender, EventArgs e)
        {
            //W przypadku wpisania jakichkolwiek uwag zaznaczamy, ze uwagi maja być drukowane na dokumencie
            CheckboxDrukowanieUwag.Checked = true;
        }

        private void OnCheckboxWydanieMagazynoweCheckedChanged(object sender, EventArgs e)
        {
            // A checked and visible warehouse issue forces `ucPrintLZ` on and locks it. In every
            // other case `ucPrintLZ` is re-enabled but keeps its current checked state.
            if (CheckboxWydanieMagazynowe.Checked && CheckboxWydanieMagazynowe.Visible)
            {
                ucPrintLZ.Checked = true;
                ucPrintLZ.Enabled = false;
            }
            else
                ucPrintLZ.Enabled = true;
        }

        private void OnCheckboxSpecjalnaCheckedChanged(object sender, EventArgs e)
        {
            if (CheckboxSpecjalna.Checked)
            {
                // Unchecking the warehouse issue raises its own handler, which re-enables
                // `ucPrintLZ`. The next line must come after it so the lock wins.
                CheckboxWydanieMagazynowe.Checked = false;
                ucPrintLZ.Enabled = false;
            }
            CheckboxWydanieMagazynowe.Enabled = !CheckboxSpecjalna.Checked;
        }

        private void OnCheckboxDrukujWydanieZewnetrzneCheckedChanged(object sender, EventArgs e)
        {
        }

        private void OnCheckboxDrukujSpCheckStateChanged(object sender, EventArgs e)
        {
            // PDF output is available only while printing is checked. Unchecking printing also
            // clears the PDF choice.
            CheckboxWydrukPDF.Enabled = CheckboxDrukujSp.Checked;
            if (!CheckboxDrukujSp.Checked)
                CheckboxWydrukPDF.Checked = false;
        }

        private void OnToolstripMenuItemKopiujIndeksClick(object sender, EventArgs e)
        {
            // With nothing selected there is nothing to copy. Otherwise the index of the first
            // selected row is copied.
            if (ContainerListViewKoszyk.SelectedItems.Count == 0)
                return;

            Clipboard.SetText(ContainerListViewKoszyk.SelectedItems[0].SubItems[(int)KoszykColumnOrder.INDEKS].Text);
        }

        private void OnTimerSchowekTick(object sender, EventArgs e)
        {
            // The timer acts only while polling is allowed and the clipboard holds Unicode text
            // that begins exactly with the expected prefix.
            if (!_sprawdzajSchowek)
                return;

            if (!Clipboard.ContainsText(TextDataFormat.UnicodeText))
                return;

            string txt = Clipboard.GetText(TextDataFormat.UnicodeText);

            if (txt.IndexOf("nr_motonet:") != 0)
                return;

            // Polling is switched off before the lookup so the next tick cannot process the same
            // text twice.
            _sprawdzajSchowek = false;

            // Replace removes every occurrence of the prefix, not just the leading one.
            txt = txt.Replace("nr_motonet:", "");

            // With no contractor, the lookup uses id 0, currency 0 and the no-contractor flag.
            int kontrId = 0;
            int nrWaluty = 0;
            bool jestKontr = false;
            if (_kontrahentCL != null)
            {
                kontrId = _kontrahentCL.Kontr_id;
                nrWaluty = _kontrahentCL.Nr_waluty;
                jestKontr = true;
            }

            CLArtykul art = CLArtykul.ZwrocArtykul(txt, kontrId, nrWaluty, jestKontr, _nrMagazynu);
            if (art != null)
            {
                // When the article is found, a minimised window is restored and brought to the
                // front before the article is added.
                if (CLOgolne.IsIconic(this.Handle))
                    CLOgolne.ShowWindowAsync(Handle, 9);
                CLOgolne.SetForegroundWindow(this.Handle);
                RobWszystko(ref art, true, -1, false);
            }
            // The clipboard is cleared whether or not an article was found, so the same text is
            // not picked up again on later ticks.
            Clipboard.Clear();
            _sprawdzajSchowek = true;
        }

        private void OnComboboxMagazynSelectedIndexChanged(object sender, EventArgs e)
        {
            // Changes raised while the form is being constructed are ignored. After that the
            // selected value is cast directly to int.
            if (_konstruktor)
                return;

            _nrMagazynu = (int)ComboboxMagazyn.SelectedValue;
        }


        #endregion

        #region MODUL
        // Opis modulu
        private void KonstruktorModulu()
        {
            // The name and the description use the same text entry. F6 is the module's shortcut
            // key.
            Nazwa = Teksty.ZwrocTekst(533);
            Opis = Teksty.ZwrocTekst(533);
            Wersja = @"1.0";
            Instalacja = true;
            TypModulu = @"Menu";
            Kod = "SPK";
            SkrotKlawiszowy = Keys.F6;
            Ikona = (Image)ListaIkon["Koszyk"];
            MultiStart = true;
        }
        #endregion

        //Ustawia dostępność klawiszy zapiszRezerwację oraz utworz dokumenty
        private void UstawDostepnoscKlawiszyZapiszUtworzDok()
        {
            // Without the "RZE" right, both buttons are disabled and the method returns.
            if (!CLAkcja.SprawdzPrawo("RZE"))
            {
                ButtonUtworzDokumenty.Enabled = false;
                ButtonZapiszRezerwacje.Enabled = false;
                return;
            }

            // Document creation is enabled when any of the four counters is non-zero. The
            // save-reservation button is left unchanged on this path.
            bool brakPozycjiDoDokumentow = _ileFaktura == 0 && _ileNieokreslone == 0 && _ileParagon == 0
                && _ileReklama == 0;
            
            ButtonUtworzDokumenty.Enabled = !brakPozycjiDoDokumentow;
        }

        /// <summary>
        /// Disables every action, the document group box and its checkboxes, and makes the remarks
        /// read-only.
        /// </summary>
        private void BlokadaSprzedazy()
        {
            // Przyciski
            _anImportKoszyka.Enabled = false;
            _anKontrahent.Enabled = false;
            _anNowaPozycja.Enabled = false;
            ToolstripButtonSkanowanie.Enabled = false;
            _anUsun.Enabled = false;
            ButtonUtworzDokumenty.Enabled = false;
            _anWyczysc.Enabled = false;
            ButtonWyczyscSkan.Enabled = false;
            ButtonZapiszRezerwacje.Enabled = false;
            ButtonZatwierdzSkan.Enabled = false;
            _anWlascPozycji.Enabled = false;

            // Groupbox
            GroupboxDokument.Enabled = false;
            CheckboxDrukowanieUwag.Enabled = false;
            CheckboxDrukujSp.Enabled = false;
            ucPrintLZ.Enabled = false;
            CheckboxOdbiorOsobisty.Enabled = false;
            CheckboxRozdziel.Enabled = false;
            CheckboxSpecjalna.Enabled = false;
            CheckboxWydrukPDF.Enabled = false;
            CheckboxWydanieMagazynowe.Enabled = false;

            // Uwagi
            TextboxUwagi.ReadOnly = true;
            // Polling stays off after the lock, so the timer adds nothing until something sets the
            // flag again.
            _sprawdzajSchowek = false;

        }


        /// <summary>
        /// Captions come from the text table by entry number. Most labels get a trailing colon, and
        /// the two discount labels also get " PLN".
        /// </summary>
        private void PrzypiszTekstyDoKontrolek()
        {
            // Formularz
            lbLiczbaPozycjiZaznaczonych.Text = Teksty.ZwrocTekst(358) + @":";
            lbIloscZaznaczona.Text = Teksty.ZwrocTekst(234) + @":";
            lbNettoPLNZaznaczone.Text = Teksty.ZwrocTekst(239) + @":";
            lbBruttoZaznaczone.Text = Teksty.ZwrocTekst(242) + @":";
            ButtonUtworzDokumenty.Text = Teksty.ZwrocTekst(976);
            ButtonAnuluj.Text = ProfiResource.Anuluj;
            ButtonHistoria.Text = Teksty.ZwrocTekst(134);
            LabelWalutaOpis.Text = ProfiResource.Waluta + @":";
            lbRabatZaznaczone.Text = Teksty.ZwrocTekst(124) + @" PLN:";
            LabelMagazynOpis.Text = Teksty.ZwrocTekst(296);
            ToolstripMenuItemKopiujIndeks.Text = Teksty.ZwrocTekst(1218);
            lbSumaDetalZaznaczone.Text = Teksty.ZwrocTekst(2261) + @":";

            // Groupbox
            lbLiczbaPozycjiDostepne.Text = Teksty.ZwrocTekst(358) + @":";
            lbIloscDostepne.Text = Teksty.ZwrocTekst(234) + @":";
            lbNettoPLNDostepne.Text = Teksty.ZwrocTekst(239) + @":";
            lbBruttoDostepne.Text = Teksty.ZwrocTekst(242) + @":";
            lbRabatDostepne.Text = Teksty.ZwrocTekst(124) + @" PLN:";
            lbDetalDostepne.Text = Teksty.ZwrocTekst(2261) + @":";

            // Uwagi
            LabelUwagi.Text = ProfiResource.Uwagi;
            CheckboxDrukowanieUwag.Text = Teksty.ZwrocTekst(373);
            CheckboxDrukujSp.Text = Teksty.ZwrocTekst(588);
            CheckboxDrukujWydanieZewnetrzne.Text = Teksty.ZwrocTekst(669);
            CheckboxRozdziel.Text = Teksty.ZwrocTekst(587);
            CheckboxWydrukPDF.Text = Teksty.ZwrocTekst(1452);
            CheckboxWydanieMagazynowe.Text = Teksty.ZwrocTekst(1048);
            CheckboxSpecjalna.Text = Teksty.ZwrocTekst(1097);
            GroupboxDokument.Text = Teksty.ZwrocTekst(641);
            ButtonZapiszRezerwacje.Text = Teksty.ZwrocTekst(977);

            // ToolStrip
            ToolstripButtonSkanowanie.Text = Teksty.ZwrocTekst(1455);
            LabelPriorytetWz.Text = Teksty.ZwrocTekst(2202);
            ToolstripButtonUtworzZamowienie.Text = ProfiResource.UtworzZamowienieZOczekujacych;
        }

        private void ZbudujListeKoszyk()
        {
            // BeginUpdate and EndUpdate batch the column rebuild. UstawKolumny runs only after
            // EndUpdate.
            ContainerListViewKoszyk.BeginUpdate();
            // Deklaracja columns
            ContainerListViewKoszyk.Columns.Clear();
            // The columns are added in a fixed order, and the code below indexes them through
            // KoszykColumnOrder, so that order and this sequence must stay aligned.
            ContainerListViewKoszyk.Columns.Add(ProfiResource.Nazwa, 250, ContentAlignment.MiddleLeft);
            ContainerListViewKoszyk.Columns.Add(Teksty.ZwrocTekst(140), 80, ContentAlignment.MiddleCenter);
            ContainerListViewKoszyk.Columns.Add(Teksty.ZwrocTekst(141), 120, ContentAlignment.MiddleLeft);
            ContainerListViewKoszyk.Columns.Add(Teksty.ZwrocTekst(234), 80, ContentAlignment.MiddleCenter);
            ContainerListViewKoszyk.Columns.Add(Teksty.ZwrocTekst(426), 80, ContentAlignment.MiddleCenter);
            ContainerListViewKoszyk.Columns.Add(Teksty.ZwrocTekst(243), 100, ContentAlignment.MiddleRight);
            ContainerListViewKoszyk.Columns.Add(Teksty.ZwrocTekst(356), 100, ContentAlignment.MiddleRight);
            ContainerListViewKoszyk.Columns.Add(Teksty.ZwrocTekst(189), 100, ContentAlignment.MiddleRight);
            ContainerListViewKoszyk.Columns.Add(Teksty.ZwrocTekst(190), 100, ContentAlignment.MiddleRight);
            ContainerListViewKoszyk.Columns.Add($"{Teksty.ZwrocTekst(124)} %", 80, ContentAlignment.MiddleCenter);
            ContainerListViewKoszyk.Columns.Add(Teksty.ZwrocTekst(157), 80, ContentAlignment.MiddleRight);
            ContainerListViewKoszyk.Columns.Add(Teksty.ZwrocTekst(102), 120, ContentAlignment.MiddleCenter);
            ContainerListViewKoszyk.Columns.Add(Teksty.ZwrocTekst(133), 100, ContentAlignment.MiddleCenter);
            ContainerListViewKoszyk.Columns.Add(ProfiResource.Uwagi, 150, ContentAlignment.MiddleLeft);
            ContainerListViewKoszyk.Columns.Add("Numer przekierowanego", 100, ContentAlignment.MiddleCenter);
            ContainerListViewKoszyk.Columns.Add(Teksty.ZwrocTekst(162) + @" %", 80, ContentAlignment.MiddleRight);
            ContainerListViewKoszyk.Columns.Add(Teksty.ZwrocTekst(2137), 150, ContentAlignment.MiddleLeft);
            // These last three columns get their sort type directly from the value that Add
            // returns.
            ContainerListViewKoszyk.Columns.Add(Teksty.ZwrocTekst(687), 150, 
                ContentAlignment.MiddleCenter).SortDataType = SortDataType.DateTime;
            ContainerListViewKoszyk.Columns.Add(Teksty.ZwrocTekst(2183), 150, 
                ContentAlignment.MiddleCenter).SortDataType = SortDataType.Float;
            ContainerListViewKoszyk.Columns.Add(ProfiResource.ZamowienieWyslane, 150,
                ContentAlignment.MiddleCenter).SortDataType = SortDataType.DateTime;



            // Each column's sort type controls how its values are compared when the list is sorted
            // by that column.
            ContainerListViewKoszyk.Columns[(int)KoszykColumnOrder.NAZWA].SortDataType = SortDataType.DateTime;
            ContainerListViewKoszyk.Columns[(int)KoszykColumnOrder.PREFIKS].SortDataType = SortDataType.DateTime;
            ContainerListViewKoszyk.Columns[(int)KoszykColumnOrder.INDEKS].SortDataType = SortDataType.DateTime;
            ContainerListViewKoszyk.Columns[(int)KoszykColumnOrder.ILOSC].SortDataType = SortDataType.Integer;
            ContainerListViewKoszyk.Columns[(int)KoszykColumnOrder.DOCELOWO].SortDataType = SortDataType.DateTime;
            ContainerListViewKoszyk.Columns[(int)KoszykColumnOrder.CENA_NETTO].SortDataType = SortDataType.Float;
            ContainerListViewKoszyk.Columns[(int)KoszykColumnOrder.CENA_BRUTTO].SortDataType = SortDataType.Float;
            ContainerListViewKoszyk.Columns[(int)KoszykColumnOrder.NETTO].SortDataType = SortDataType.Float;
            ContainerListViewKoszyk.Columns[(int)KoszykColumnOrder.BRUTTO].SortDataType = SortDataType.Float;
            ContainerListViewKoszyk.Columns[(int)KoszykColumnOrder.RABAT].SortDataType = SortDataType.Float;
            ContainerListViewKoszyk.Columns[(int)KoszykColumnOrder.UZYTKOWNIK].SortDataType = SortDataType.DateTime;
            ContainerListViewKoszyk.Columns[(int)KoszykColumnOrder.DATA_UTWORZENIA].SortDataType = SortDataType.Memory;
            ContainerListViewKoszyk.Columns[(int)KoszykColumnOrder.KAUCJA].SortDataType = SortDataType.Float;
            ContainerListViewKoszyk.Columns[(int)KoszykColumnOrder.UWAGI].SortDataType = SortDataType.DateTime;
            ContainerListViewKoszyk.Columns[(int)KoszykColumnOrder.NR_PRZEKIER].SortDataType = SortDataType.DateTime;
            ContainerListViewKoszyk.Columns[(int)KoszykColumnOrder.MARZA].SortDataType = SortDataType.Float;
            ContainerListViewKoszyk.Columns[(int)KoszykColumnOrder.DOSTAWA].SortDataType = SortDataType.DateTime;

            // The redirect-number column and the sent-order column are always hidden.
            ContainerListViewKoszyk.Columns[(int)KoszykColumnOrder.NR_PRZEKIER].Visible = false;
            ContainerListViewKoszyk.Columns[(int)KoszykColumnOrder.WyslaneZamowienie].Visible = false;

            // The margin column is hidden first and shown again only with the "PRC" right.
            ContainerListViewKoszyk.Columns[(int)KoszykColumnOrder.MARZA].Visible = false;
            if (CLAkcja.SprawdzPrawo("PRC"))
                ContainerListViewKoszyk.Columns[(int)KoszykColumnOrder.MARZA].Visible = true;

            // Without the "SWD" right, the delivery column is hidden. With it, the column keeps
            // its visibility.
            if(!CLAkcja.SprawdzPrawo("SWD"))
                ContainerListViewKoszyk.Columns[(int)KoszykColumnOrder.DOSTAWA].Visible = false;

            ContainerListViewKoszyk.EndUpdate();
            ContainerListViewKoszyk.UstawKolumny();

        }
    }
}
