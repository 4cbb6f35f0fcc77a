/*
 * Sales basket window: it keeps a list of articles bound for sales documents for one customer,
 * branch and warehouse, and can reopen a saved reservation for editing. The parameterised
 * constructor builds the controls, presenter and toolbar actions, then runs a fixed setup sequence
 * and restores the last chosen warehouse from config. UstawParametrModulu reads the module
 * parameter and chooses one of four paths. Depending on that parameter it sets the reservation
 * branch, reloads the warehouse list, presets print options, or rebuilds the basket from a stored
 * document. WypelnijListe reacts to a customer change by retargeting every line's document type.
 * On close, the reservation is deleted or only released, depending on the per-document-type
 * counters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelroTro.ObiektyDanych;
using SelroTro.Komponenty;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;
using SelroTro.ModulBazowy;
using SelroTro.Dokumenty;
using SelroTro.Artykuly;
using SelroTro.Komponenty.KoszykHelper;
using SelroTro.Komponenty.TreeList;
using SelroTro.FormatkiOgolne;
using PBR.Integrations.BaseLinker.Services.DocumentGenerator.Model;

namespace SelroTro.Sprzedaz
{
    public partial class FmKoszyk : FmModulBazowy, IKoszykView
    {
        #region Pola
        private bool _panSkanWidoczny = true;
        /// <summary>
        /// Toolbar and menu actions registered in the parameterised constructor; each binds a
        /// button and optionally a menu item to one ActionList entry, with the last string argument
        /// passed through as given.
        /// </summary>
        private CLAkcja _anWyczysc;
        private CLAkcja _anUsun;
        private CLAkcja _anDoPliku;
        private CLAkcja _anWlascPozycji;
        private CLAkcja _anImportKoszyka;
        private CLAkcja _anNowaPozycja;
        private CLAkcja _anKontrahent;
        private CLAkcja _anZaznacz;
        private CLAkcja _anOdznacz;
        /// <summary>
        /// Not registered in ActionList; its Enabled state is what lets a blocked customer past the
        /// check in OnFormKoszykShown.
        /// </summary>
        private CLAkcja _anSprzedazBlokada;
        private CLAkcja anWybranaDostawa;
        /// <summary>
        /// Set in the constructor as the currency name at index _nrWaluty, so both must change
        /// together.
        /// </summary>
        private string _waluta = String.Empty;
        /// <summary>
        /// Passed to every CLArtykul lookup and CLArtykulWKoszyku built while loading an edited
        /// document.
        /// </summary>
        private int _nrWaluty = CLOgolne.WalutaDomyslna;
        /// <summary>
        /// Current branch, taken from CLOgolne.AktualnieWybranaFilia in the constructor and again
        /// in OdswiezKontekstFilii; used for the warehouse-handling check and when deleting the
        /// reservation.
        /// </summary>
        private int _filiaId;
        /// <summary>
        /// Filled only when the module parameter is a CLFilia.
        /// </summary>
        private int _filiaIdRezerwacji;
        private CLKontrahent _kontrahentCL;
        private FmArtykuly _fmArtykuly;
        private FmProgressMaly _fmProgressMaly;
        private decimal _kurs;
        private decimal _skonto;
        private bool _czyKoszykJestWTrybieEdycji;
        private bool _reklamowy;
        /// <summary>
        /// Static, so its value is shared by every open basket; the constructor resets it to false.
        /// While false, WypelnijListe shows the customer's remarks and can abort the dialog.
        /// </summary>
        private static bool _zmianaKontrahenta = false;
        /// <summary>
        /// Per-document-type line counters; OnFormKoszykFormClosing deletes the whole reservation
        /// when all five are zero.
        /// </summary>
        private int _ileParagon;
        private int _ileFaktura;
        private int _ileNieokreslone;
        private int _ileOczekujace;
        private int _ileReklama;
        /// <summary>
        /// In edit mode this holds dokmag_id of the loaded document and is used to look up its
        /// route.
        /// </summary>
        private int _rezerwacjaId;
        private int _nrMagazynu;
        private OrderProcessingDocumentNumbers orderProcessingNumbers = new OrderProcessingDocumentNumbers();
        private string _cbDokumentSpTemp = "0";
        private string _cbDrukujLZ = "0";
        private decimal sumaZaliczek;
        /// <summary>
        /// Header row and document object of the reservation being edited; both stay null unless a
        /// document id came in as the parameter.
        /// </summary>
        private DataRow _drDokEdytowany;
        private CLDokumentMag _objdok;
        private List<CLZamowienie> _listaZamowien = new List<CLZamowienie>();
        private string _kodKreskowy;
        private bool _sprawdzajSchowek = true;
        private decimal _bruttoSumaFa;
        private decimal _bruttoSumaPg;
        private decimal _sumaNettoBezOczekujacych;
        private const string Basket_Prop_File = "KoszykProp.dat";
        #endregion

        #region Konstruktor
        /// <summary>
        /// Calls only KonstruktorModulu: no controls, presenter, actions or shipmentUpdate are
        /// created by this constructor.
        /// </summary>
        public FmKoszyk()
        {
            KonstruktorModulu();
        }

        /// <summary>
        /// True only while the parameterised constructor is running.
        /// </summary>
        private bool _konstruktor;
        private KoszykPresenter _koszykViewPresenter;
        private ZWPozycje _zwPozycje;
        private bool _czySprawdzamyPoleUwagi;
        private int? NrProfiluRabatowego;
        /// <summary>
        /// Readonly and assigned only in the parameterised constructor, so the parameterless one
        /// leaves it null.
        /// </summary>
        private readonly ZWDostawa shipmentUpdate;
        private bool _addEE;
        private List<ContainerListViewItem> _selectedItems;

        public FmKoszyk(object o)
        {
            // Must come first: ActionList.Dodaj and the setup calls below use toolbar items and
            // controls created here.
            InitializeComponent();
            _konstruktor = true;
            _koszykViewPresenter = new KoszykPresenter(this, new DostawyKontrahentaService(new ZWTrasyDostawy()));
            _zwPozycje = new ZWPozycje();
            shipmentUpdate = new ZWDostawa();
            KonstruktorModulu();
            _filiaId = CLOgolne.AktualnieWybranaFilia;

            // Each label text is used both as caption and tooltip; F2 and F3 are appended to the
            // text only.
            _anWyczysc = ActionList.Dodaj("anWyczysc", null, null, ToolstripButtonWyczysc, Teksty.ZwrocTekst(534), Teksty.ZwrocTekst(534), "RZE");
            _anUsun = ActionList.Dodaj("anUsun", null, ToolstripMenuItemUsun, ToolstripButtonUsun, Teksty.ZwrocTekst(535), Teksty.ZwrocTekst(535), "RZE");
            _anDoPliku = ActionList.Dodaj("anDoPliku", null, null, ToolstripButtonDoPliku, Teksty.ZwrocTekst(538), Teksty.ZwrocTekst(538), "ALL");
            _anWlascPozycji = ActionList.Dodaj("anWlascPozycji", null, ToolstripMenuItemWlasciwosci, ToolstripButtonWlasciwosci, Teksty.ZwrocTekst(539), Teksty.ZwrocTekst(539), "RZE");
            _anImportKoszyka = ActionList.Dodaj("anImportKoszyka", null, null, ToolstripButtonImportKoszyka, Teksty.ZwrocTekst(540), Teksty.ZwrocTekst(540), "RZE");
            _anNowaPozycja = ActionList.Dodaj("anNowaPozycja", null, null, ToolstripButtonNowaPozycja, Teksty.ZwrocTekst(537) + " (F2)", Teksty.ZwrocTekst(537) + " (F2)", "RZE");
            _anKontrahent = ActionList.Dodaj("anKontrahent", null, null, ToolstripButtonKontrahent, Teksty.ZwrocTekst(536) + " (F3)", Teksty.ZwrocTekst(536) + " (F3)", "RZE");
            _anZaznacz = ActionList.Dodaj("anZaznacz", null, null, ToolstripButtonZaznaczWidoczne, Teksty.ZwrocTekst(645), Teksty.ZwrocTekst(645), "RZE");
            _anOdznacz = ActionList.Dodaj("anOdznacz", null, null, ToolstripButtonOdznaczWidoczne, Teksty.ZwrocTekst(646), Teksty.ZwrocTekst(646), "RZE");
            // The currency name comes from the same index as _nrWaluty.
            _waluta = Waluty.ZwrocNazwyWalut()[_nrWaluty];

            _fmProgressMaly = new FmProgressMaly();

            _anSprzedazBlokada = new CLAkcja("SZK");
            this.anWybranaDostawa = new CLAkcja("SWD");

            // Clears the shared static flag so a new window starts with the customer-checking
            // behaviour of WypelnijListe.
            _zmianaKontrahenta = false;

            // Customer is set before the list is built, and the totals are recalculated only after
            // the list exists; buttons and captions follow.
            UstawKontrahenta();
            PrzypiszTekstyDoKontrolek();
            ZbudujListeKoszyk();
            PrzeliczKoszyk();
            UstawCaption();
            UstawPrzyciski();
            OdswiezMagazyny();
            OdswiezProfileRabatowe();
            InicjalizujSlowniki();
            UstawDostepnoscKlawiszyZapiszUtworzDok();

            // Stored basket settings are loaded only when the global option to remember document
            // issuing is on.
            if (CLOgolne.ZapamietajWystawianieDokumentowZKoszyka)
            {
                LoadBasketProp();
            }

            ucPrintLZ.SetControl();

            //magazyn
            string nrWybTekst = CLConfig.OdczytajWartosc("WybMagKoszyk");
            // The saved value is a list index, not a warehouse number; for example "2" selects the
            // third entry when there are at least three, and is ignored when there are two or
            // fewer.
            if (nrWybTekst.IsNotEmpty())
            {
                int nrWyb = nrWybTekst.ToInt();
                if (ComboboxMagazyn.Items.Count > nrWyb)
                {
                    ComboboxMagazyn.SelectedIndex = nrWyb;
                }
            }

            if (ComboboxMagazyn.SelectedValue != null)
            {
                // The cast assumes the combo's ValueMember yields an int, as the dictionary
                // binding in WypelnijListeMagazynow does with its Key.
                _nrMagazynu = (int)ComboboxMagazyn.SelectedValue;
            }

            if (_kontrahentCL != null)
            {
                // LZ printing defaults to on unless the customer has WZ printing blocked.
                ucPrintLZ.Checked = !_kontrahentCL.DrukowanieWZZablokowane;
            }
            
            _konstruktor = false;
        }
        #endregion

        /// <summary>
        /// After the base load, a customer flagged as not existing triggers BlokadaSprzedazy; with
        /// no customer nothing happens.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (_kontrahentCL == null)
                return;
            if (_kontrahentCL.NieIstnieje)
                BlokadaSprzedazy();
        }

        #region overrides
        /// <summary>
        /// Non-zero KontrId loads that customer and retargets lines to its document type; zero
        /// clears the customer and the cached article list. Buttons are refreshed in both cases.
        /// </summary>
        protected override void WypelnijListe()
        {
            base.WypelnijListe();

            if (KontrId != 0)
            {
                _fmProgressMaly.Pokaz();
                _kontrahentCL = CLKontrahent.ZaladujKontrahenta(KontrId, 0, true);

                _fmProgressMaly.Zamknij();

                // Only when this is not a customer change are the remarks shown; the dialog is set
                // to Abort unless one of the three unlock flags is set.
                if (!_zmianaKontrahenta)
                {
                    PokazUwagiBlokade(_kontrahentCL);

                    if (!_kontrahentCL.Odblokowany && !_kontrahentCL.OdblokowanyCzasowo && !_kontrahentCL.OdblokowanyGotowka)
                    {
                        DialogResult = DialogResult.Abort;
                    }
                }

                // A line takes the first letter of the customer's Dokument_sprzedazy unless the
                // line is 'N' or that letter is 'A'; e.g. customer 'F' turns a 'G' line into 'F'.
                // The column text is refreshed for every line either way.
                foreach (ContainerListViewItem item in ContainerListViewKoszyk.Items)
                {
                    CLArtykulWKoszyku artWKoszyku = item.Tag as CLArtykulWKoszyku;
                    if (artWKoszyku.Docelowo != _kontrahentCL.Dokument_sprzedazy[0] && artWKoszyku.Docelowo != 'N' && _kontrahentCL.Dokument_sprzedazy[0] != 'A')
                        artWKoszyku.Docelowo = _kontrahentCL.Dokument_sprzedazy[0];
                    item.SubItems[(int)KoszykColumnOrder.DOCELOWO].Text = artWKoszyku.DocelowoTekst();
                }
                PoWyborzeKontrahenta();
            }
            else
            {
                // Without a customer, lines targeted 'F' fall back to 'G', and totals are
                // recalculated since no customer is set.
                _anKontrahent.Checked = false;
                _kontrahentCL = null;
                _fmArtykuly = null; // lista artykulow bez kontekstu poprzedniego kontrahenta
                foreach (ContainerListViewItem item in ContainerListViewKoszyk.Items)
                {
                    CLArtykulWKoszyku artWKoszyku = item.Tag as CLArtykulWKoszyku;
                    if (artWKoszyku.Docelowo == 'F')
                        artWKoszyku.Docelowo = 'G';
                    item.SubItems[(int)KoszykColumnOrder.DOCELOWO].Text = artWKoszyku.DocelowoTekst();
                }
                UstawKontrahenta();
                PrzeliczKoszyk();
            }

            UstawPrzyciski();
        }

        /// <summary>
        /// Parameter cases in order: CLFilia, the single char 'f', a string containing a quote, and
        /// otherwise an int document id to edit.
        /// </summary>
        protected override void UstawParametrModulu()
        {
            base.UstawParametrModulu();

            CLFilia fl = ParametrModulu as CLFilia;
            if (fl != null)
            {
                _filiaIdRezerwacji = fl.FiliaId;
            }
            else
            {
                char zKtorejBazy;
                // TryParse succeeds only for a one-character string, and the match is case
                // sensitive.
                if (Char.TryParse(ParametrModulu.ToString(), out zKtorejBazy) && zKtorejBazy == 'f')
                {
                    OdswiezKontekstFilii();
                    return;
                }
                if (ParametrModulu.ToString().IndexOf("'") != -1)
                {
                    // Quotes are stripped and the rest compared: "W" turns on LZ only, "X" turns
                    // all three prints off, and any value containing F or G turns on LZ and sales
                    // printing while leaving PDF as it is.
                    String param = ParametrModulu.ToString().Replace("'", "");
                    if (param == "W")
                    {
                        ucPrintLZ.Checked = true;
                        CheckboxDrukujSp.Checked = false;
                        CheckboxWydrukPDF.Checked = false;
                    }
                    if (param == "X")
                    {
                        ucPrintLZ.Checked = false;
                        CheckboxDrukujSp.Checked = false;
                        CheckboxWydrukPDF.Checked = false;
                    }
                    if (param.IndexOfAny(new char[] { 'F', 'G' }) != -1)
                    {
                        ucPrintLZ.Checked = true;
                        CheckboxDrukujSp.Checked = true;
                    }
                    return;
                }

                _czyKoszykJestWTrybieEdycji = true;  //jeżeli przyszedł parametr to znaczy że koszyk jest w trybie edycji

                // The (int) casts unbox ParametrModulu, so on this path it must be a boxed int.
                ZWDokument zw = new ZWDokument();
                string userName;
                DataSet ds = zw.ZaladujNaglowekDokumentuSpMag_Id((int)ParametrModulu, "X", out userName);
                // Only the first header row is used.
                _drDokEdytowany = ds.Tables["tabDokMag"].Rows[0];
                _objdok = new CLDokumentMag(_drDokEdytowany);
                // Document discount is read once here and copied onto every loaded line.
                _skonto = decimal.Parse(_drDokEdytowany["skonto"].ToString());
                int nrMagKoszyka = int.Parse(_drDokEdytowany["nr_magazynu"].ToString());

                #region Przypisanie zapisanych dla Koszyka wartości warstwie sprzezdarzy
                _rezerwacjaId = int.Parse(_drDokEdytowany["dokmag_id"].ToString());
                var nazwaTrasyRezerwacji = new ZWSprzedaz().ZwrocTraseRezerwacji(_rezerwacjaId);
                // A route is selected only for a non-empty name; with no matching name
                // FirstOrDefault yields null.
                if (nazwaTrasyRezerwacji != null && nazwaTrasyRezerwacji != "") ZaznaczonaTrasaKontrahenta = TrasyKontrahenta.Where(x => x.Trasa == nazwaTrasyRezerwacji).FirstOrDefault();           
                #endregion

                _nrMagazynu = nrMagKoszyka;
                ComboboxMagazyn.SelectedValue = _nrMagazynu;
                // Priority falls back to 0 when the document has none.
                ComboboxPriorytetWz.SelectedValue = _objdok.PriorytetId > 0 ? _objdok.PriorytetId : 0;
                DataTable dt = zw.ZaladujPozycjeDokumentu((int)ParametrModulu, "X", "");
                TextboxUwagi.Text = _drDokEdytowany["uwagi"].ToString();
                CheckboxDrukowanieUwag.Checked = _drDokEdytowany["drukowanie_uwag"].ToString() == "T" ? true : false;
                if (_drDokEdytowany["zbiorcze_wydanie"].ToString() == "T")
                    CheckboxWydanieMagazynowe.Checked = true;
                else
                    CheckboxWydanieMagazynowe.Checked = false;
                // znacznik_mag is a bit mask, tested with AND for each flag; the special checkbox
                // is only set here, never cleared, while the pickup checkbox is always set to the
                // bit's value.
                if ((int.Parse(_drDokEdytowany["znacznik_mag"].ToString()) & (int)MagKoszykZnacznik.wSpecjalna) == (int)MagKoszykZnacznik.wSpecjalna)
                    CheckboxSpecjalna.Checked = true;
                //KIty27 odbiór osobisty
                CheckboxOdbiorOsobisty.Checked = (int.Parse(_drDokEdytowany["znacznik_mag"].ToString()) & (int)MagKoszykZnacznik.odbiorOsobisty) == (int)MagKoszykZnacznik.odbiorOsobisty;
                // Updates are batched and the list cleared so the document's lines replace
                // whatever was already shown.
                ContainerListViewKoszyk.BeginUpdate();
                ContainerListViewKoszyk.Items.Clear();
                // Sets are collected and linked after all rows are added, because a component line
                // can come before its set.
                List<CLArtykulWKoszyku> lstkomplety = new List<CLArtykulWKoszyku>();
                foreach (DataRow dr in dt.Rows)
                {
                    // With no customer, 0 is passed as the customer id.
                    int kontrId = 0;
                    if (_kontrahentCL != null)
                        kontrId = _kontrahentCL.Kontr_id;
                    CLArtykul ar = CLArtykul.ZwrocArtykul(int.Parse(dr["art_id"].ToString()), kontrId, _nrWaluty, true, nrMagKoszyka);
                    if (ar.Rodzaj == 'R') //pobranie informacji czy dokument zawiera towary reklamowe 
                    {
                        // Only ever set to true here, so one such article marks the whole
                        // document.
                        _reklamowy = true;
                    }
                    int pozId = int.Parse(dr["poz_id"].ToString());
                    // The quantity passed here, the sale quantity or 1, is a temporary value
                    // replaced by the document quantity below.
                    CLArtykulWKoszyku artWKoszyku = new CLArtykulWKoszyku(
                       ar,
                       ar.IlSprzedazna > 0 ? ar.IlSprzedazna : 1,
                       dr["docelowo"].ToString()[0],
                       dr["zmieniona_nazwa"].ToString(),
                       _nrWaluty,
                       _kontrahentCL == null ? "" : _kontrahentCL.Wyliczanie_ujemnego_rabatu,
                       pozId,
                       int.Parse(dr["nr_stawki_vat"].ToString()),
                       _kontrahentCL == null ? "K" : _kontrahentCL.Rodzaj_kraj,
                       DateTime.Parse(dr["data_modyfikacji"].ToString()),
                       dr["nazwisko_imie"].ToString(),
                       dr["uzyt_id"].ToInt(),
                       dr["poz_id_pz"].ToInt(),
                       kontrId,
                       dr["stan_calkowity"].ToDecimal(),
                       dr["stan_rezerwacji"].ToDecimal(),
                       dr["stan_wz"].ToDecimal(), null); 



                    // A line is pending whenever id_powiazanej is not null.
                    artWKoszyku.ZamowienieOczekujace = !dr.IsNull("id_powiazanej"); //KIT39
                    artWKoszyku.Cena = decimal.Parse(dr["cena"].ToString()); ////NIE wczytuje ceny domyślenj (tej co jest przypisana do artykułu tylko cenę która znajduje się w dokumencie) - cena ceną- musi dodać się do karty faktury a w KO widzi się rabat
                    // The stored percentage is applied as its absolute value, so a sign in the
                    // database is dropped.
                    artWKoszyku.UstawRabat(Math.Abs(decimal.Parse(dr["rabat_procentowy"].ToString())), false, false);
                    artWKoszyku.Ilosc = decimal.Parse(dr["ilosc"].ToString());
                    artWKoszyku.SztywnaCena = (dr["sztywna_cena"].ToString() == "T" ? true : false);
                    artWKoszyku.Skonto = _skonto;

                    artWKoszyku.Uwagi = dr["uwagi"].ToString();
                    // Each of the three flags is tested separately in znacznik and only switched
                    // on, so a line can carry several.
                    if ((int.Parse(dr["znacznik"].ToString()) & (int)MagKoszykPozycjaZnacznik.koPozOferta) == (int)MagKoszykPozycjaZnacznik.koPozOferta)
                        artWKoszyku.ZOczekujacej = true;
                    if ((int.Parse(dr["znacznik"].ToString()) & (int)MagKoszykPozycjaZnacznik.koPozPromocja) == (int)MagKoszykPozycjaZnacznik.koPozPromocja)
                        artWKoszyku.Promocja = true;
                    if ((int.Parse(dr["znacznik"].ToString()) & (int)MagKoszykPozycjaZnacznik.koPozLada) == (int)MagKoszykPozycjaZnacznik.koPozLada)
                        artWKoszyku.Lada = true;
                    if (!dr.IsNull("reg_id"))
                        artWKoszyku.PozIdReg = int.Parse(dr["reg_id"].ToString());
                    // nr_przekierowanego is optional in the result set and read only if the column
                    // exists.
                    if (dr.Table.Columns.Contains("nr_przekierowanego"))
                        artWKoszyku.NrPrzekierowanego = dr["nr_przekierowanego"].ToString();
                    if (!dr.IsNull("marza_wz"))
                        artWKoszyku.MarzaWz = decimal.Parse(dr["marza_wz"].ToString());
                    DodajArtykulDoListy(artWKoszyku, false, -1, null);
                    if (ar.Rodzaj == 'K')
                    {
                        lstkomplety.Add(artWKoszyku);
                    }
                }
                ContainerListViewKoszyk.EndUpdate();
                // Each line with PozIdReg > 0 links to the first set whose PozId equals it; with
                // no match ArtkReg is left unchanged.
                if (lstkomplety.Count > 0)
                {
                    foreach (ContainerListViewItem li in ContainerListViewKoszyk.Items)
                    {
                        CLArtykulWKoszyku artWKoszyku = (CLArtykulWKoszyku)li.Tag;
                        if (artWKoszyku.PozIdReg > 0)
                        {
                            foreach (CLArtykulWKoszyku komplet in lstkomplety)
                            {
                                if (komplet.PozId == artWKoszyku.PozIdReg)
                                {
                                    artWKoszyku.ArtkReg = komplet;
                                    break;
                                }
                            }
                        }
                    }
                }
                // Totals are recalculated once after all lines are in, and the first visible line
                // is selected.
                PrzeliczKoszyk();
                ContainerListViewKoszyk.SetItemSelected(ContainerListViewKoszyk.FirstVisibleItem, true, true, true);
            }
            // Reached by the CLFilia and edit paths only; the 'f' and quoted paths return earlier.
            UstawPrzyciski();
            ContainerListViewKoszyk.Focus();
        }

        private void OdswiezKontekstFilii()
        {
            //podgląd koszyka
            WypelnijListeMagazynow();
            // The warehouse list is rebuilt first, then branch and warehouse number are re-read
            // from it.
            _filiaId = CLOgolne.AktualnieWybranaFilia;
            if (ComboboxMagazyn.SelectedValue != null)
            {
                _nrMagazynu = (int)ComboboxMagazyn.SelectedValue;
            }
        }

        private void WypelnijListeMagazynow()
        {
            var dicMag = MagazynyFilii();
            // With no active warehouses the combo keeps its previous binding.
            if (dicMag.Count == 0)
                return;
            // Binding a dictionary through BindingSource exposes KeyValuePair items, so Key is the
            // warehouse number and Value the name shown.
            ComboboxMagazyn.DataSource = new BindingSource(dicMag, null);
            ComboboxMagazyn.DisplayMember = "Value";
            ComboboxMagazyn.ValueMember = "Key";
        }

        private Dictionary<int, string> MagazynyFilii()
        {
            // Only active warehouses of the current branch are used; a duplicate NrMagazynu would
            // make Add throw.
            var listaMagazynow = CLListaFilii.AktualnaFilia.ListaMagazynow.Where(x => x.Aktywny).ToList();
            var slownikMagazynow = new Dictionary<int, string>();
            foreach (var mag in listaMagazynow)
            {
                slownikMagazynow.Add(mag.NrMagazynu, mag.Nazwa);
            }
            return slownikMagazynow;
        }
        #endregion

        #region Obsługa kontrolek
        /// <summary>
        /// Closes at once unless the user has the sales right on this branch and PRS permission; a
        /// blocked customer also closes it unless the blockade action is enabled.
        /// </summary>
        private void OnFormKoszykShown(object sender, EventArgs e)
        {
            //sprawdzenie czy wogóle wyswietla i czy filia jest filią sprzedażną!
            if (CLListaFilii.ZwrocPrawoDoAktualnejFiliiUzytkownika() != "F" || !CLAkcja.SprawdzPrawo("PRS"))
            {
                Teksty.Uwaga(981);
                Close();
                return;
            }
            if (_kontrahentCL != null && !_kontrahentCL.Odblokowany && !_kontrahentCL.OdblokowanyCzasowo && !_kontrahentCL.OdblokowanyGotowka && !_anSprzedazBlokada.Enabled)
            {
                Teksty.Uwaga(998); // Wprowadzanie zleceń zablokowane.
                Close();
                return;
            }
            // The special-issue option is always hidden and unchecked when the window opens.
            CheckboxSpecjalna.Visible = false;
            CheckboxSpecjalna.Checked = false;
            CheckboxWydrukPDF.Visible = true;
            CheckboxOdbiorOsobisty.Visible = CLOgolne.ListyPrzewozowe;
            ZWInne zwi = new ZWInne();
            bool obslugaMag = zwi.CzyObslugaMagazynowa(_filiaId);
            CheckboxWydanieMagazynowe.Visible = obslugaMag;
            // Only when settings are not remembered does the checkbox follow the branch's
            // warehouse handling; the handler is then called directly with nulls to apply the
            // dependent state.
            if (!CLOgolne.ZapamietajWystawianieDokumentowZKoszyka)
                CheckboxWydanieMagazynowe.Checked = obslugaMag;
            OnCheckboxWydanieMagazynoweCheckedChanged(null, null);
            // Any value other than "1" calls the scanning button's handler once with nulls.
            if (CLConfig.OdczytajWartosc("SkanKoszyk") != "1") // domyslnie panel skanowania jest widoczny
                OnButtonSkanowanieClick(null, null);

            if (ContainerListViewKoszyk.SelectedItems.Count == 0)
            {
                UcOpcjePodgladuArtykuluPodglad.UstawArtykulObslugiwany(null, null);
            }
            // The list is sorted by the saved column before the clipboard timer starts.
            ContainerListViewKoszyk.Sort(KolumnaSort, true, true);

            TimerSchowek.Start();

            SetFocusOnTextBoxKod();
        }

        /// <summary>
        /// Closing is cancelled if the remarks check fails; otherwise the timer stops and the
        /// reservation is either deleted or released.
        /// </summary>
        private void OnFormKoszykFormClosing(object sender, FormClosingEventArgs e)
        {
            //KSC2
            if (_czySprawdzamyPoleUwagi && !SprawdzPoleUwagiWRzOczekujacych())
            {
                e.Cancel = true;
                return;
            }
            //KSC2-end
            TimerSchowek.Stop();
            ZWDokument zwd = new ZWDokument();
            ZWSprzedaz zwd2 = new ZWSprzedaz();
            bool czyZwolnil = true;
            // The whole reservation is deleted when the list is empty or all five counters are
            // zero; otherwise only this session's edit lock is released.
            if (ContainerListViewKoszyk.Items.Count == 0 || (_ileFaktura == 0 && _ileNieokreslone == 0 && _ileParagon == 0 && _ileReklama == 0 && _ileOczekujace == 0))
            {
                czyZwolnil = zwd2.SkasujRezerwacje(RezerwacjaId, CLUzytkownik.Uzytkownik.Uzyt_id, _filiaId, false); //skasuj cały dokument zarezerwowany
            }
            else
            {
                zwd.ZwolnijDokumentDoEdycji(RezerwacjaId, "X", false, 0); //zwalnia dokument tylko dla tej sesji
            }
            // Only a failed delete reports error 702; the release call's result is not checked.
            if (!czyZwolnil)
                Teksty.Blad(702);

            // Column layout is saved even when releasing the reservation failed.
            ContainerListViewKoszyk.ZapiszKonfigKolumn();
        }
        #endregion

        #region Kontrolki
        private IContainer components;
        private Panel panel1;
        private Panel panel2;
        private ContainerListView ContainerListViewKoszyk;
        private ToolStrip toolStrip1;
        private ToolStripButton ToolstripButtonWyczysc;
        private ToolStripButton ToolstripButtonUsun;
        private Panel panel3;
        private ToolStripButton ToolstripButtonDoPliku;
        private ToolStripSeparator toolStripSeparator2;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem ToolstripMenuItemUsun;
        private ToolStripButton ToolstripButtonWlasciwosci;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton ToolstripButtonImportKoszyka;
        private TextBox tbBruttoZaznaczone;
        private TextBox tbNettoPLNZaznaczone;
        private TextBox tbNettoWalZaznaczone;
        private TextBox tbIloscZaznaczona;
        private TextBox tbLiczbaPozycjiZaznaczonych;
        private Label lbNettoPLNZaznaczone;
        private Label lbBruttoZaznaczone;
        private Label lbLiczbaPozycjiZaznaczonych;
        private Label lbIloscZaznaczona;
        private Label lbNettoWalZaznaczone;
        private ToolStripButton ToolstripButtonNowaPozycja;
        private FilterTextBox filterTextBox1;
        private ToolStripButton ToolstripButtonKontrahent;
        private ToolStripSeparator toolStripSeparator1;
        private Button ButtonUtworzDokumenty;
        private Label LabelWaluta;
        private Label LabelWalutaOpis;
        private ToolStripMenuItem ToolstripMenuItemWlasciwosci;
        private kLinia kLinia2;
        private GroupBox GroupboxDokument;
        private CheckBox CheckboxDrukowanieUwag;
        private CheckBox CheckboxDrukujSp;
        private CheckBox CheckboxDrukujWydanieZewnetrzne;
        private Label LabelUwagi;
        private TextBox TextboxUwagi;
        private ToolTip toolTip1;
        private CheckBox CheckboxRozdziel;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton ToolstripButtonZaznaczWidoczne;
        private ToolStripButton ToolstripButtonOdznaczWidoczne;
        private Button ButtonZapiszRezerwacje;
        private TextBox tbRabatZaznaczone;
        private Label lbRabatZaznaczone;
        private Button ButtonAnuluj;
        private CheckBox CheckboxWydanieMagazynowe;
        private CheckBox CheckboxSpecjalna;
        private Button ButtonHistoria;
        private ToolStripMenuItem ToolstripMenuItemKopiujIndeks;
        private CheckBox CheckboxWydrukPDF;
        private Panel panLista;
        private ToolStripButton ToolstripButtonSkanowanie;
        private CheckBox CheckboxOdbiorOsobisty;
        private UcOpcjePodgladuArtykulu UcOpcjePodgladuArtykuluPodglad;
        private ToolStripButton ToolStripButtonArtykul;
        private System.Windows.Forms.Timer TimerSchowek;
        private ComboBox ComboboxMagazyn;
        private Label LabelMagazynOpis;
        private Label LabelPriorytetWz;
        private ComboBox ComboboxPriorytetWz;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private Panel PanelSkanowanie;
        private Button ButtonWyczyscSkan;
        private Button ButtonZatwierdzSkan;
        private TextBox TextboxKod;
        private Label label1;
        private NumericUpDown NumericUpDownIloscZeskanowana;
        private ToolStripButton ToolstripButtonUtworzZamowienie;
        private Label LabelTrasaKontrahenta;
        private ComboBox ComboboxTrasaKontrahenta;
        private Label LabelProfilRabatowy;
        private ComboBox ComboBoxProfilRabatowy;
        private Button ButtonZastosujDoWszystkichArtykulow;
        private TextBox tbSumaDetalZaznaczone;
        private Label lbSumaDetalZaznaczone;
        private ToolStripButton tsbKatalog;
        private ucPrintLZ ucPrintLZ;
        private Button ButtonUtworzProforme;
        private TextBox tbDetalDostepne;
        private Label lbDetalDostepne;
        private TextBox tbRabatDostepne;
        private Label lbRabatDostepne;
        private TextBox tbBruttoDostepne;
        private Label lbBruttoDostepne;
        private TextBox tbNettoPLNDostepne;
        private TextBox tbNettoWalDostepne;
        private TextBox tbIloscDostepne;
        private TextBox tbLiczbaPozycjiDostepne;
        private Label lbNettoPLNDostepne;
        private Label lbLiczbaPozycjiDostepne;
        private Label lbIloscDostepne;
        private Label lbNettoWalDostepne;
        private Label lbDostepnePozycje;
        private Label lbZaznaczonePozycje;
        #endregion
    }
}
