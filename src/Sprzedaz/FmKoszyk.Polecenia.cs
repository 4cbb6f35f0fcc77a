/*
 * Handles the basket form's commands: keyboard shortcuts, closing, opening the article browser,
 * adding an item, changing the customer, creating supplier orders for waiting rows, clearing and
 * cancelling. Basket rows are ContainerListViewKoszyk items whose Tag holds a CLArtykulWKoszyku,
 * and waiting-order rows (ZamowienieOczekujace) are handled apart from the others. Several
 * handlers set _sprawdzajSchowek to false while a dialog or question is open and most of them set
 * it back to true afterwards, often in a finally block. When a reservation exists (RezerwacjaId >
 * 0), cancelling and changing the customer also act on it through ZWSprzedaz and ZWDokument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SelroTro.ObiektyDanych;
using SelroTro.Zwrotnica;
using SelroTro.Artykuly;
using SelroTro.ModulBazowy;
using SelroTro.Ogolne;
using SelroTro.Komponenty;
using System.Linq.Expressions;
using SelroTro.Sprzedaz.Services;

using System.Windows.Forms;
using SelroTro.Ogolne;
using SelroTro.ObiektyDanych;
using SelroTro.Komponenty.TreeList;
using SelroTro.Zwrotnica;
using System.Collections.Generic;
using SelroTro.Kontrahenci;
using SelroTro.Artykuly;
using System.Linq;
using SelroTro.Sprzedaz.Services;

namespace SelroTro.Sprzedaz
{
    public partial class FmKoszyk : FmModulBazowy, IKoszykView
    {
        /// <summary>
        /// Returns false and warns the user at the first waiting-order row whose Uwagi is an empty
        /// string. An empty basket, or one where every waiting row has remarks, returns true. Rows
        /// that are not waiting orders are never checked.
        /// </summary>
        private bool SprawdzPoleUwagiWRzOczekujacych()
        {
            if (this.ContainerListViewKoszyk.Items.Count > 0)
            {
                foreach (ContainerListViewItem item in ContainerListViewKoszyk.Items)
                {
                    CLArtykulWKoszyku artWKoszyku = item.Tag as CLArtykulWKoszyku;

                    if (artWKoszyku.ZamowienieOczekujace)
                    {
                        if (artWKoszyku.Uwagi == String.Empty)
                        {
                            Teksty.Uwaga(2259);
                            return false;
                        }
                    }
                }

                return true;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// On close, basket settings are saved only when
        /// CLOgolne.ZapamietajWystawianieDokumentowZKoszyka is set. The warehouse index is always
        /// stored under WybMagKoszyk, and a combo with nothing selected stores "-1". Scan panel
        /// visibility is stored under SkanKoszyk as "1" or "0", and
        /// FmWlasciwosciPozycji.docelowo_save is cleared.
        /// </summary>
        private void OnFormKoszykFormClosed(object sender, FormClosedEventArgs e)
        {
            if (Ogolne.CLOgolne.ZapamietajWystawianieDokumentowZKoszyka)
            {
                SaveBasketProp();
            }

            // Zapamiętajmy wybrany magazyn :)
            CLConfig.ZapiszKlucz("WybMagKoszyk", ComboboxMagazyn.SelectedIndex.ToString());

            FmWlasciwosciPozycji.docelowo_save = "";

            CLConfig.ZapiszKlucz("SkanKoszyk", PanelSkanowanie.Visible ? "1" : "0");
        }

        /// <summary>
        /// Ctrl+1 to Ctrl+4 sort by columns 0 to 3. F3 and F2 open the customer and new-item
        /// dialogs only while _anKontrahent and _anNowaPozycja are enabled. Escape asks
        /// Yes/No/Cancel. Ctrl+Z and F12 create documents. Each key is tested by its own if, so one
        /// press runs at most one of these actions, and UstawPrzyciski runs after every key press,
        /// handled or not.
        /// </summary>
        private void OnFormKoszykKeyDown(object sender, KeyEventArgs e)
        {
            #region Sortowanie

            if(e.KeyCode == Keys.D1 && e.Modifiers == Keys.Control)
            {
                
                this.ContainerListViewKoszyk.Sort(0, true, true);
            }

            if(e.KeyCode == Keys.D2 && e.Modifiers == Keys.Control)
            {
                this.ContainerListViewKoszyk.Sort(1, true, true);
            }

            if(e.KeyCode == Keys.D3 && e.Modifiers == Keys.Control)
            {
                this.ContainerListViewKoszyk.Sort(2, true, true);
            }

            if(e.KeyCode == Keys.D4 && e.Modifiers == Keys.Control)
            {
                this.ContainerListViewKoszyk.Sort(3, true, true);
            }

            #endregion

            if (e.KeyCode == Keys.F3 && _anKontrahent.Enabled) 
            {
                OnButtonKontrahentClick(null, null);
                e.Handled = true;
            }
            if (e.KeyCode == Keys.F2 && _anNowaPozycja.Enabled)
            {
                OnButtonNowaPozycjaClick(null, null);
                e.Handled = true;
            }
            // Escape with No closes the form, first deleting the reservation when the basket is
            // not in edit mode and a reservation exists. Yes saves the reservation through
            // OnButtonZapiszRezerwacjeClick. Cancel does nothing else, and _sprawdzajSchowek stays
            // switched off here.
            if (e.KeyCode == Keys.Escape)
            {
                _sprawdzajSchowek = false;
                DialogResult wybr = Teksty.PytanieTakNieAnuluj(2233);
                if (wybr == DialogResult.No)
                {
                    if (!_czyKoszykJestWTrybieEdycji)
                    {
                        // A failed delete only shows an error, and the form still closes.
                        if (RezerwacjaId > 0)
                        {
                            ZWSprzedaz docSprzeda = new ZWSprzedaz();
                            if (!docSprzeda.SkasujRezerwacje(RezerwacjaId, CLUzytkownik.Uzytkownik.Uzyt_id, _filiaId, true))
                                Teksty.Blad(702);
                        }
                    }
                    this.Close();
                }
                else
                {
                    if (wybr == DialogResult.Yes)
                        OnButtonZapiszRezerwacjeClick(null, null);
                }
            }
            // Ctrl+Z needs ButtonUtworzDokumenty to be enabled, Alt must not be held, and
            // TextboxUwagi must not have focus, so Ctrl+Z typed in the remarks box does not create
            // documents.
            if (e.KeyCode == Keys.Z && e.Control && !e.Alt && ButtonUtworzDokumenty.Enabled && this.ActiveControl != TextboxUwagi)
            {
                this.OnButtonUtworzDokumentyClick(null, null);
            }
            if (e.KeyCode == Keys.F12)
            {
                OnButtonUtworzDokumentyClick(null, null);
            }

            UstawPrzyciski();
        }
        /// <summary>
        /// Opens the article browser for the first selected row, set to the current branch and
        /// _nrMagazynu and starting at the row's prefix followed by its index. It returns early
        /// with no selection or when the Tag is not a basket article, and the finally block
        /// re-enables _sprawdzajSchowek on those early returns too.
        /// </summary>
        private void OnToolstripButtonArtykulClick(object sender, EventArgs e)
        {
            _sprawdzajSchowek = false;
            try
            {
                if (ContainerListViewKoszyk.SelectedItems == null || ContainerListViewKoszyk.SelectedItems.Count == 0)
                    return;

                if (!(ContainerListViewKoszyk.SelectedItems[0].Tag is CLArtykulWKoszyku))
                    return;

                CLArtykulWKoszyku arwkSel = (CLArtykulWKoszyku)ContainerListViewKoszyk.SelectedItems[0].Tag;

                FmArtykuly fmArt = new FmArtykuly(null) { Tag = CLModuly.ListaModulow["Artykuly"] };

                
                fmArt.UstawMagazynFilie(CLOgolne.AktualnieWybranaFilia, _nrMagazynu);

                fmArt.ArtNaPoczatek = arwkSel.Artykul.Prefiks + arwkSel.Artykul.Indeks;

                fmArt.ShowDialog();
            }
            finally
            {
                _sprawdzajSchowek = true;
            }
        }

        /// <summary>
        /// Builds supplier orders from the waiting-order rows. Orders from an earlier click
        /// (_listaZamowien) are deleted first, and only if the user confirms; otherwise nothing
        /// happens. Each supplier (DostawcaId) gets one CLZamowienie, saved when it is first met.
        /// Example: waiting rows from suppliers 5, 5 and 7 give two orders, and the second row for
        /// supplier 5 is added to the first order.
        /// </summary>
        private void OnToolstripButtonStworzZamowienieClick(object sender, EventArgs e)
        {
            CLKomunikaty komListW = new CLKomunikaty();

            
            Dictionary<int, CLZamowienie> zamowieniaDostawcow = new Dictionary<int, CLZamowienie>();

            if (_listaZamowien.Count > 0)
            {
                
                if (komListW.Pytanie(ProfiResource.KoszykZamowieniaInfo) == DialogResult.Yes)
                {
                    foreach (CLZamowienie zam in _listaZamowien)
                    {
                        zam.Usun();
                    }
                    _listaZamowien.Clear();
                }
                else
                {
                    return;
                }
            }

            List<string> listaNumerow = new List<string>();

            for (int i = 0; i < ContainerListViewKoszyk.Items.Count; ++i)
            {
                CLArtykulWKoszyku artWKoszyku = (CLArtykulWKoszyku)ContainerListViewKoszyk.Items[i].Tag;

                CLKontrahent kon = CLKontrahent.ZaladujKontrahenta(artWKoszyku.Artykul.DostawcaId);

                // Only waiting-order rows produce positions. Each position uses the article's
                // average purchase price in the order's main warehouse
                // (Magazyny[MagazynGlowny].CenaZakupuSrednia).
                if (artWKoszyku.ZamowienieOczekujace)
                {
                    // wiersz bez na razie zamówienia? 
                    // sprawdźmy dostawcę

                    int zamNrId;

                    // zamowienie dostawcy dla iewrsza jeszcz nie iostnieje?
                    if (!zamowieniaDostawcow.ContainsKey(artWKoszyku.Artykul.DostawcaId))
                    {
                        // The new order is created with the supplier's id, its short name and the
                        // current user. It is kept in the per-click dictionary and in
                        // _listaZamowien, so a later click can delete it.
                        CLZamowienie zam = new CLZamowienie(kon.Kontr_id, kon.Skrot, CLUzytkownik.Uzytkownik);

                        zamowieniaDostawcow.Add(artWKoszyku.Artykul.DostawcaId, zam);

                        _listaZamowien.Add(zam);

                        // The id returned here is used for this row; later rows of the same
                        // supplier take the stored order's Zam_id instead.
                        zamNrId = zam.ZapiszZamowienie();

                        // An empty supplier short name shows as "Brak dostawcy" in the summary
                        // list.
                        string dostawca = (String.IsNullOrEmpty(kon.Skrot)) ? "Brak dostawcy" : kon.Skrot;

                        listaNumerow.Add(zam.Numer + " do dostawcy " + dostawca);
                    }
                    else
                    {
                        zamNrId = zamowieniaDostawcow[artWKoszyku.Artykul.DostawcaId].Zam_id;
                    }

                    // Dodajemy pozycje do zamówienia dostawcy…
                    CLZamowienie.DodajPozycjeDoZamowienia(
                        artWKoszyku.Artykul.Art_id,
                        artWKoszyku.Ilosc,
                        artWKoszyku.Artykul.Magazyny[zamowieniaDostawcow[artWKoszyku.Artykul.DostawcaId].MagazynGlowny].CenaZakupuSrednia,
                        "A",
                        "",
                        -1,
                        artWKoszyku.Artykul.IlSprzedazna,
                        zamNrId
                    );
                }
            }

            // With no waiting rows, no order is created and no message is shown.
            if (listaNumerow.Count == 0)
                return;

            String opisWynikuOperacji;

            // One order uses the singular resource text and several use the plural one. The
            // line-per-order list is passed to String.Format as the first argument.
            if (listaNumerow.Count == 1)
                opisWynikuOperacji = ProfiResource.UtworzonoZamowienieONumerze;
            else
                opisWynikuOperacji = ProfiResource.UtworzonoZamowieniaONumerach;

            StringBuilder sb = new StringBuilder();

            foreach (String str in listaNumerow)
            {

                sb.Append(str);
                sb.AppendLine();
            }

            komListW.Informacja(String.Format(opisWynikuOperacji, sb));
        }

        /// <summary>
        /// Only a confirmed question empties the basket, recalculates totals and refreshes the
        /// buttons. _sprawdzajSchowek is switched back on both after a refusal and after clearing.
        /// </summary>
        private void OnToolstripButtonWyczyscClick(object sender, EventArgs e)
        {
            _sprawdzajSchowek = false;
            if (Teksty.Pytanie(Teksty.ZwrocTekst(551)) != DialogResult.Yes)
            {
                _sprawdzajSchowek = true;
                return;
            }
            WyczyscKoszyk();
            PrzeliczKoszyk();
            UstawPrzyciski();
            _sprawdzajSchowek = true;
        }

        private void SetFocusOnTextBoxKod()
        {
            // Focus moves to the code box only while the scan panel is shown (_panSkanWidoczny).
            if (_panSkanWidoczny)
            {
                this.ActiveControl = TextboxKod;
            }
        }

        //dodaje pozycje,wczesniej pytajac o ilosc
        private void OnButtonNowaPozycjaClick(object sender, EventArgs e)
        {
            // UstawOrazOtworzOknoArtykulowPodczasDodawaniaPozycji prepares _fmArtykuly, and any
            // result other than OK adds nothing. RobWszystko adds the chosen article. The finally
            // block returns focus to the code box and re-enables _sprawdzajSchowek on every path.
            _sprawdzajSchowek = false;
            try
            {
                UstawOrazOtworzOknoArtykulowPodczasDodawaniaPozycji();

                if (_fmArtykuly.ShowDialog() != DialogResult.OK)
                    return;

                CLArtykul artWyb = _fmArtykuly.ZwrocWybranyArtykul();

                BasketService basketService = new BasketService();
                bool isArticleBlockedByPartialInventory = basketService.IsArticleBlockedByPartialInventory(artWyb.Art_id, artWyb.NrMagazynu);
                // The partial-inventory message is informational only, and the article is still
                // added below.
                if (isArticleBlockedByPartialInventory)
                {
                    MessageBox.Show("Wybrany towar jest w trakcie remanentu", "Informacja", MessageBoxButtons.OK);
                }


                // With an empty basket, the warehouse combo is switched to the chosen article's
                // warehouse before the article is added.
                if (KoszykJestPusty())
                    ComboboxMagazyn.SelectedValue = artWyb.NrMagazynu;

                RobWszystko(ref artWyb, true, -1, false);
            }
            finally
            {
                SetFocusOnTextBoxKod();
                _sprawdzajSchowek = true;
            }
        }

        /// <summary>
        /// Accepts OK (a customer was chosen) or Ignore (retail); any other result leaves the
        /// basket unchanged. The discount profile combo is unlocked only when retail was clicked
        /// and is locked and cleared otherwise. With OK, the customer is reloaded, its remarks or
        /// block are shown, and it is refused if it is technical or is blocked.
        /// </summary>
        private void OnButtonKontrahentClick(object sender, EventArgs e)
        {
            _sprawdzajSchowek = false;
            FmWyborKontr fmKontr = new FmWyborKontr(0);
            fmKontr.ShowDialog();
            try
            {
                if (fmKontr.DialogResult != DialogResult.OK && fmKontr.DialogResult != DialogResult.Ignore)
                {
                    return;
                }

                // Jeżeli kliknięto 'detal' musi zostać odblokowany wybór profilów rabatowych
                if (fmKontr.CzyUzytkownikKliknalDetal)
                {
                    UstawBlokowanieWyboruProfilowRabatowych(false);
                }
                else
                {
                    // Jeżeli jest to kontrahent 'MAIN' lub kliknięto 'anuluj' przy wyborze kontrahenta wybór profilów rabatowych musi być zablokowany i ustawiony na 'Brak'
                    UstawBlokowanieWyboruProfilowRabatowych(true);
                }

                // These defaults describe retail: id 0, empty names and no loaded customer. With
                // Ignore they stay as they are, and ZmienKontrahentaDokumentu then stores the PG
                // cash-desk customer.
                int IdKont = 0;
                string skrotKont = "";
                string nazwaFiksowana = "";
                CLKontrahent kontr = null;
                ZWDokument zwDokument = new ZWDokument();
                if (fmKontr.DialogResult == DialogResult.OK)
                {
                    CLKontrahent kontrahent = fmKontr.ZwrocWybranegoKontrahenta();

                    IdKont = kontrahent.Kontr_id;
                    skrotKont = kontrahent.Skrot;
                    nazwaFiksowana = kontrahent.Fiks;

                    kontr = CLKontrahent.ZaladujKontrahenta(IdKont, 0m, true);
                    PokazUwagiBlokade(kontr);


                    if (kontr.Techniczny)
                    {
                        Teksty.Uwaga(2201); // Kontrahent techniczny nie może być wybrany dla sprzedaży.
                        return;
                    }

                    // A customer that is not unlocked in any of the three ways is refused unless
                    // _anSprzedazBlokada is enabled.
                    if (!kontr.Odblokowany && !kontr.OdblokowanyCzasowo && !kontr.OdblokowanyGotowka && !_anSprzedazBlokada.Enabled)
                    {
                        Teksty.Uwaga(998);
                        return;
                    }
                }

                // With a reservation, its header customer is changed first, and then the
                // waiting-order rows are moved to the new customer's waiting document. That move
                // needs kontr, so it is skipped for retail. Each failure shows an error but does
                // not stop the steps that follow.
                if (RezerwacjaId > 0)
                {
                    if (!zwDokument.ZmienKontrahentaDokumentu(RezerwacjaId, "X", false, IdKont, CLUzytkownik.Uzytkownik.Uzyt_id, CLOgolne.KontrKasaPG))
                        Teksty.Blad(644);

                    List<int> tabPozRZOczekujace = new List<int>();

                    foreach (ContainerListViewItem item in ContainerListViewKoszyk.Items)
                    {
                        CLArtykulWKoszyku artWKoszyku = item.Tag as CLArtykulWKoszyku;

                        if (artWKoszyku.ZamowienieOczekujace)
                        {
                            tabPozRZOczekujace.Add(artWKoszyku.PozId);
                        }
                    }

                    if (tabPozRZOczekujace.Count > 0 && kontr != null)
                    {
                        if (!zwDokument.ZmienKontrahentaNaRZOczek(tabPozRZOczekujace.ToArray(), IdKont, kontr.Nr_waluty, CLOgolne.AktualnieWybranaFilia, _nrMagazynu, CLUzytkownik.Uzytkownik.Uzyt_id, false))
                            Teksty.Blad(644);
                    }

                }

                UstawCaption();

                // The context label is "short (fixed name)" for a real customer and empty for
                // retail. The presenter then reloads the customer's routes.
                _zmianaKontrahenta = true;
                if (IdKont > 0)
                {
                    UstawKontekstKontrahenta(IdKont, skrotKont + " (" + nazwaFiksowana + ")");
                }
                else
                {
                    UstawKontekstKontrahenta(IdKont, "");
                }
                
                _koszykViewPresenter.LadujTrasyKontrahenta();
            }
            finally
            {
                _sprawdzajSchowek = true;
                // The dialog is disposed here on every path, including the early returns above.
                fmKontr.Dispose();
            }
        }

        /// <param name="czyZablokowac">Wartość 'prawda' oznacza że należy zablokować wybór profilów rabatowych</param>
        private void UstawBlokowanieWyboruProfilowRabatowych(bool czyZablokowac)
        {
            // Locking sets NrProfiluRabatowego to null; unlocking takes the profile currently
            // chosen in the combo.
            ComboBoxProfilRabatowy.Enabled = !czyZablokowac;
            NrProfiluRabatowego = czyZablokowac ? null : ZwrocWybranyProfilRabatowy();
        }

        /// <summary>
        /// Użytkownik ma mozliwosc zmiany ustawien profil rabatowego bazowego (wybor z combo) czasowego (przycisk koloru)
        /// </summary>
        public int? ZwrocWybranyProfilRabatowy()
        {
            // A SelectedValue of 0 means no profile and gives null; any other value is returned as
            // the profile number.
            if ((int)ComboBoxProfilRabatowy.SelectedValue != 0) 
                return (int)ComboBoxProfilRabatowy.SelectedValue;

            return null;
        }
        /// <summary>
        /// Outside edit mode, a confirmed question deletes the existing reservation, and a failed
        /// delete only shows an error. The form closes with DialogResult.Cancel whatever the
        /// answer, and also in edit mode.
        /// </summary>
        private void OnButtonAnulujClick(object sender, EventArgs e)
        {
            _czySprawdzamyPoleUwagi = false;
            _sprawdzajSchowek = false;
            if (!_czyKoszykJestWTrybieEdycji)
            {
                if (Teksty.Pytanie(971) == DialogResult.Yes)
                {
                    if (RezerwacjaId > 0)
                    {
                        ZWSprzedaz docSprzeda = new ZWSprzedaz();
                        
                        if (!docSprzeda.SkasujRezerwacje(RezerwacjaId, CLUzytkownik.Uzytkownik.Uzyt_id, _filiaId, true))
                            Teksty.Blad(702);
                    }
                }
            }

            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
