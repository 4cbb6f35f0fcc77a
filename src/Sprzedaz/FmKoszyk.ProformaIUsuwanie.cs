/*
 * Handles the basket form's proforma creation and item deletion. The proforma button requires
 * checked items and a contractor, asking for one if none is set. It passes fresh objects built
 * from the checked items to FmProforma, then offers to remove them from the basket. Deletion walks
 * the selected rows under a progress window, skipping or refusing items by rights and regeneration
 * links. It then recalculates the basket, rechecks the remaining rows and drops the reservation
 * once nothing countable is left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelroTro.Dokumenty;
using SelroTro.ObiektyDanych;
using SelroTro.Kontrahenci;
using SelroTro.Zwrotnica;
using CLKontrahent = SelroTro.ObiektyDanych.CLKontrahent;
using SelroTro.Komponenty;
using SelroTro.MotoCls.DodatkoweProceduryVAT;
using SelroTro.Ogolne;
using CLDokumentSp = SelroTro.ObiektyDanych.CLDokumentSp;
using SelroTro.Komponenty.TreeList;
using SelroTro.ModulBazowy;

namespace SelroTro.Sprzedaz
{
    public partial class FmKoszyk : FmModulBazowy, IKoszykView
    {
        /// <summary>
        /// Returns false when no contractor is set, when CheckArticlesAreEE rejects the ids of rows
        /// whose Docelowo is 'F', or when the contractor's VAT procedures have EE equal to "T";
        /// only otherwise true.
        /// </summary>
        private bool CheckTagArtAndContrEE()
        {
            if (KontrId == 0) return false;
            ZWSlowniki zws = new ZWSlowniki();
            DodatkoweProceduryVATKontrahent proceduryVAT = zws.PobierzDodatkoweProceduryKontrahenta(KontrId);
            int[] artIdOnInvoice = GetArtIdOnInvoice();

            if (!zws.CheckArticlesAreEE(artIdOnInvoice))
            {
                return false;
            }

            if (proceduryVAT != null && proceduryVAT.EE == "T")
            {
                return false;
            }

            return true;
        }

        private int[] GetArtIdOnInvoice()
        {
            // Reads each row's Tag as CLArtykulWKoszyku and keeps the Art_id of rows targeted 'F',
            // in list order.
            return ContainerListViewKoszyk.Items.ToList().Where(a => (a.Tag as CLArtykulWKoszyku).Docelowo == 'F').Select(a => (a.Tag as CLArtykulWKoszyku).Artykul.Art_id).ToArray();
        }

        private void ButtonUtworzProforme_Click(object sender, EventArgs e)
        {
            if (!CheckIfThereIsAnyArticleChecked())
            {
                return;
            }

            // With no contractor yet, a cancelled picker aborts the whole proforma; on OK the
            // chosen contractor is reloaded by its Kontr_id.
            if (_kontrahentCL == null)
            {
                using (FmWyborKontr fmWyborKontr = new FmWyborKontr(0))
                {
                    if (fmWyborKontr.ShowDialog() != DialogResult.OK)
                        return;

                    SelroTro.ObiektyDanych.CLKontrahent kontrCL = fmWyborKontr.ZwrocWybranegoKontrahenta();
                    _kontrahentCL = CLKontrahent.ZaladujKontrahenta(kontrCL.Kontr_id, 0, true);
                }

            }

         // A null CLDokumentSp is passed, and the articles come from ReturnCheckedArticles rather
         // than the rows' own Tags.
         var fmProforma = new FmProforma(_kontrahentCL, (CLDokumentSp)null, ReturnCheckedArticles(),_nrMagazynu, TextboxUwagi.Text);
          fmProforma.ShowDialog();
            fmProforma.Dispose();

            // Deleting from the basket is offered only when the proforma dialog ended with OK.
            if (fmProforma.DialogResult == DialogResult.OK)
                DeleteCheckedArticlesQuestion();
        }

        private List<CLArtykulWKoszyku> ReturnCheckedArticles()
        {
            var checkedArticles = new List<CLArtykulWKoszyku>();

            for (int i = 0; i < ContainerListViewKoszyk.CheckedItems.Count; i++)
            {
                // Each checked row's Tag goes through the CLArtykulWKoszyku constructor, and the
                // result has PozId set to 0 before it is handed on.
                CLArtykulWKoszyku checkedArtykul = new CLArtykulWKoszyku(ContainerListViewKoszyk.CheckedItems[i].Tag as CLArtykulWKoszyku);
                checkedArtykul.PozId = 0;
                checkedArticles.Add(checkedArtykul);
            }
            return checkedArticles;
        }

        private bool CheckIfThereIsAnyArticleChecked()
        {
            if (ContainerListViewKoszyk.CheckedItems.Count < 1)
            {
                MessageBox.Show("Zaznacz pozycje z których utworzyć proformę");
                return false;
            }
         return true;
        }

        private void DeleteCheckedArticlesQuestion()
        {
            // Only a Yes answer clears the notes box and removes the checked rows.
            if (MessageBox.Show("Czy z koszyka usunąć pozycje z których została utworzona proforma?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                TextboxUwagi.Text = "";
                UsunZaznaczoneZKoszyka();
            }
        }

        private void ContainerListViewKoszyk_ItemCheckedChange(object sender, ContainerListViewEventArgs e)
        {
            // Keeps the summary of checked rows in step with every check change.
            WypelnijPodsumowanieZaznaczone();
        }
        private void ContainerListViewKoszyk_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter stores the current selection in _selectedItems, but only while
                // _anWlascPozycji is enabled.
                if (_anWlascPozycji.Enabled)
                {
                    _selectedItems = ContainerListViewKoszyk.SelectedItems.ToList();
                }
            }
        }

        private void DeleteSelectedItems()
        {
            if (KoszykJestPusty()) return;
            // Progress runs over the selected count in steps of 1. Every exit after BeginUpdate
            // below must close it and call EndUpdate.
            FmProgress progress = new FmProgress(Teksty.ZwrocTekst(1695), ContainerListViewKoszyk.SelectedItems.Count, 1);
            progress.Pokaz();
            // Both rights are checked once, before the loop, not per item.
            bool wzrSprawdzPrawo = CLAkcja.SprawdzPrawo("WZR");
            bool kawSprawdzPrawo = CLAkcja.SprawdzPrawo("KAW");
            bool nieMogeUsunacNiektorychArtykulow = false;
            ContainerListViewKoszyk.BeginUpdate();

            if (ContainerListViewKoszyk.SelectedItems.Count < 1)
            {
                progress.Zamknij();
                ContainerListViewKoszyk.EndUpdate();
                return;
            }

            List<ContainerListViewItem> itemsToRemove = new List<ContainerListViewItem>();

            foreach (ContainerListViewItem item in ContainerListViewKoszyk.SelectedItems)
            {
                if (progress.Anuluj) break;
                progress.Krok();
                // The helper may already have queued this row together with its linked article.
                if (itemsToRemove.Contains(item)) continue; // wklad regeneracyjny usuniety juz razem ze swoim artykulem

                CLArtykulWKoszyku artKos = ((CLArtykulWKoszyku)item.Tag);
                // A regeneration insert is skipped when another selected row's ArtkReg points to
                // it, since it goes with that article.
                if (artKos.Regeneracja && ContainerListViewKoszyk.SelectedItems.Any(i => ((CLArtykulWKoszyku)i.Tag).ArtkReg == artKos)) continue; // usuniety zostanie razem ze swoim artykulem

                // Rows of Rodzaj 'K' are skipped silently without the WZR right. The warning at
                // the end is shown whenever that right is missing.
                if(artKos.Artykul.Rodzaj == 'K' && !wzrSprawdzPrawo)
                {
                    continue;
                }

                // Another user's row needs the KAW right; without it the row stays and a warning
                // follows the loop.
                if (artKos.Uzyt_id != CLUzytkownik.Uzytkownik.Uzyt_id && !kawSprawdzPrawo)
                {
                    nieMogeUsunacNiektorychArtykulow = true;
                    continue;
                }

                // A regeneration insert selected without its article aborts the loop. Rows already
                // queued are still removed and the basket recalculated.
                if (artKos.Regeneracja)
                {
                    progress.Zamknij();
                    ContainerListViewKoszyk.Items.RemoveRange(itemsToRemove);
                    Teksty.Uwaga("Nie można usunąć wkładu regerenacyjnego. Usuń artykuł powiązany z danym wkładem regerenacyjnym.");
                    PrzeliczKoszyk();
                    ContainerListViewKoszyk.EndUpdate();
                    UstawPrzyciski();
                    return;
                }

                // DeleteItemFromListHelper may add linked rows to itemsToRemove. On failure the
                // same partial removal happens and error 701 is shown.
                if (!DeleteItemFromListHelper(artKos, ref itemsToRemove))
                {
                    progress.Zamknij();
                    ContainerListViewKoszyk.Items.RemoveRange(itemsToRemove);
                    Teksty.Blad(701);
                    PrzeliczKoszyk();
                    ContainerListViewKoszyk.EndUpdate();
                    UstawPrzyciski();
                    return;
                }

                itemsToRemove.Add(item);
            }

            // Removal happens in one batch after the loop, so SelectedItems is not changed while
            // it is being enumerated.
            ContainerListViewKoszyk.Items.RemoveRange(itemsToRemove.ToList());
            ContainerListViewKoszyk.CheckedItems.Clear();
            ContainerListViewKoszyk.EndUpdate();
            progress.Zamknij();
            PrzeliczKoszyk();

            if (ContainerListViewKoszyk.Items.Count > 0)
            {
                ContainerListViewKoszyk.SelectedItems.Clear();
                // After a deletion every remaining row is checked again and the first visible row
                // selected, so the summary covers the whole basket.
                foreach (ContainerListViewItem nxtItem in ContainerListViewKoszyk.Items)
                    nxtItem.CheckBoxState = CheckState.Checked;

                ContainerListViewKoszyk.SetItemSelected(ContainerListViewKoszyk.FirstVisibleItem, true, true, true);
                WypelnijPodsumowanieZaznaczone();
            }

            // The reservation is deleted and its id reset when the basket is empty or all five
            // counters, read after PrzeliczKoszyk, are zero.
            if (KoszykJestPusty() || ((_ileFaktura == 0) && (_ileParagon == 0) && (_ileNieokreslone == 0) && (_ileReklama == 0) && (_ileOczekujace == 0)))
            {
                new ZWSprzedaz().SkasujRezerwacje(RezerwacjaId, CLUzytkownik.Uzytkownik.Uzyt_id, _filiaId, false);
                _rezerwacjaId = 0;
            }

            if (KoszykJestPusty())
            {
                _reklamowy = false;
                _rezerwacjaId = 0;
            }
            if (!wzrSprawdzPrawo) Teksty.Uwaga(1752);
            if (nieMogeUsunacNiektorychArtykulow)
            {
                Teksty.Uwaga(1997);
            }
            UstawPrzyciski();
        }

        private void ToolstripMenuItemUsun_Click(object sender, EventArgs e)
        {
            // _sprawdzajSchowek is off during the confirmation and the deletion, and switched back
            // on afterwards whatever the answer.
            _sprawdzajSchowek = false;
            if (Teksty.Pytanie(Teksty.ZwrocTekst(550)) == DialogResult.Yes)
            {
                DeleteSelectedItems();
            }
            _sprawdzajSchowek = true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call, not from a finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
