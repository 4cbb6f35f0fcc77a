/*
 * Turns the cart into sales documents, and edits or checks the cart's positions. Creating
 * documents runs a chain of checks first: receipt and payment blocks, the EE tag, pending orders
 * and the logistics minimum. It then saves the reservation and, through the FmDokSzczegoly
 * dialogs, collects invoice ("F") and receipt ("G") details. Next it may split the reservation,
 * prepares the sales documents, prints a WZ for each reservation part and attaches its positions,
 * then issues or fiscalizes the documents. The shared _sprawdzajSchowek flag is set to true in
 * finally blocks, and most paths end by calling OnButtonZapiszRezerwacjeClick.
 */
using SelroTro.Dokumenty;
using SelroTro.FormatkiOgolne;
using SelroTro.DokumentPanel.ZamowienieOczekujace;
using SelroTro.ModulBazowy;
using SelroTro.MotoDB.LogisticMinimum.Models;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;
using PBR.Integrations.BaseLinker.Services.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZWSC = SelroTro.Zwrotnica.ZWSlowniki;

namespace SelroTro.Sprzedaz
{
	public partial class FmKoszyk : FmModulBazowy, IKoszykView
	{
		/// <summary>
		/// Each check can stop the method with a plain return, and the early returns before the try
		/// block leave _sprawdzajSchowek untouched. Returns inside the try skip the final
		/// reservation save unless they call OnButtonZapiszRezerwacjeClick themselves. A caught
		/// exception also skips that save. Note that by the time the payment dialogs can be
		/// cancelled, EdytujRezerwacjeWKoszyku has already stored the reservation.
		/// </summary>
		private void OnButtonUtworzDokumentyClick(object sender, EventArgs e)
		{
            //jezeli przynajmniej jeden dokument sprzedazy w koszyku z wartoscia PG
            //to nie mozna wystawic dokumentu PG, jezeli zaznaczony jest NIP kontrahenta
            //a w ustawieniach firmy dodano blokade wystawiania dokumentu PG kiedy NIP jest zaznaczony
            if (this._ileParagon > 0 && CLOgolne.BlokadaPgNip)
            {
                // The null-conditional means a cart with no contractor loaded passes this check,
                // because a null NIP counts as empty.
                if (!string.IsNullOrEmpty(_kontrahentCL?.Nip))
                { 
                    MessageBox.Show("Blokada wystawiania paragonów dla kontrahentów z NIPem jest załączona.", "Blokada", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }

            //jezeli wlaczona blokada splaty rozliczen,
            //i kontrahent ma wyznaczona blokade sposobu platnosci dla pobrania lub karty
            //lub kontrahent ma osobne odblokowanie dla gotowki
            //i wartosc faktury lub paragonu wieksza od blokady
            //to pokazuje info, ze trzeba wybrac inny sposob platnosci i przerywamy tworzenie dokumentu.
            if (CLOgolne.BlokadaSplatyKartaGotowka)
            {
                // Either total alone is enough to trigger the check: with a limit of 1000, an
                // invoice of 800 and a receipt of 1200, the block still applies.
                if (CLOgolne.BlokadaSplatyKwota < this._bruttoSumaFa || CLOgolne.BlokadaSplatyKwota < this._bruttoSumaPg)
                {
                    // A null contractor never blocks. Otherwise, blocking needs either the "T"
                    // flag together with payment method 2 or 3, or OdblokowanyGotowka set, even
                    // when the flag is not "T".
                    if (this._kontrahentCL != null &&
                        ((this._kontrahentCL.BlokadaSposobuPlatnosci == "T" &&
                         (this._kontrahentCL.Nr_sposobu_platnosci == 2 || this._kontrahentCL.Nr_sposobu_platnosci == 3)) || 
                        this._kontrahentCL.OdblokowanyGotowka))
                    {
                        MessageBox.Show($"Brak możliwości spłaty rozliczenia. " +
                            $"Wybrany kontrahent ma dostępne tylko sposoby płatności, które są zablokowane dla kwot powyżej {CLOgolne.BlokadaSplatyKwota} zł.", "Blokada", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
            }

            // Reset on every click so a confirmation given on an earlier attempt cannot add the EE
            // GTU code to this invoice.
            _addEE = false;
			// Only asked when there are invoice positions; the prompt lists the invoice articles
			// that carry the EE tag.
			if (_ileFaktura > 0 && CheckTagArtAndContrEE() == true)
			{
				// Article ids come from the invoice positions and are filtered to those with EE,
				// then turned into short descriptions joined one per line.
				var articleIdsWithEE = new ZWSC().GetArticlesIdWithEE(GetArtIdOnInvoice());
				var articles = new ZWArtykul().GetArticlesShortInfo(articleIdsWithEE);
				string listArticlesWithEE = string.Join("\n", articles);
				if (Teksty.Pytanie("Kontrahent nie posiada znacznika EE.Czy napewno chcesz utworzyć dokument?" +
						" \n Lista wybranych atrykułów, posiadających znacznik EE: \n" + listArticlesWithEE) != DialogResult.Yes)
				{
					return;
				}
				// Remembered until the invoice GTU codes are written, where it adds "EE" if the
				// user did not choose it.
				_addEE = true;
			}

			// Pending orders combined with an integration order are a hard stop; pending orders
			// alone only need the user's confirmation.
			var czySaOczekujaceWKoszyku = SprawdzCzySaOczekujace();
			bool checkIfItIsABaselinkerOrder = CheckIfItIsABaselinkerOrder();
			if (czySaOczekujaceWKoszyku && checkIfItIsABaselinkerOrder)
			{
				Teksty.Blad(2314);
				return;
			}
			if (czySaOczekujaceWKoszyku && Teksty.Pytanie(2221) != DialogResult.Yes)
			{
				return;
			}

			// CheckMinLogistic shows its own message, so a false result here just stops.
			if (CheckMinLogistic() == false)
            {
				return;
            }

			try
			{

				// An empty cart that was not opened for editing only gets its reservation saved.
				if (!_czyKoszykJestWTrybieEdycji && ContainerListViewKoszyk.Items.Count == 0)
				{ //jezeli zalozono pusty koszyk i od razu klikniete utworz dokument
					OnButtonZapiszRezerwacjeClick(null, null);
					return;
				}

				// A zero id means the reservation has not been written yet, so the positions are
				// saved instead of billed.
				if (RezerwacjaId == 0)
				{ //jezeli dodano pozycje i od razu klikniete utworz dokument
					OnButtonZapiszRezerwacjeClick(null, null);
					return;
				}
				//uwagi nie moga zawierac ponizszych znakow
				if (TextboxUwagi.Text.IndexOfAny(new char[] {'|', '<', '>', '&'}) != -1)
				{
					Teksty.Uwaga(1011);
					return;
				}

				FmDokSzczegoly fmdfa = null;
				FmDokSzczegoly fmdpg = null;
				ZWSprzedaz zw = new ZWSprzedaz();
				ZWDokument zwdok = new ZWDokument();

				// Printing a WZ needs the "WZT" right; this is checked before anything is written.
				if (ucPrintLZ.Checked && !CLAkcja.SprawdzPrawo("WZT"))
				{
					Teksty.BrakUprawnien();
					return;
				}

				// Remarks are copied to pending orders before the counters decide whether any
				// document is needed.
				PrzypiszUwagiDoOczek();
				// With all five counters at zero there is nothing to bill or order, so only the
				// reservation is saved.
				if (_ileFaktura == 0 && _ileNieokreslone == 0 && _ileParagon == 0 && _ileReklama == 0 && _ileOczekujace == 0)
				{ //jezeli nie ma pozycji zaznaczonych jako paragon i faktura to tylko zapisujemy rezerwacje w magazynie
					OnButtonZapiszRezerwacjeClick(null, null);
					return;
				}
				
				//pobierz dostawe i trase kontrahenta
				int DostawaId = 0;
				int TrasaId = 0;
				// Without a selected route both ids stay 0, which later also skips the expected
				// shipping date update.
				if (ZaznaczonaTrasaKontrahenta != default(TrasaKontrahentaViewModel))
				{
					DostawaId = ZaznaczonaTrasaKontrahenta.DostawaId;
					TrasaId = ZaznaczonaTrasaKontrahenta.TrasaId;
				}

				// Saves the cart header: flags are passed as 'T'/'N' chars, and an empty priority
				// combo becomes 0.
				bool wynik = zwdok.EdytujRezerwacjeWKoszyku(RezerwacjaId, TextboxUwagi.Text,
					(CzyMajaBycDrukowaneUwagiNaDokumencieAsReadonly ? 'T' : 'N'),
					CLUzytkownik.Uzytkownik.Uzyt_id, "B", CheckboxSpecjalna.Checked, (CheckboxWydanieMagazynowe.Checked == true ? 'T' : 'N'),
					"N", CzyJestUstawionyOdbiorOsobistyAsReadonly, "N",
					(int?)ComboboxPriorytetWz.SelectedValue ?? 0,
					ZaznaczonaTrasaKontrahenta?.Trasa,
					DostawaId,
					TrasaId);
				// A failed save stops the run before any sales document is prepared.
				if (wynik == false)
				{
					Teksty.Blad(644);
					return;
				}

				// Aktualizuje informację o tym czy rezerwacja jest reklamowa
				zwdok.UstawRezerwacjaReklamowa(RezerwacjaId, _reklamowy);

				// These values stay 0 unless the document dialogs run; wartoscDoZaplaty 0 later
				// also suppresses the change calculator.
				decimal wartoscDoZaplaty = 0;
				decimal sumaDodatkowychPlatnosci = 0;
				decimal roznica = 0;

				ClDokumentDodSpPlatnosci dodSpPlatnosciFa = null, dodSpPlatnosciPg = null;

				// jeżeli rezerwacja nie reklamowa
				if (!_reklamowy)
				{
					// The same condition is checked again before preparing and issuing documents;
					// fmdfa and fmdpg are only created here.
					bool czyWystawiacDokumentSp = (ZwrocDrukujSp() || _kontrahentCL == null);

					if (czyWystawiacDokumentSp)
					{
						bool czyAktualizowacKasaFa = false, czyAktualizowacKasaPg = false;

						if (_ileFaktura > 0)
						{
							// The invoice dialog gets the gross invoice total; cancelling it ends
							// the whole run with the reservation already saved.
							fmdfa = new FmDokSzczegoly("F", KontrId, TextboxUwagi.Text, _skonto, "", true, -1);
							fmdfa.UstawDrukowanieUwagFA(CzyMajaBycDrukowaneUwagiNaDokumencieAsReadonly);
							fmdfa.UstawWartoscDokumentuSp(_bruttoSumaFa);
							//jezeli kontrahent posiada odblokowanie na gotowke wymuszamy sposob platnosci POBRANIE
							if (_kontrahentCL != null && _kontrahentCL.OdblokowanyGotowka)
								fmdfa.UstawSposobPlatnosciFAPobranie();

							if (fmdfa.ShowDialog() != DialogResult.OK)
							{
								return;
							}

							int sposobPlatnosciIdFA = fmdfa.ZwrocSposobPlatnosci("F");
							// The chosen payment method decides, through its AktualizacjaKasy
							// flag, whether this document counts toward the amount paid at the
							// till.
							czyAktualizowacKasaFa = SposobPlatnosci.ZwrocSposobPlatnosci()[sposobPlatnosciIdFA].AktualizacjaKasy == 'T';

							dodSpPlatnosciFa = fmdfa.ZwrocDodatkowaFormePlatnosci();

							// Extra payment forms from both dialogs are summed into one total.
							if (dodSpPlatnosciFa != null)
								sumaDodatkowychPlatnosci += dodSpPlatnosciFa.Wartosc;
						}
						if (_ileParagon > 0)
						{
							fmdpg = new FmDokSzczegoly("G", KontrId, TextboxUwagi.Text, _skonto, "", true, -1);
							fmdpg.UstawWartoscDokumentuSp(_bruttoSumaPg);
							if (fmdpg.ShowDialog() != DialogResult.OK)
							{
								return;
							}

							int sposobPlatnosciIdPG = fmdpg.ZwrocSposobPlatnosci("F");
							czyAktualizowacKasaPg = SposobPlatnosci.ZwrocSposobPlatnosci()[sposobPlatnosciIdPG].AktualizacjaKasy == 'T';

							dodSpPlatnosciPg = fmdpg.ZwrocDodatkowaFormePlatnosci();
							if (dodSpPlatnosciPg != null)
								sumaDodatkowychPlatnosci += dodSpPlatnosciPg.Wartosc;
						}

						wartoscDoZaplaty = ObliczWartoscDoZaplaty(czyAktualizowacKasaFa, czyAktualizowacKasaPg);

						// Amount left after extra payments: 500 to pay with a 200 extra payment
						// leaves 300 for the change calculator.
						roznica = wartoscDoZaplaty - sumaDodatkowychPlatnosci;
					}
				}

				// rozdzielam rezerwacje
				string[] rezIdyRaport;
				// Splitting is skipped for complaint reservations.
				if (CheckboxRozdziel.Checked && !_reklamowy)
				{
					// When only one kind of position (invoice, undetermined or receipt) is
					// present, no split is made and the whole reservation is used as one "id|M"
					// entry.
					if (_ileFaktura > 0 && _ileNieokreslone == 0 && _ileParagon == 0 ||
						_ileFaktura == 0 && _ileNieokreslone > 0 && _ileParagon == 0 ||
						_ileFaktura == 0 && _ileNieokreslone == 0 && _ileParagon > 0)
					{
						rezIdyRaport = new string[1];
						rezIdyRaport[0] = RezerwacjaId + "|M";
					}
					else
					{
						// Each returned entry has the form "id|type"; null signals failure and is
						// handled below.
						rezIdyRaport = zw.RozdzielRezerwacje(RezerwacjaId, CLOgolne.UzytkownikSprzedazyId, ((int?)ComboboxPriorytetWz.SelectedValue).GetValueOrDefault());
						// Clears the field so that the next reservation started in this cart is a
						// new one.
						_rezerwacjaId = 0; // zeruje _rezerwacjaId bo chce by domyslnie nową rezerwacje zakładało na "Koszyk"
					}
					if (rezIdyRaport == null)
					{
						Teksty.Blad(702);
						return;
					}
				}
				else
				{
					rezIdyRaport = new string[1];
					rezIdyRaport[0] = RezerwacjaId + "|M";
				}
					 
				CLDokumentSp objDokumentSpFA = null;
				CLDokumentSp objDokumentSpPG = null;
				// These defaults are shared by both preparations. The receipt is prepared first,
				// so it always gets faktElektroniczna 'N', and the invoice then overwrites every
				// value.
				char faktElektroniczna = 'N';
				int nrFaktora = 0;
				decimal skonto = 0;
				int sposobPlatnosci = 0;
				DateTime terminPlatnosci = DateTime.Now;
				string uwagi = "";
				char drukowanieUwag = 'N';

				if (ZwrocDrukujSp() || _kontrahentCL == null)
				{
					//Tworze przygotowanie do paragony jezeli jest
					if (_ileParagon > 0)
					{
						skonto = fmdpg.ZwrocSkonto();
						uwagi = fmdpg.ZwrocUwagi("G");
						drukowanieUwag = fmdpg.ZwrocDrukowanieUwag("G");
						sposobPlatnosci = fmdpg.ZwrocSposobPlatnosci("G");
						terminPlatnosci = fmdpg.ZwrocTerminPlatnosci("G");
						nrFaktora = fmdpg.ZwrocNrFaktora("G");
						// Receipts are prepared with DateTime.MinValue as the transaction date,
						// while invoices take the date chosen in their dialog.
						objDokumentSpPG = CLDokumentSp.UtworzDokumentSpPrzygotowanie("G", KontrId, _nrWaluty, skonto,
							sposobPlatnosci, terminPlatnosci,
							faktElektroniczna.ToString(), uwagi, drukowanieUwag.ToString(),
							nrFaktora, _filiaId, fmdpg.ZwrocAdnotacje(), DateTime.MinValue, fmdpg.ZwrocNumerPrzewozowy());

						if (objDokumentSpPG == null)
						{
							Teksty.Blad(631);
							return;
						}
						// The extra payment can only be linked after preparation, because DokId
						// comes from the prepared document.
						if (dodSpPlatnosciPg != null)
						{
							dodSpPlatnosciPg.DokspId = objDokumentSpPG.DokId;
							objDokumentSpPG.DodatkowySposobPlatnosci = dodSpPlatnosciPg;
							ZapiszDodatkowaFormyPlatnosc(objDokumentSpPG);
						}
					}

					//Tworze przygotowanie do faktury jezeli jest
					if (_ileFaktura > 0)
					{
						// Only the first character of the contractor's e-invoice setting is used.
						faktElektroniczna = char.Parse(_kontrahentCL.Faktura_elektroniczna[0].ToString());
						nrFaktora = fmdfa.ZwrocNrFaktora("F");
						skonto = fmdfa.ZwrocSkonto();
						uwagi = fmdfa.ZwrocUwagi("F");
						drukowanieUwag = fmdfa.ZwrocDrukowanieUwag("F");
						sposobPlatnosci = fmdfa.ZwrocSposobPlatnosci("F");
						terminPlatnosci = fmdfa.ZwrocTerminPlatnosci("F");
						var dateFa = fmdfa.ZwrocDateTransakcji();

						objDokumentSpFA = CLDokumentSp.UtworzDokumentSpPrzygotowanie("F", KontrId, _nrWaluty, skonto,
							sposobPlatnosci, terminPlatnosci,
							faktElektroniczna.ToString(), uwagi, drukowanieUwag.ToString(),
							nrFaktora, _filiaId, fmdfa.ZwrocAdnotacje(), dateFa, fmdfa.ZwrocNumerPrzewozowy());
						
						if (objDokumentSpFA == null)
						{
							Teksty.Blad(631);
							return;
						}

						if (dodSpPlatnosciFa != null)
						{
							dodSpPlatnosciFa.DokspId = objDokumentSpFA.DokId;
							objDokumentSpFA.DodatkowySposobPlatnosci = dodSpPlatnosciFa;
							ZapiszDodatkowaFormyPlatnosc(objDokumentSpFA);
						}

						// The GTU codes picked in the invoice dialog are saved with the document,
						// with "EE" added once if the user confirmed EE articles.
						var kodyGtu = fmdfa.ZwrocWybraneKodyGTU().ToList();

						if (_addEE)
							if(kodyGtu.Any(c=>c.kod == "EE") == false)
								kodyGtu.Add(new ZWSC().GetDocumentGtuByCode("EE"));
						new ZWSC().SetDocumentGTUValues(kodyGtu.ToArray(), objDokumentSpFA.DokId, "F", CLUzytkownik.Uzytkownik.Uzyt_id);
					}
				}

				// The contractor is reloaded from its id for the MotoProfit update applied after
				// each attach.
				CLKontrahent kontrahent = CLKontrahent.ZaladujKontrahenta(KontrId);
				ZWPozycje zwpozycje = new ZWPozycje();

				foreach (string rezyd in rezIdyRaport)
				{
					// Entries look like "123|F": the number is the reservation id and the letter
					// picks the document it is attached to.
					string[] rezydtab = rezyd.Split('|');
					int rezId = int.Parse(rezydtab[0]);

					// When the remarks contain "FK PRZYGOTOWANIE", no WZ is printed and no
					// positions are attached for any entry.
					if (TextboxUwagi.Text.IndexOf("FK PRZYGOTOWANIE") == -1)
					{
						// The id returned by the WZ print replaces the reservation id and is used
						// for every following step of this entry.
						rezId = DrukujDokumentWz(rezId);

						// An expected shipping date is stored only when a contractor, a delivery
						// and a route are all known.
						if (_kontrahentCL != null && DostawaId > 0 && TrasaId > 0)
						{
							shipmentUpdate.UpdateDocumentExpectedShippingDate(
								new List<ShipmentDateDetails>
								{
									new ShipmentDateDetails
									{
										DocumentId = rezId,
										RouteId = TrasaId,
										ShipmentId = DostawaId,
										ExpectedDate = shipmentUpdate.GenerateExpectedShipmentDate(DostawaId, KontrId, DateTime.Now)
									}
								});
						}

						// The WZ priority is written only for a positive selected value.
						if (((int?)ComboboxPriorytetWz.SelectedValue).GetValueOrDefault() > 0)
						{
							zwdok.AktualizujPriorytetIdWz(rezId, (int)ComboboxPriorytetWz.SelectedValue);
						}

						// "F" entries are attached only when ZwrocDrukujSp is true. "G" entries
						// are also attached when there is no contractor.
						if (rezydtab[1] == "F" && objDokumentSpFA != null )
						{
							if (ZwrocDrukujSp())
							{
								if (!zw.PodepnijPozycjeDokMagDoSp(new int[] { rezId }, objDokumentSpFA.DokId,
									"F", CLOgolne.SposobPodsumowania, false,
									CLUzytkownik.Uzytkownik.Uzyt_id))
								{
									Teksty.Blad(631);
									return;
								}

								if (kontrahent != default(CLKontrahent))
								{
									zwpozycje.UpdatePositionMotoProfit(
										objDokumentSpFA.DokId,
										kontrahent.MotoProfitSegment,
										kontrahent.MotoProfitMnoznik);
								}
							}
						}

						if (rezydtab[1] == "G" && objDokumentSpPG != null && (ZwrocDrukujSp() || _kontrahentCL == null))
						{
							if (!zw.PodepnijPozycjeDokMagDoSp(new int[] { rezId }, objDokumentSpPG.DokId,
								"G", CLOgolne.SposobPodsumowania, false,
								CLUzytkownik.Uzytkownik.Uzyt_id))
							{
								Teksty.Blad(631);
								return;
							}

							if (kontrahent != default(CLKontrahent))
							{
								zwpozycje.UpdatePositionMotoProfit(
									objDokumentSpPG.DokId,
									kontrahent.MotoProfitSegment,
									kontrahent.MotoProfitMnoznik);
							}
						}

						// An unsplit "M" entry is attached to the receipt first and then to the
						// invoice, whichever of them exist.
						if (rezydtab[1] == "M")
						{
							if (ZwrocDrukujSp() || _kontrahentCL == null)
							{
								if (objDokumentSpPG != null)
								{
									if (!zw.PodepnijPozycjeDokMagDoSp(new int[] { rezId }, objDokumentSpPG.DokId,
										"G", CLOgolne.SposobPodsumowania, false,
										CLUzytkownik.Uzytkownik.Uzyt_id))
									{
										Teksty.Blad(631);
										return;
									}

									if (kontrahent != default(CLKontrahent))
									{
										zwpozycje.UpdatePositionMotoProfit(
											objDokumentSpPG.DokId,
											kontrahent.MotoProfitSegment,
											kontrahent.MotoProfitMnoznik);
									}
								}

								if (objDokumentSpFA != null)
								{
									if (!zw.PodepnijPozycjeDokMagDoSp(new int[] { rezId }, objDokumentSpFA.DokId,
										"F", CLOgolne.SposobPodsumowania, false,
										CLUzytkownik.Uzytkownik.Uzyt_id))
									{
										Teksty.Blad(631);
										return;
									}

									if (kontrahent != default(CLKontrahent))
									{
										zwpozycje.UpdatePositionMotoProfit(
											objDokumentSpFA.DokId,
											kontrahent.MotoProfitSegment,
											kontrahent.MotoProfitMnoznik);
									}
								}
							}
						}
					}
				}

				if (ZwrocDrukujSp() || _kontrahentCL == null)
				{
					// dokId ends up holding the last issued document; when both exist, the receipt
					// id overwrites the invoice id.
					int dokId = 0;
					if (objDokumentSpFA != null)
					{
						bool readyToPayFiskal = false;
						// Only when the user confirms is the invoice issued now; otherwise it may
						// still be issued in fiscal mode below.
						if (Teksty.Pytanie(765) == DialogResult.Yes) // do zapłaty?
						{
							// The transaction date is passed only when it differs from the entry
							// date's day; on the same day MinValue is passed instead.
							DateTime dataTransakcjiFa = objDokumentSpFA.DataWprowadzenia.Date != objDokumentSpFA.DataTransakcji
																			? objDokumentSpFA.DataTransakcji
																			: DateTime.MinValue;

							if (CheckboxWydrukPDF.Checked)
							{
								dokId = objDokumentSpFA.WystawDokumentSp(true, "Z", true, "Y", dataTransakcjiFa, true, _filiaId, true, false);
							}
							else
							{
								dokId = objDokumentSpFA.WystawDokumentSp(true, "Z", true, dataTransakcjiFa, true, _filiaId, false);
							}

							// Zero means the invoice was not issued, so the reservation is saved
							// and nothing else runs.
							if (dokId == 0)
							{
								OnButtonZapiszRezerwacjeClick(null, null);
								return;
							}

							// The extra copy uses the needle printer setting inverted and the PDF
							// variant when that checkbox is on.
							if (CLOgolne.DrukujKopieFaktury == true)
							{
								if (CheckboxWydrukPDF.Checked)
									objDokumentSpFA.WydrukujDokument(!CLOgolne.DrukarkaIglowa, false, "Y");
								else
									objDokumentSpFA.WydrukujDokument(!CLOgolne.DrukarkaIglowa, false);
							}
							readyToPayFiskal = true;
						}

						//jezeli zaznaczona jest fikslaizacja to robimy paragon z jednej faktury
						if (fmdfa.fiskalizuj == true)
						{
							// An invoice already issued above is only printed with the fiscal
							// flag. Otherwise it is issued in "F" mode using the currently
							// selected branch, not _filiaId.
							if (readyToPayFiskal == true)
							{
								if (CheckboxWydrukPDF.Checked)
									objDokumentSpFA.WydrukujDokument(false, true, "Y");
								else
								objDokumentSpFA.WydrukujDokument(false, true);
							}
							else
								objDokumentSpFA.WystawDokumentSp(true, "F", true, DateTime.MinValue, CLOgolne.AktualnieWybranaFilia, false);

							// The notice differs for payment methods 3 and 2; other methods show
							// nothing.
							if (CLOgolne.PowiadomienieOPobraniuPlatnosci)
							{
								if (objDokumentSpFA.NrSposobuPlatnosci == 3) // 3 = karta
								{
									Teksty.Info(Teksty.ZwrocTekst(2262));
								}
								else if (objDokumentSpFA.NrSposobuPlatnosci == 2) // 2 = pobranie
								{
									Teksty.Info(Teksty.ZwrocTekst(2263));
								}
							}
						}
					}
					if (objDokumentSpPG != null)
					{
						if (fmdpg.fiskalizuj == true)
						{
							// A receipt is issued only in fiscal mode; without fiskalizuj it stays
							// prepared but not issued here.
							dokId = objDokumentSpPG.WystawDokumentSp(true, "F", true, DateTime.MinValue, _filiaId, false);

							if (CLOgolne.PowiadomienieOPobraniuPlatnosci)
							{
								if (objDokumentSpPG.NrSposobuPlatnosci == 3) // 3 = karta
								{
									Teksty.Info(Teksty.ZwrocTekst(2262));
								}
								else if (objDokumentSpPG.NrSposobuPlatnosci == 2) // 2 = pobranie
								{
									Teksty.Info(Teksty.ZwrocTekst(2263));
								}
							}
						}
					}
					
					//Jezeli dodano wartosci sprzedazy i wlaczono kalkulator reszty to wyswietla kalkulator
					if (wartoscDoZaplaty != 0 && CLOgolne.KalkulatorReszty)
					{
						// The calculator gets the advance payments, the amount left after them,
						// the remainder after extra payments, and the extra payment total.
						FmKalkulatorReszty fmkal = new FmKalkulatorReszty(sumaZaliczek, wartoscDoZaplaty - sumaZaliczek, roznica, sumaDodatkowychPlatnosci);
						fmkal.ShowDialog(this);
						fmkal.Dispose();
					}

					// For orders with an external id, the issued document is passed to the order
					// service, even when dokId is still 0.
					if (!string.IsNullOrEmpty(orderProcessingNumbers.ExternalId))
					{
						var os = new OrdersService();
						os.GetDocumentSpAndUpdateBLInfoIfRequired(dokId, orderProcessingNumbers);
					}
				}
			}
			catch (Exception ex)
			{
				// The error message is shown and the method returns, so the reservation is not
				// saved again.
				Teksty.Blad(ex.Message);
				return;
			}
			finally
			{
				// Runs on every exit from the try, including the early returns.
				_sprawdzajSchowek = true; //ustawiamy z powrotem na true, w przypadku, gdy tworzenie dokumentu zostalo przerwanie (np. blad)
			}

			// Reached only when the try block finishes without returning.
			OnButtonZapiszRezerwacjeClick(null, null);
		}

		/// <summary>
		/// Returns true at once for personal pickup, for no contractor, or when the check is
		/// switched off. On failure, users with the "SPM" right may choose to continue, and
		/// everyone else is stopped.
		/// </summary>
		private bool CheckMinLogistic()
        {
			var result = true;
			if (CheckboxOdbiorOsobisty.Checked || _kontrahentCL == null || !CLOgolne.IsActiveMinLogic)
				return true;

			var delivery = new ZWDostawa();
			// The checked value is the cart's net sum without pending orders.
			var input = new MinLogicInput()
			{
				ContractorId = _kontrahentCL.Kontr_id,
				CurrentDate = DateTime.Now,
				CurrentDocumentValueForCheck = _sumaNettoBezOczekujacych
			};

			// When an existing document is being edited, its number is sent along with the check.
			if (_objdok != null)
				input.DocumentNumber = _objdok.Numer;

			// Only a Failure response affects the result; any other response lets creation
			// continue.
			var response = delivery.CheckLogisticsMinimum(input);
			if (response == MinLogicResponse.Failure)
			{
				if (CLAkcja.SprawdzPrawo("SPM"))
				{ 	
					if (MessageBox.Show("Minimum logistyczne niespełnione, czy chcesz kontynuować ?", "Informacja", MessageBoxButtons.YesNo) == DialogResult.No)
						result =  false;
				}
				else
                {
					MessageBox.Show("Minimum logistyczne niespełnione.", "Informacja", MessageBoxButtons.OK);
					result = false;
				}
			}
			return result;
		}

		/// <summary>
		/// Edits either the one selected position in its own dialog or all selected positions at
		/// once. The clipboard check is turned off for the duration and turned back on in finally.
		/// </summary>
		private void OnButtonWlasciwosciClick(object sender, EventArgs e)
		{
            //sprawdzajSchowek na false aby nie wlaczala sie kontrola o zawartosc schowka po wcisnieciu ctrl + v
            //na zakladce koszyk. podczas zmiany w handlerze Move
            _sprawdzajSchowek = false;
			try
			{
				// Zero selected items also enters this branch and returns at the null check below.
				if (ContainerListViewKoszyk.SelectedItems.Count <= 1)
				{
					Komponenty.TreeList.ContainerListViewItem konSelItem = null;
					if (ContainerListViewKoszyk.SelectedItems.Count == 1)
					{
						konSelItem = ContainerListViewKoszyk.SelectedItems[0];
					}
					if (konSelItem == null) return;

					CLArtykulWKoszyku aw = (CLArtykulWKoszyku)konSelItem.Tag;

					// Pending orders that are regenerations cannot be edited here.
					if (aw.ZamowienieOczekujace && aw.Regeneracja)
						return;

					//w przypadku artykulu z dostawy pobieramy aktualna cene zakupu z dostawy
					if (aw.PozIdPz > 0)
					{
						// Items linked to a goods receipt entry get that entry's current purchase
						// price before the dialog opens.
						decimal cenaPozycjiWDostawie = _zwPozycje.QueryGoodsReceiptEntryPurchasePrice(aw.PozIdPz);//cena_zakupu_dostawa
						aw.CenaZakupuDostawa = cenaPozycjiWDostawie;
					}

					if (aw.ZamowienieOczekujace == true)
					{
						// A pending position that can no longer be loaded is removed from the cart
						// after a warning.
						CLPozycja poz = CLPozycja.ZaladujPozycje(aw.PozId);
						if (poz == null)
						{
							Teksty.Uwaga(1201);
							ContainerListViewKoszyk.Items.Remove(konSelItem);
							return;
						}
						FmEdycjaPozycji fm = new FmEdycjaPozycji(poz, _kontrahentCL, true, false, aw, 0, false, "O",0);
						fm.ShowDialog();
						// Abort from the edit dialog means the position is dropped from the cart.
						if (fm.DialogResult == DialogResult.Abort)
						{
							ContainerListViewKoszyk.Items.Remove(konSelItem);
							return;
						}
						if (fm.DialogResult != DialogResult.OK)
						{
							return;
						}

						aw.Ilosc = fm.ZwrocIlosc();
						aw.Uwagi = fm.ZwrocUwagi();
						aw.ZmienionaNazwa = fm.ZwrocNazwe();
						aw.Cena = fm.ZwrocCeneNetto();
						aw.MarzaWz = fm.MarzaWz;

						// The row is removed and re-added with its Lp minus one as the index, so
						// it returns close to where it was.
						int indeks = konSelItem.Lp;

						ContainerListViewKoszyk.Items.Remove(konSelItem);

						DodajArtykulDoListy(aw, true, indeks - 1, null);
					}
					else
					{
						// The article data is refreshed for the current contractor before the
						// properties dialog opens.
						aw.OdswiezDaneArtykulu(_kontrahentCL, false);

						FmWlasciwosciPozycji fm1 = new FmWlasciwosciPozycji(aw, _kontrahentCL, true, false, "", TextboxUwagi.Text,RezerwacjaId, _reklamowy, _filiaId, true);

						DialogResult result = fm1.ShowDialog();
						// Only Cancel aborts; Retry also adds the pending order returned in
						// Artk_ocz.
						if (result == DialogResult.Cancel)
						{
							return;
						}

						int indeks = konSelItem.Lp;
						int indeksNowegoReg = 0;

						aw.MarzaWz = fm1.MarzaWz;

						// The remove and re-add run inside BeginUpdate/EndUpdate to avoid
						// redrawing in between.
						ContainerListViewKoszyk.BeginUpdate();
						ContainerListViewKoszyk.Items.Remove(konSelItem); //usuwamy artykul z okienka, bedzie wstawiony ponownie po zmianach dotyczacych okienka listview, sortowania artykulow regeneracji
						ContainerListViewKoszyk.CheckedItems.Clear();
						if (result == DialogResult.Retry)
						{
							DodajArtykulDoListy(fm1.Artk_ocz, true, -1, null);
						}
						ContainerListViewKoszyk.SelectedItems.Clear();
						DodajArtykulDoListy(aw, true, indeks - 1, null);

						// Dodawanie artykułu regenerowanego z danej pozycji
						if (aw.ArtkReg != null)
						{
							// The regenerated article's row is found by object reference. If its
							// quantity dropped to 0, the link is cleared, the row is removed, and
							// the row is not re-added.
							Komponenty.TreeList.ContainerListViewItem wierszArtykuluReg = null;
							foreach (Komponenty.TreeList.ContainerListViewItem wiersz in ContainerListViewKoszyk.Items)
							{
								if ((CLArtykulWKoszyku) wiersz.Tag == aw.ArtkReg)
								{
									wierszArtykuluReg = wiersz;
									indeksNowegoReg = wierszArtykuluReg.Lp;

									if (aw.ArtkReg.Ilosc == 0)
									{
										aw.PozIdReg = 0;
										aw.ArtkReg = null;
									}
									break;
								}
							}
							if (wierszArtykuluReg != null) ContainerListViewKoszyk.Items.Remove(wierszArtykuluReg);
							if (aw.ArtkReg != null)
							{
								// The goods receipt link of the regenerated item is read again
								// only when the delivery control is enabled.
								if (anWybranaDostawa.Enabled) // patrzymy czy magazyn obsluguje dostawy
								{
									ZWPozycje zw = new ZWPozycje();
									aw.ArtkReg.PozIdPz = zw.OdczytajPowiazanieZDostawa(aw.ArtkReg.PozId); //pozycja_id_pz
								}

								DodajArtykulDoListy(aw.ArtkReg, false, indeksNowegoReg - 1, null);
							}
						}
						ContainerListViewKoszyk.EndUpdate();
					}
					// Totals, sort order and buttons are refreshed after any single-item edit.
					PrzeliczKoszyk();
					ContainerListViewKoszyk.Sort(false);
					UstawPrzyciski();
					ContainerListViewKoszyk.Focus();
				} //========= koniec sekcja dla jednej zaznaczonej pozycji

				if (ContainerListViewKoszyk.SelectedItems.Count > 1)
				{
                    // A null article opens the dialog in multi-edit mode; only OK applies the
                    // changes.
                    FmWlasciwosciPozycji fm1 = new FmWlasciwosciPozycji((CLArtykulWKoszyku)null, _kontrahentCL, true, true, _waluta, "", RezerwacjaId, _reklamowy, _filiaId, true);
					if (fm1.ShowDialog() != DialogResult.OK)
					{
						return;
					}

					// Each entry has the form "PozId|price|discount|regen" and is sent in one call
					// below.
					List<string> listaDane = new List<string>();
					// 'B' leaves the setting unchanged; it becomes the value applied to the last
					// item that qualified.
					char mdocelowo = 'B';
					char msztywnacena = 'B'; //decyduje o zmianie sztywnej ceny

					for (int i = 0; i < ContainerListViewKoszyk.SelectedItems.Count; i++)
					{
						Komponenty.TreeList.ContainerListViewItem it = ContainerListViewKoszyk.SelectedItems[i];
						CLArtykulWKoszyku aw = (CLArtykulWKoszyku)it.Tag;

						// Pending orders are neither changed nor sent to the server.
						if (aw.ZamowienieOczekujace) continue;
						//pozycje spelniajace warunki
						if (fm1.MultiDocelowo != 'B' && aw.Artykul.TylkoFaktura == false)
						{
							// Positions limited to invoices keep their target document.
							aw.Docelowo = fm1.MultiDocelowo;
							mdocelowo = aw.Docelowo;
						}

						string regenOrg = "N";

						if (!aw.Regeneracja)
						{
							// The margin is applied only when the dialog returns a value other
							// than 100000000.
							if (fm1.MultiMarza != 100000000)
							{
								aw.WyliczCeneMarza(fm1.MultiMarza);
								aw.MarzaWz = fm1.MultiMarza;
							}

							if (fm1.MultiSztywnaCena != 'B')
							{
								if (fm1.MultiSztywnaCena == 'C')
								{
									aw.SztywnaCena = true;
									msztywnacena = 'T';
								}
								else
								{
									aw.SztywnaCena = false;
									msztywnacena = 'N';
								}
							}
						}
						else
						{
							// Regenerations keep their price, margin and fixed-price flag and are
							// only marked with "T".
							regenOrg = "T";
						}

						// Passing the existing row redraws it instead of adding a new one.
						DodajArtykulDoListy(aw, false, -1, it);
						listaDane.Add(aw.PozId + "|" + aw.CenaTekst() + "|" + aw.RabatTekst() + "|" + regenOrg);
					}

					ZWPozycje zw = new ZWPozycje();
					// On failure only an error is shown; the changes already made in the list stay
					// and are recalculated.
					if (!zw.EdytujPozycjeRezerwacjiMulti(listaDane.ToArray(), mdocelowo, msztywnacena, CLUzytkownik.Uzytkownik.Uzyt_id))
					{
						Teksty.Blad(700);
					}
					PrzeliczKoszyk();
				}
				UstawPrzyciski();
			}
			finally
			{
				// Always restored, including after the early returns above.
				_sprawdzajSchowek = true;
			}
		} //koniec metody

		private void OnButtonZaznaczWidoczneClick(object sender, EventArgs e)
		{
			// Walks only the rows currently visible, following NextVisibleItem, then refreshes the
			// checked summary.
			for (var it = ContainerListViewKoszyk.FirstVisibleItem; it != null; it = it.NextVisibleItem)
			{
				it.CheckBoxState = CheckState.Checked;
			}
			WypelnijPodsumowanieZaznaczone();
		}

		private void OnButtonOdznaczWidoczneClick(object sender, EventArgs e)
		{
			// Same walk as the check button, clearing each visible checkbox before the summary is
			// rebuilt.
			for (var it = ContainerListViewKoszyk.FirstVisibleItem; it != null; it = it.NextVisibleItem)
			{
				it.CheckBoxState = CheckState.Unchecked;
			}
			WypelnijPodsumowanieZaznaczone();
		}
	}
}
