/*
 * Keeps the sales basket list view in step with its basket items. Each row's Tag holds a
 * CLArtykulWKoszyku, and the totals, deletion and button logic all read the items back from those
 * Tags. New items pass through the position-properties form, either interactively or without
 * dialogs, and are added as rows. Deleting checked rows goes through the database first and also
 * removes linked regeneration rows. Per-document counters, sums and the reservation id are shared
 * fields: PrzeliczKoszyk rebuilds them, and deletion then reads them to decide whether to drop the
 * reservation, so it has to run before that check.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelroTro.ObiektyDanych;
using SelroTro.Zwrotnica;
using SelroTro.Ogolne;
using SelroTro.Ogolne.Extensions;
using SelroTro.Dokumenty;
using SelroTro.ModulBazowy;
using SelroTro.Komponenty.TreeList;

namespace SelroTro.Sprzedaz {
    public partial class FmKoszyk : FmModulBazowy, IKoszykView
    {
        /// <summary>
        /// Fills a row from a basket item. Passing viewItem refreshes an existing row in place.
        /// Passing null creates a row: it is appended when indeks is -1, otherwise inserted at
        /// indeks. An item with quantity 0 returns at once, so no new row is made and an existing
        /// row keeps its old text.
        /// </summary>
        private void DodajArtykulDoListy(CLArtykulWKoszyku artykulWKoszyku, bool ustaw_selected, int indeks, ContainerListViewItem viewItem)
        {
            if (artykulWKoszyku.Ilosc == 0)
                return;
            if (viewItem == null)
            {
                if (indeks == -1)
                    viewItem = ContainerListViewKoszyk.Items.Add("");
                else
                    viewItem = ContainerListViewKoszyk.Items.Insert(indeks, "");
            }

            // Shows the edited name when one is set, otherwise the article's catalogue name.
            viewItem.SubItems[(int)KoszykColumnOrder.NAZWA].Text = artykulWKoszyku.ZmienionaNazwa == String.Empty ? artykulWKoszyku.Artykul.Nazwa : artykulWKoszyku.ZmienionaNazwa;
            viewItem.SubItems[(int)KoszykColumnOrder.PREFIKS].Text = artykulWKoszyku.Artykul.Prefiks;
            viewItem.SubItems[(int)KoszykColumnOrder.INDEKS].Text = artykulWKoszyku.Artykul.Indeks;
            viewItem.SubItems[(int)KoszykColumnOrder.ILOSC].Text = artykulWKoszyku.Ilosc.ToString();
            viewItem.SubItems[(int)KoszykColumnOrder.DOCELOWO].Text = artykulWKoszyku.DocelowoTekst();
            viewItem.SubItems[(int)KoszykColumnOrder.CENA_NETTO].Text = artykulWKoszyku.CenaTekst();
            viewItem.SubItems[(int)KoszykColumnOrder.CENA_BRUTTO].Text = artykulWKoszyku.CenaBruttoText();
            viewItem.SubItems[(int)KoszykColumnOrder.NETTO].Text = artykulWKoszyku.WartoscNettoTekst();
            viewItem.SubItems[(int)KoszykColumnOrder.BRUTTO].Text = artykulWKoszyku.WartoscBruttoTekst(CLOgolne.PrzeliczanieDokumentow);
            viewItem.SubItems[(int)KoszykColumnOrder.RABAT].Text = artykulWKoszyku.Rabat.ToDefaultUiFormat();
            viewItem.SubItems[(int)KoszykColumnOrder.KAUCJA].Text = artykulWKoszyku.Artykul.Kaucja.ToString();
            viewItem.SubItems[(int)KoszykColumnOrder.DATA_UTWORZENIA].Text = artykulWKoszyku.Data_utworzenia.ToString();
            viewItem.SubItems[(int)KoszykColumnOrder.UZYTKOWNIK].Text = artykulWKoszyku.Uzytkownik;
            viewItem.SubItems[(int)KoszykColumnOrder.UWAGI].Text = artykulWKoszyku.Uwagi;
            viewItem.SubItems[(int)KoszykColumnOrder.NR_PRZEKIER].Text = artykulWKoszyku.NrPrzekierowanego;
            viewItem.SubItems[(int)KoszykColumnOrder.MARZA].Text = artykulWKoszyku.MarzaWz.ToDefaultUiFormat();
            // Location is read for the basket's current warehouse number, which is why the
            // warehouse can't change once the basket has rows.
            viewItem.SubItems[(int)KoszykColumnOrder.LOKALIZACJA].Text = artykulWKoszyku.Artykul.Magazyny[_nrMagazynu].Lokalizacja;
            viewItem.SubItems[(int)KoszykColumnOrder.CENA_DETAL].Text = artykulWKoszyku.CenaDetalBrutto.ToString();
            // This column is reset to "Nie" on every fill, including refreshes of existing rows.
            viewItem.SubItems[(int)KoszykColumnOrder.WyslaneZamowienie].Text = "Nie";
            // Every row written here ends up checked, so a refresh through
            // WypelnijPodsumowanieDostepne re-checks rows and puts them into the checked totals.
            viewItem.CheckBoxState = CheckState.Checked;
            if (artykulWKoszyku.ZamowienieOczekujace) viewItem.ForeColor = Color.Gray;
            // When an item is both pending and carries a deposit, this later assignment wins and
            // the row turns green.
            if (artykulWKoszyku.Artykul.Kaucja > 0) viewItem.ForeColor = Color.DarkGreen;
            // The Tag is what every other method casts back to CLArtykulWKoszyku; a row without it
            // would break totals and deletion.
            viewItem.Tag = artykulWKoszyku;
            viewItem.Id = artykulWKoszyku.PozId;
            if (ustaw_selected)
                ContainerListViewKoszyk.SetItemSelected(viewItem, true, true, true);
            // The delivery number costs one database call per row, and it is only fetched when the
            // delivery action is enabled and the item is linked to a receipt position (PozIdPz >
            // 0).
            if (anWybranaDostawa.Enabled && artykulWKoszyku.PozIdPz > 0)
            {
                string dostawaNr = new ZWPozycje().ZwrocNumerDokumentuZrodlaSprzedazyPozycji(artykulWKoszyku.PozId);
                viewItem.SubItems[(int)KoszykColumnOrder.DOSTAWA].Text = dostawaNr;
            }
        }

        /// <summary>
        /// Recomputes which actions are enabled from the current selection, the row count and the
        /// customer state. The presenter's own visibility rules run last.
        /// </summary>
        private void UstawPrzyciski()
        {
            ContainerListViewItem wybranyArtykul = null;
            bool zaznaczonoMinimumDwa = false;
            if (ContainerListViewKoszyk.SelectedItems.Count == 1)
            {
                wybranyArtykul = ContainerListViewKoszyk.SelectedItems[0];
            }
            if (ContainerListViewKoszyk.SelectedItems.Count > 1)
            {
                zaznaczonoMinimumDwa = true;
            }
            _anWlascPozycji.Enabled = false;
            // True when no customer is chosen or the chosen one exists. A customer flagged as
            // non-existent disables properties, delete and clear, but not export to file.
            bool kontrahentIstnieje = _kontrahentCL == null || !_kontrahentCL.NieIstnieje;
            // Any selection enables properties, whether one row or several.
            if (wybranyArtykul != null || zaznaczonoMinimumDwa)
            {
                _anWlascPozycji.Enabled = kontrahentIstnieje;
            }
            _anUsun.Enabled = false;
            if (wybranyArtykul != null || zaznaczonoMinimumDwa)
            {
                _anUsun.Enabled = kontrahentIstnieje;
            }
            _anWyczysc.Enabled = false;
            if (ContainerListViewKoszyk.Items.Count > 0)
            {
                _anWyczysc.Enabled = kontrahentIstnieje;
            }
            _anDoPliku.Enabled = false;
            if (ContainerListViewKoszyk.Items.Count > 0)
            {
                _anDoPliku.Enabled = true;
            }
            // The PDF option only works together with printing. Turning printing off also unticks
            // PDF, so no PDF choice is left without a print.
            CheckboxWydrukPDF.Enabled = CheckboxDrukujSp.Checked;
            if (!CheckboxDrukujSp.Checked)
            {
                CheckboxWydrukPDF.Checked = false;
            }
            // The warehouse is locked as soon as the basket has a row, because rows and their
            // reservations are tied to _nrMagazynu.
            ComboboxMagazyn.Enabled = true;
            if (ContainerListViewKoszyk.Items.Count > 0)
            {
                ComboboxMagazyn.Enabled = false;
            }
            UstawDostepnoscKlawiszyZapiszUtworzDok();
            _koszykViewPresenter.UstawWidocznoscTras();
        }

        /// <summary>
        /// Deletes the checked rows, first from the database through DeleteItemFromListHelper, then
        /// from the list. Articles of kind 'K' need the WZR right. Rows added by another user need
        /// the KAW right; without it they are skipped and a warning follows. A failure or a lone
        /// regeneration row stops the run, but rows already deleted in the database are still taken
        /// off the list.
        /// </summary>
        private void UsunZaznaczoneZKoszyka()
        {
            if (KoszykJestPusty())
            {
                return;
            }
            // The progress count is taken before the fallback below, so if only a selected row
            // gets checked, the count is 0 while one step still runs.
            FmProgress fmProgress = new FmProgress(Teksty.ZwrocTekst(1695), ContainerListViewKoszyk.CheckedItems.Count, 1);
            fmProgress.Pokaz();

            bool wzrSprawdzPrawo = SelroTro.ObiektyDanych.CLAkcja.SprawdzPrawo("WZR");
            bool kawSprawdzPrawo = SelroTro.ObiektyDanych.CLAkcja.SprawdzPrawo("KAW");
            bool komunikatAWN = false;

            ContainerListViewKoszyk.BeginUpdate();

            // With nothing checked, the first selected row is checked so the delete still acts on
            // the user's selection.
            if (ContainerListViewKoszyk.CheckedItems.Count == 0 && ContainerListViewKoszyk.SelectedItems.Count > 0)
            {
                ContainerListViewKoszyk.SelectedItems.First().CheckBoxState = CheckState.Checked;
            }

            // Rows are gathered and removed with one RemoveRange after the loop, so the checked
            // collection isn't altered while it is being enumerated.
            var wierszeDoUsuniecia = new List<ContainerListViewItem>();
            foreach (ContainerListViewItem item in ContainerListViewKoszyk.CheckedItems)
            {
                if (fmProgress.Anuluj)
                {
                    break;
                }

                fmProgress.Krok();
                if (wierszeDoUsuniecia.Contains(item)) continue; // wklad regeneracyjny usuniety juz razem ze swoim artykulem
                CLArtykulWKoszyku artykulWKoszyku = (CLArtykulWKoszyku)item.Tag;
                if (artykulWKoszyku.Regeneracja && ContainerListViewKoszyk.CheckedItems.Any(i => ((CLArtykulWKoszyku)i.Tag).ArtkReg == artykulWKoszyku)) continue; // usuniety zostanie razem ze swoim artykulem
                // Kind 'K' rows are skipped silently when the WZR right is missing. The later
                // warning 1752 shows whenever the right is missing, whatever was checked.
                if (artykulWKoszyku.Artykul.Rodzaj != 'K' || wzrSprawdzPrawo)
                {
                    if (artykulWKoszyku.Uzyt_id != SelroTro.ObiektyDanych.CLUzytkownik.Uzytkownik.Uzyt_id && !kawSprawdzPrawo)
                    {
                        komunikatAWN = true;
                    }
                    else
                    {
                        // A regeneration row checked without its owner ends the whole run. Earlier
                        // rows are already removed in the database, so they are taken off the list
                        // and the totals and buttons refreshed before returning. Later checked
                        // rows stay untouched.
                        if (artykulWKoszyku.Regeneracja)
                        {
                            fmProgress.Zamknij();
                            ContainerListViewKoszyk.Items.RemoveRange(wierszeDoUsuniecia);
                            Teksty.Uwaga("Nie można usunąć wkładu regerenacyjnego. Usuń artykuł powiązany z danym wkładem regerenacyjnym.");
                            PrzeliczKoszyk();
                            ContainerListViewKoszyk.EndUpdate();
                            UstawPrzyciski();
                            return;
                        }

                        // When the database removal fails, the same partial clean-up is done and
                        // error 701 is shown. Rows queued so far, including a partner queued by
                        // the failing call, leave the list.
                        if (!DeleteItemFromListHelper(artykulWKoszyku, ref wierszeDoUsuniecia))
                        {
                            fmProgress.Zamknij();
                            ContainerListViewKoszyk.Items.RemoveRange(wierszeDoUsuniecia);
                            Teksty.Blad(701);
                            PrzeliczKoszyk();
                            ContainerListViewKoszyk.EndUpdate();
                            UstawPrzyciski();
                            return;
                        }

                        wierszeDoUsuniecia.Add(item);
                    }
                }
            }

            ContainerListViewKoszyk.Items.RemoveRange(wierszeDoUsuniecia.ToList());
            ContainerListViewKoszyk.CheckedItems.Clear(); // zapewnienie, że lista zaznaczonych jest pusta, bez tego jest przekazywana pusta lista do Drukowania faktur 
            ContainerListViewKoszyk.EndUpdate();
            fmProgress.Zamknij();
            PrzeliczKoszyk();
            // After a delete, every remaining row is checked again and the first visible row
            // selected, so the checked totals cover the whole basket.
            if (ContainerListViewKoszyk.Items.Count > 0)
            {
                ContainerListViewKoszyk.SelectedItems.Clear();
                foreach (ContainerListViewItem item in ContainerListViewKoszyk.Items)
                {
                    item.CheckBoxState = CheckState.Checked;
                }
                ContainerListViewKoszyk.SetItemSelected(ContainerListViewKoszyk.FirstVisibleItem, true, true, true);
                WypelnijPodsumowanieZaznaczone();
            }

            // The counters were just rebuilt by PrzeliczKoszyk. The reservation is dropped when
            // the basket is empty or when no row falls into any counted group. Example: all
            // remaining rows have Docelowo values outside F, G, N and 5 and none are pending, so
            // every counter is 0.
            if (KoszykJestPusty() || ((_ileFaktura == 0) && (_ileParagon == 0) && (_ileNieokreslone == 0) && (_ileReklama == 0) && (_ileOczekujace == 0)))
            {
                new ZWSprzedaz().SkasujRezerwacje(RezerwacjaId, SelroTro.ObiektyDanych.CLUzytkownik.Uzytkownik.Uzyt_id, _filiaId, false);//usuwanie nie zadziała gdy rezerwacja będzie miała dokumenty
                _rezerwacjaId = 0;
            }

            // Emptying the basket ends advertising mode, so the next added article may be of
            // either kind (see RobWszystko).
            if (KoszykJestPusty())
            {
                _reklamowy = false;
                _rezerwacjaId = 0;
            }

            if (!wzrSprawdzPrawo)
            {
                Teksty.Uwaga(1752);
            }

            if (komunikatAWN)
            {
                Teksty.Uwaga(1997);
            }

            UstawPrzyciski();
        }

        /// <summary>
        /// Removes one item in the database and fixes its regeneration links in the list. The
        /// RemoveProduct result is returned unchanged, and the link edits happen even when it is
        /// false. A regeneration item clears the link on the first row that points to it. An item
        /// that owns a regeneration item has that row added to the caller's list only; no
        /// RemoveProduct call is made for it here.
        /// </summary>
        private bool DeleteItemFromListHelper(CLArtykulWKoszyku product, ref List<ContainerListViewItem> wierszeWKoszykuDoUsuniecia)
        {
            bool result = RemoveProduct(product);
            if (product.Regeneracja)
            {
                foreach (ContainerListViewItem containerItem in ContainerListViewKoszyk.Items)
                {
                    var container = (CLArtykulWKoszyku)containerItem.Tag;
                    if (container.ArtkReg == product)
                    {
                        // Clearing both the object link and PozIdReg keeps the owner from passing
                        // a stale regeneration position to UsunPozycjeZRezerwacji.
                        container.ArtkReg = null;
                        container.PozIdReg = 0;
                        break;
                    }
                }

            }

            if (product.ArtkReg == null)
            {
                return result;
            }

            foreach (ContainerListViewItem item in ContainerListViewKoszyk.Items)
            {
                if ((CLArtykulWKoszyku)item.Tag == product.ArtkReg)
                {
                    wierszeWKoszykuDoUsuniecia.Add(item);
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Picks the database removal by item type. Sets (kind 'Z') are checked first, so a pending
        /// set still goes through set removal. Pending orders are removed by position, user and
        /// branch only, without warehouse or quantity. Everything else is removed from the
        /// reservation together with its regeneration position id.
        /// </summary>
        private bool RemoveProduct(CLArtykulWKoszyku item)
        {
            if (item.Artykul.Rodzaj == 'Z')
            {
                return new ZWSprzedaz().UsunPozycjeZestawZRezerwacji(
                    item.Artykul.Art_id,
                    item.PozId,
                    _nrMagazynu,
                    item.Ilosc,
                    SelroTro.ObiektyDanych.CLUzytkownik.Uzytkownik.Uzyt_id,
                    RezerwacjaId,
                    _filiaId);
            }

            if (item.ZamowienieOczekujace)
            {
                return new ZWPozycje().UsunPozycjeOczekujaca(
                    item.PozId,
                    SelroTro.ObiektyDanych.CLUzytkownik.Uzytkownik.Uzyt_id,
                    _filiaId);
            }

            return new ZWSprzedaz().UsunPozycjeZRezerwacji(
                item.Artykul.Art_id,
                item.PozId,
                _nrMagazynu,
                item.Ilosc,
                SelroTro.ObiektyDanych.CLUzytkownik.Uzytkownik.Uzyt_id,
                RezerwacjaId,
                item.PozIdReg,
                _filiaId
            );
        }

        /// <summary>
        /// Counters and sums must be zeroed here, because WypelnijPodsumowanieDostepne only adds to
        /// them; without the reset they would grow on each call. The available summary runs before
        /// the checked one because it re-checks rows through DodajArtykulDoListy, and the checked
        /// totals must see that state.
        /// </summary>
        private void PrzeliczKoszyk()
        {
            _ileFaktura = 0; _ileParagon = 0; _ileNieokreslone = 0; _ileOczekujace = 0; _ileReklama = 0;
            sumaZaliczek = 0;
            _sumaNettoBezOczekujacych = 0;
            WypelnijPodsumowanieDostepne();
            WypelnijPodsumowanieZaznaczone();

            UstawLabele();
        }

        /// <summary>
        /// Totals only the checked rows, and unlike the available summary it includes pending-order
        /// rows. Net is price times quantity summed without per-line rounding; gross, VAT and
        /// retail come from the item methods under the document-calculation setting.
        /// </summary>
        private void WypelnijPodsumowanieZaznaczone()
        {
            decimal sumaIlosc, sumaNetto, sumaVat, sumaDetalBrutto, sumaBrutto, suma_poZaok, suma_poZaokFA, suma_poZaokPg;
            sumaIlosc = sumaNetto = sumaVat = sumaDetalBrutto = sumaBrutto = suma_poZaok = suma_poZaokFA = suma_poZaokPg = 0;
            for (int i = 0; i < ContainerListViewKoszyk.CheckedItems.Count; i++)
            {
                CLArtykulWKoszyku artykulWKoszyku = ((CLArtykulWKoszyku)ContainerListViewKoszyk.CheckedItems[i].Tag);
                suma_poZaok += artykulWKoszyku.WartoscBrutto(CLOgolne.PrzeliczanieDokumentow);
                if (artykulWKoszyku.Docelowo == 'F') suma_poZaokFA += artykulWKoszyku.WartoscBrutto(CLOgolne.PrzeliczanieDokumentow);
                if (artykulWKoszyku.Docelowo == 'G') suma_poZaokPg += artykulWKoszyku.WartoscBrutto(CLOgolne.PrzeliczanieDokumentow);
                sumaIlosc += artykulWKoszyku.Ilosc;
                sumaNetto += artykulWKoszyku.Cena * artykulWKoszyku.Ilosc;
                sumaVat += artykulWKoszyku.WartoscVAT(CLOgolne.PrzeliczanieDokumentow);
                sumaDetalBrutto += artykulWKoszyku.WartoscDetalBrutto(CLOgolne.PrzeliczanieDokumentow);
                sumaBrutto += artykulWKoszyku.WartoscBrutto(CLOgolne.PrzeliczanieDokumentow);
            }

            // The conversion rounds to 2 places with ties away from zero. Example: gross 10.005 at
            // rate 1 gives 10.01.
            decimal sumaBruttoPLN = Math.Round(sumaBrutto * _kurs, 2, MidpointRounding.AwayFromZero);
            decimal sumaNettoPLN = Math.Round(sumaNetto * _kurs, 2, MidpointRounding.AwayFromZero);
            tbIloscZaznaczona.Text = sumaIlosc.ToString();
            tbLiczbaPozycjiZaznaczonych.Text = ContainerListViewKoszyk.CheckedItems.Count.ToString();
            // In this pattern the spaces are literal, so digits are grouped in threes with spaces,
            // and the decimal separator comes from the current culture. The final 0 placeholder
            // keeps a leading zero, so 0.5 shows as 0.50.
            tbNettoWalZaznaczone.Text = sumaNetto.ToString("# ### ##0.00");
            tbNettoPLNZaznaczone.Text = sumaNettoPLN.ToString("# ### ##0.00");
            tbBruttoZaznaczone.Text = sumaBruttoPLN.ToString("# ### ##0.00");
            tbSumaDetalZaznaczone.Text = sumaDetalBrutto.ToString("# ### ##0.00");
            // The discount is retail gross minus gross, both at the rate. It uses Math.Round's
            // default midpoint rule, unlike the away-from-zero rounding above. Example: retail
            // 120, gross 100, rate 1 gives 20.00. A negative result shows as "0".
            decimal rabatZaznaczone = Math.Round(sumaDetalBrutto * _kurs - sumaBrutto * _kurs, 2);
            if (rabatZaznaczone >= 0) tbRabatZaznaczone.Text = rabatZaznaczone.ToString("# ### ##0.00");
            else tbRabatZaznaczone.Text = "0";
        }

        /// <summary>
        /// Walks every row. Pending-order rows only raise _ileOczekujace. All other rows are
        /// counted by target document, refreshed, and added into the sums, advances (sumaZaliczek)
        /// and _sumaNettoBezOczekujacych. Invoice and receipt gross totals are kept in
        /// _bruttoSumaFa and _bruttoSumaPg for use outside this method.
        /// </summary>
        private void WypelnijPodsumowanieDostepne()
        {
            decimal sumaIlosc, sumaNetto, sumaVat, sumaDetalBrutto, sumaBrutto, suma_poZaok, suma_poZaokFA, suma_poZaokPg;
            sumaIlosc = sumaNetto = sumaVat = sumaDetalBrutto = sumaBrutto = suma_poZaok = suma_poZaokFA = suma_poZaokPg = 0;
            int liczbaPozycji = 0;
            for (int i = 0; i < ContainerListViewKoszyk.Items.Count; i++)
            {
                ContainerListViewItem item = ContainerListViewKoszyk.Items[i];
                CLArtykulWKoszyku artykulWKoszyku = ((CLArtykulWKoszyku)item.Tag);
                suma_poZaok += artykulWKoszyku.WartoscBrutto(CLOgolne.PrzeliczanieDokumentow);
                if (artykulWKoszyku.ZamowienieOczekujace)
                {
                    _ileOczekujace++;
                }
                else
                {
                    if (artykulWKoszyku.Docelowo == 'F')
                    {
                        _ileFaktura++;
                        if (!artykulWKoszyku.ZamowienieOczekujace)
                        {
                            suma_poZaokFA += artykulWKoszyku.WartoscBrutto(CLOgolne.PrzeliczanieDokumentow);
                        }
                    }
                    if (artykulWKoszyku.Docelowo == 'G')
                    {
                        _ileParagon++;
                        if (!artykulWKoszyku.ZamowienieOczekujace)
                        {
                            suma_poZaokPg += artykulWKoszyku.WartoscBrutto(CLOgolne.PrzeliczanieDokumentow);
                        }
                    }
                    // 'N' and '5' rows are only counted here; they add to the general sums but to
                    // neither the invoice nor the receipt gross.
                    if (artykulWKoszyku.Docelowo == 'N') _ileNieokreslone++;
                    if (artykulWKoszyku.Docelowo == '5') _ileReklama++;
                    // Refreshing a row re-checks it, recolours it, and may query the delivery
                    // number, so a recount of many rows can mean many database calls.
                    DodajArtykulDoListy(artykulWKoszyku, false, -1, item);
                    liczbaPozycji += 1;
                    sumaIlosc += artykulWKoszyku.Ilosc;
                    sumaNetto += artykulWKoszyku.Cena * artykulWKoszyku.Ilosc;
                    sumaVat += artykulWKoszyku.WartoscVAT(CLOgolne.PrzeliczanieDokumentow);
                    sumaDetalBrutto += artykulWKoszyku.WartoscDetalBrutto(CLOgolne.PrzeliczanieDokumentow);
                    sumaBrutto += artykulWKoszyku.WartoscBrutto(CLOgolne.PrzeliczanieDokumentow);
                    sumaZaliczek += artykulWKoszyku.Zaliczka;
                    _sumaNettoBezOczekujacych += artykulWKoszyku.Cena * artykulWKoszyku.Ilosc;
                }
            }

            _bruttoSumaFa = suma_poZaokFA;
            _bruttoSumaPg = suma_poZaokPg;

            decimal sumaBruttoPLN = Math.Round(sumaBrutto * _kurs, 2, MidpointRounding.AwayFromZero);
            decimal sumaNettoPLN = Math.Round(sumaNetto * _kurs, 2, MidpointRounding.AwayFromZero);

            tbIloscDostepne.Text = sumaIlosc.ToString();
            // The position count leaves out pending rows, so it can be lower than the row count.
            tbLiczbaPozycjiDostepne.Text = liczbaPozycji.ToString();
            tbNettoWalDostepne.Text = sumaNetto.ToString("# ### ##0.00");
            tbNettoPLNDostepne.Text = sumaNettoPLN.ToString("# ### ##0.00");
            tbBruttoDostepne.Text = sumaBruttoPLN.ToString("# ### ##0.00");
            tbDetalDostepne.Text = sumaDetalBrutto.ToString("# ### ##0.00");
            decimal rabatDostepne = Math.Round(sumaDetalBrutto * _kurs - sumaBrutto * _kurs, 2);
            if (rabatDostepne >= 0) tbRabatDostepne.Text = rabatDostepne.ToString("# ### ##0.00");
            else tbRabatDostepne.Text = "0";
        }

        /// <summary>
        /// Lays out two summary rows. The currency-net fields show only for a non-default currency.
        /// Each label sits 10 px after the previous box, and each box 3 px after its label. The
        /// second row copies the first row's left edges, so the first row must be placed first.
        /// </summary>
        private void UstawLabele()
        {
            tbNettoWalZaznaczone.Visible = (_nrWaluty != CLOgolne.WalutaDomyslna);
            lbNettoWalZaznaczone.Visible = (_nrWaluty != CLOgolne.WalutaDomyslna);
            tbNettoWalDostepne.Visible = (_nrWaluty != CLOgolne.WalutaDomyslna);
            lbNettoWalDostepne.Visible = (_nrWaluty != CLOgolne.WalutaDomyslna);
            int big = 10;
            int small = 3;

            //etykiety od opisu wybranych

            lbLiczbaPozycjiZaznaczonych.Left = lbZaznaczonePozycje.Right + big;
            tbLiczbaPozycjiZaznaczonych.Left = lbLiczbaPozycjiZaznaczonych.Right + small;

            lbIloscZaznaczona.Left = tbLiczbaPozycjiZaznaczonych.Right + big;
            tbIloscZaznaczona.Left = lbIloscZaznaczona.Right + small;

            // In the default currency the PLN-net label follows the quantity box directly, leaving
            // no gap where the hidden currency fields would be.
            if (_nrWaluty != CLOgolne.WalutaDomyslna)
            {
                lbNettoWalZaznaczone.Left = tbIloscZaznaczona.Right + big;
                tbNettoWalZaznaczone.Left = lbNettoWalZaznaczone.Right + small;
                lbNettoPLNZaznaczone.Left = tbNettoWalZaznaczone.Right + big;
            }
            else
            {
                lbNettoPLNZaznaczone.Left = tbIloscZaznaczona.Right + big;
            }

            tbNettoPLNZaznaczone.Left = lbNettoPLNZaznaczone.Right + small;

            lbBruttoZaznaczone.Left = tbNettoPLNZaznaczone.Right + big;
            tbBruttoZaznaczone.Left = lbBruttoZaznaczone.Right + small;

            lbRabatZaznaczone.Left = tbBruttoZaznaczone.Right + big;
            tbRabatZaznaczone.Left = lbRabatZaznaczone.Right + small;

            lbSumaDetalZaznaczone.Left = tbRabatZaznaczone.Right + big;
            tbSumaDetalZaznaczone.Left = lbSumaDetalZaznaczone.Right + small;

            // Podsumowanie dostępnego dopasowanie labele wiersza drugiego (Pozycje do nowego dokumentu)

            lbLiczbaPozycjiDostepne.Left = lbLiczbaPozycjiZaznaczonych.Left;
            tbLiczbaPozycjiDostepne.Left = tbLiczbaPozycjiZaznaczonych.Left;

            lbIloscDostepne.Left = lbIloscZaznaczona.Left;
            tbIloscDostepne.Left = tbIloscZaznaczona.Left;

            if (_nrWaluty != CLOgolne.WalutaDomyslna)
            {
                lbNettoWalDostepne.Left = lbNettoWalZaznaczone.Left;
                tbNettoWalDostepne.Left = tbNettoWalZaznaczone.Left;
                lbNettoPLNDostepne.Left = lbNettoPLNZaznaczone.Left;
            }
            else
            {
                lbNettoPLNDostepne.Left = lbNettoPLNZaznaczone.Left;
            }

            tbNettoPLNDostepne.Left = tbNettoPLNZaznaczone.Left;

            lbBruttoDostepne.Left = lbBruttoZaznaczone.Left;
            tbBruttoDostepne.Left = tbBruttoZaznaczone.Left;

            lbRabatDostepne.Left = lbRabatZaznaczone.Left;
            tbRabatDostepne.Left = tbRabatZaznaczone.Left;

            lbDetalDostepne.Left = lbSumaDetalZaznaczone.Left;
            tbDetalDostepne.Left = tbSumaDetalZaznaczone.Left;
        }

        /// <summary>
        /// Checks every row and uses the normal delete, so the same rights rules apply: rows the
        /// user may not delete stay, and the reservation is only dropped when the basket ends up
        /// empty or uncounted.
        /// </summary>
        private void WyczyscKoszyk()
        {

            foreach (ContainerListViewItem item in ContainerListViewKoszyk.Items) { item.CheckBoxState = CheckState.Checked; }
            UsunZaznaczoneZKoszyka();
            return;
        }

        /// <summary>
        /// Creates the article window once and reuses it. On each call it sets the branch and
        /// warehouse and makes Enter pick an article. The warehouse is locked while the basket has
        /// rows, matching the warehouse combo lock in UstawPrzyciski.
        /// </summary>
        private void UstawOrazOtworzOknoArtykulowPodczasDodawaniaPozycji()
        {
            if (_fmArtykuly == null)
            {
                _fmArtykuly = new SelroTro.Artykuly.FmArtykuly(new object());
            }
            _fmArtykuly.Tag = CLModuly.ListaModulow["Artykuly"];
            _fmArtykuly.UstawMagazynFilie(_filiaId, _nrMagazynu);
            _fmArtykuly.Wybor_Enter = true;
            _fmArtykuly.BlokujMagazyn(!KoszykJestPusty());
        }

        private bool KoszykJestPusty()
        {
            return (ContainerListViewKoszyk.Items.Count == 0);
        }

        /// <summary>
        /// Interactive add. It runs the guards, reloads the article (or its substitute) for the
        /// customer, currency and warehouse, and builds a basket item with target 'F'. A
        /// reservation is created on the first add. The item then goes through the properties form,
        /// either shown or saved silently. The ref parameter is replaced, so the caller gets the
        /// reloaded article.
        /// </summary>
        private void RobWszystko(ref CLArtykul wybranyArtykul, bool wlasciwosci, decimal ilosc, bool skanowanie)
        {
            if (wybranyArtykul.Rodzaj == 'K' && CLOgolne.KontrolaRegeneracji)
            {
                Teksty.Uwaga(1115);
                return;
            }
            // && binds tighter than ||. It is refused when the basket is in advertising mode and
            // the article isn't advertising. It is also refused when the article is advertising,
            // the basket isn't, and the basket already has rows. An advertising article into an
            // empty basket passes this check.
            if (!wybranyArtykul.CzyJestReklamowy() && _reklamowy || wybranyArtykul.CzyJestReklamowy() && !_reklamowy && !KoszykJestPusty())
            {
                Teksty.Uwaga(876);   //zmieszane że wybrano reklamowy i nie
                return;
            }
            if (wybranyArtykul.CzyJestReklamowy() && _kontrahentCL == null)
            {
                Teksty.Uwaga(881);   //reklamowy musi zostać wybrany przy dodaniu pierwszej pozycji
                return;
            }
            // Advertising mode stays on until the basket is emptied in UsunZaznaczoneZKoszyka.
            if (wybranyArtykul.CzyJestReklamowy())
            { _reklamowy = true; }

            if (_kontrahentCL != null && _kontrahentCL.SprawdzDostaweKurier() && (wybranyArtykul.WysylkaKurier == "N"))
            {
                if (Teksty.Pytanie("Kontrahent ma dostawę kurierem. Ten artykuł nie może być dostarczany przez kuriera. Czy na pewno chcesz dodać artykuł do koszyka?") != DialogResult.Yes) return;
            }

            // When a substitute is accepted, its id is loaded below instead of the chosen
            // article's.
            bool uzyjZastepnikaArtykulu = UpewnijCzyOferujemyZastepczyArtykul(wybranyArtykul);

            wybranyArtykul = CLArtykul.ZwrocArtykul(
                uzyjZastepnikaArtykulu ? wybranyArtykul.IdZastepnika : wybranyArtykul.Art_id,
                KontrId,
                _nrWaluty,
                true,
                _nrMagazynu);

            // The default quantity is the article's sales unit, or 1 when that is 0 or negative.
            // The properties form may override it.
            CLArtykulWKoszyku artykulWKoszyku = new CLArtykulWKoszyku(
                wybranyArtykul,
                wybranyArtykul.IlSprzedazna > 0 ? wybranyArtykul.IlSprzedazna : 1,
                'F',
                String.Empty,
                _nrWaluty,
                _kontrahentCL == null ? String.Empty : _kontrahentCL.Wyliczanie_ujemnego_rabatu,
                0,
                0,
                _kontrahentCL == null ? "K" : _kontrahentCL.Rodzaj_kraj,
                DateTime.Now,
                SelroTro.ObiektyDanych.CLUzytkownik.Uzytkownik.NazwiskoImie,
                SelroTro.ObiektyDanych.CLUzytkownik.Uzytkownik.Uzyt_id,
                0,
                KontrId,
                0,
                0,
                0,
                ZwrocWybranyProfilRabatowy());

            if (this.KontrId == 0)
            {
                _czySprawdzamyPoleUwagi = true;
            }

            // The reservation is made lazily. RezerwacjaId is read again after the presenter call
            // to see if one was created; if not, nothing is added.
            if (RezerwacjaId == 0)
            {
                _koszykViewPresenter.StworzRezerwacje();
                if (RezerwacjaId == 0)
                {
                    Teksty.Blad(702); //Nie wykonano tworzenia rezerwacji. Nie utworzono koszyka. Pozycje nie zostaną dodane do koszyka.
                    return;
                }
            }

            // A scanned price under the minimum-margin price forces the dialog. Example: price
            // 9.50 with a minimum of 10.00 opens it even though properties weren't requested.
            if (skanowanie)
            {
                decimal cenaMarzaMin = artykulWKoszyku.CenaMarzaMinimalna;
                if (artykulWKoszyku.Cena < cenaMarzaMin)
                {
                    wlasciwosci = true;
                }
            }
            FmWlasciwosciPozycji fmWlasciwosci = new FmWlasciwosciPozycji(artykulWKoszyku, _kontrahentCL, false, false, "", TextboxUwagi.Text, RezerwacjaId, _reklamowy, _filiaId, true);
            if (ilosc > 0)
            {
                fmWlasciwosci.UstawIlosc(ilosc);
            }

            // Without the dialog, the result comes from the form's state after Zapisz, not from
            // this default.
            DialogResult result = DialogResult.OK;
            if (wlasciwosci)
            {
                if (skanowanie)
                {
                    fmWlasciwosci.UstawFocus();
                }
                result = fmWlasciwosci.ShowDialog();
            }
            else
            {
                fmWlasciwosci.Zapisz();
                result = fmWlasciwosci.DialogResult;
            }

            // Any result other than Cancel adds the item, plus the extra pending-order item the
            // form may have produced.
            if (result != DialogResult.Cancel)
            {
                ContainerListViewKoszyk.SelectedItems.Clear();
                artykulWKoszyku.MarzaWz = fmWlasciwosci.MarzaWz;
                AppendProductOnUI(artykulWKoszyku);
                CLArtykulWKoszyku artkOcz = fmWlasciwosci.Artk_ocz;
                if (artkOcz != null)
                {
                    AppendProductOnUI(artkOcz);
                }
            }
            // The form is disposed only after MarzaWz and Artk_ocz have been read from it.
            fmWlasciwosci.Dispose();

            // Totals are recomputed even after a cancel, so the summary always matches the list.
            PrzeliczKoszyk();
            Update();
            if (CLOgolne.ArtykulyWKoszyku && wlasciwosci && !skanowanie)
            {
                //Przypadek gdy klient ma 5 klw a kupuje 2 klw - wtedy wyskakuje okno z pytaniem czy wydawać te z 3 magazynu ale jest 10szt. Dodajemy dwie pozycje i wchodzi w rekurencję bez pytania czy wydawać 10 z 3 mag
                //dlatego zrobiłem test na variablę skanowanie - true w rekurencji blokuje wyskakiwanie okna i dodaje pozycję
                //przy okazji zapobiega to przypadkowemu otwieraniu okna przy skanowaeniu szybkim]
                OnButtonNowaPozycjaClick(null, null); //Event odświeżający panel parametrow
            }
            // Re-sorting after the recursive call keeps the newly added rows in the list's order.
            ContainerListViewKoszyk.Sort(false);
            UstawPrzyciski();
            ContainerListViewKoszyk.Focus();
        }

        /// <summary>
        /// Adds an article with no dialog shown, though error 702 can still appear. The kind 'K',
        /// advertising and courier checks of RobWszystko don't run here. It returns false when the
        /// reservation can't be made or the form ends without OK; otherwise it returns the form's
        /// silent price check.
        /// </summary>
        public bool RobWszystkoBezWyswietlaniaOkien(ref CLArtykul wybranyArtykul, bool wlasciwosci, decimal ilosc, bool skanowanie, bool czyZamowienieOczekujace)
        {
            bool uzyjZastepnikaArtykulu = UpewnijCzyOferujemyZastepczyArtykul(wybranyArtykul);

            wybranyArtykul = CLArtykul.ZwrocArtykul(
                uzyjZastepnikaArtykulu ? wybranyArtykul.IdZastepnika : wybranyArtykul.Art_id,
                KontrId,
                _nrWaluty,
                true,
                _nrMagazynu);

            CLArtykulWKoszyku artykulWKoszyku = new CLArtykulWKoszyku(
                wybranyArtykul,
                wybranyArtykul.IlSprzedazna > 0 ? wybranyArtykul.IlSprzedazna : 1,
                'F',
                String.Empty,
                _nrWaluty,
                _kontrahentCL == null ? String.Empty : _kontrahentCL.Wyliczanie_ujemnego_rabatu,
                0,
                0,
                _kontrahentCL == null ? "K" : _kontrahentCL.Rodzaj_kraj,
                DateTime.Now,
                SelroTro.ObiektyDanych.CLUzytkownik.Uzytkownik.NazwiskoImie,
                SelroTro.ObiektyDanych.CLUzytkownik.Uzytkownik.Uzyt_id,
                0,
                KontrId,
                0,
                0,
                0,
                ZwrocWybranyProfilRabatowy());

            if (this.KontrId == 0)
            {
                _czySprawdzamyPoleUwagi = true;
            }

            if (RezerwacjaId == 0)
            {
                _koszykViewPresenter.StworzRezerwacje();
                if (RezerwacjaId == 0)
                {
                    Teksty.Blad(702); //Nie wykonano tworzenia rezerwacji. Nie utworzono koszyka. Pozycje nie zostaną dodane do koszyka.
                    return false;
                }
            }

            FmWlasciwosciPozycji fmWlasciwosci = new FmWlasciwosciPozycji(artykulWKoszyku, _kontrahentCL, false, false, "", TextboxUwagi.Text, RezerwacjaId, _reklamowy, _filiaId, false);
            if (ilosc > 0)
            {
                fmWlasciwosci.UstawIlosc(ilosc);
            }

            // The form starts with no special kind unless the caller asks for a pending order.
            FmWlasciwosciPozycji.RodzajArtykulu rodzajArtykulu = FmWlasciwosciPozycji.RodzajArtykulu.BezAkcji;

            if (czyZamowienieOczekujace)
            {
                rodzajArtykulu = FmWlasciwosciPozycji.RodzajArtykulu.ZamowienieOczekujace;
            }
            fmWlasciwosci.UstawDomyslnyRodzajArtykulu(rodzajArtykulu);

            if (wlasciwosci)
            {
                if (skanowanie)
                {
                    fmWlasciwosci.UstawFocus();
                }
                // With properties requested, the save goes through the form's save button instead
                // of Zapisz.
                fmWlasciwosci.KliknijPrzyciskZapisz();
            }
            else
            {
                fmWlasciwosci.Zapisz();
            }
            // Only OK counts as success here, which is stricter than the not-Cancel test in
            // RobWszystko.
            if (fmWlasciwosci.DialogResult != DialogResult.OK)
                return false;

            ContainerListViewKoszyk.SelectedItems.Clear();
            artykulWKoszyku.MarzaWz = fmWlasciwosci.MarzaWz;

            AppendProductOnUI(artykulWKoszyku);
            CLArtykulWKoszyku artkOcz = fmWlasciwosci.Artk_ocz;

            if (artkOcz != null)
            {
                AppendProductOnUI(artkOcz);
            }

            PrzeliczKoszyk();
            Update();

            ContainerListViewKoszyk.Sort(false);
            UstawPrzyciski();
            ContainerListViewKoszyk.Focus();

            // A false here can mean a failed price check as well as a failed add, so callers can't
            // tell the two apart from the value alone.
            return fmWlasciwosci.SprawdzCeneBezTworzeniaKomunikatu();
        }

        /// <summary>
        /// Appends the item as a selected, checked row. If it owns a regeneration item, that item
        /// follows as an unselected row right after it.
        /// </summary>
        private void AppendProductOnUI(CLArtykulWKoszyku artykulWKoszyku)
        {
            DodajArtykulDoListy(artykulWKoszyku, true, -1, null);
            if (artykulWKoszyku.ArtkReg != null)
            {
                // PozIdPz of the regeneration item must be set before its row is filled, because
                // DodajArtykulDoListy only looks up the delivery number when PozIdPz > 0.
                if (artykulWKoszyku.PozIdPz > 0 && anWybranaDostawa.Enabled)
                {
                    artykulWKoszyku.ArtkReg.PozIdPz = new ZWPozycje().OdczytajPowiazanieZDostawa(artykulWKoszyku.ArtkReg.PozId);
                }
                    
                DodajArtykulDoListy(artykulWKoszyku.ArtkReg, false, -1, null);
            }
        }
    }
}
