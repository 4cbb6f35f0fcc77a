/*
 * Edits one basket line of a reservation, or several lines at once in multiselect mode: name,
 * quantity, net and gross price, percentage and gross discount, margin or markup, destination
 * document, the action taken when stock runs out, counter pickup, promotion flag and deposit. The
 * constructor fills the controls from a CLArtykulWKoszyku. After that, the Leave and KeyDown
 * handlers of the price fields write the new value into that object, run SprawdzCene, refresh the
 * sibling fields and store the accepted values in the *_old fields. btZapisz_Click validates the
 * input and either reserves a new position or updates an existing one through
 * ZWSprzedaz/ZWPozycje. It then parses the pipe-separated reply and sets a DialogResult that
 * callers read together with Artk_ocz and Artk_regeneracja. The static fields docelowo_save,
 * akcja_brak_save and czyWidocznaMarzaNarzut carry choices from one instance to the next, and
 * FormClosed restores the old price unless the result is OK or Retry.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Globalization;
using KsztaltowanieCeny.Repository.Models;
using SelroTro.FormatkiOgolne;
using SelroTro.Ogolne;
using SelroTro.ObiektyDanych;
using SelroTro.ObiektyDanych.Zaliczka;
using SelroTro.Ogolne.Sales;
using SelroTro.Ogolne.Slowniki.Models.DiscoutGroupsUnit;
using SelroTro.Zwrotnica;
using SelroTro.Sprzedaz.Properties;
using SelroTro.Utils;

namespace SelroTro.Sprzedaz
{
    public partial class FmWlasciwosciPozycji : Form
    {
        #region Zmienne prywatne

        /// <summary>
        /// Source of the captions looked up by numeric id and of the Info/Uwaga/Blad/Pytanie
        /// message boxes used throughout the form.
        /// </summary>
        private CLKomunikaty Teksty;
        /// <summary>
        /// Catalog article behind Artk, assigned in WypelnijPola; it stays unassigned in
        /// multiselect mode, so code reached in that mode must not dereference it.
        /// </summary>
        private CLArtykul Artykul;
        /// <summary>
        /// The single basket line being edited. Every price handler writes into it first and then
        /// reads the recomputed net, gross and discount values back from it.
        /// </summary>
        private CLArtykulWKoszyku Artk;
        private CLKontrahent kontrahent;
        /// <summary>
        /// Output for the caller: the pending-order line built from the third reply entry after a
        /// save. It is cleared on Shown and again before the reply is parsed.
        /// </summary>
        public CLArtykulWKoszyku Artk_ocz;
        /// <summary>
        /// Output for the caller: the regeneration line created or returned during a save. It is
        /// cleared before the reply is parsed and can be rebuilt from the second reply entry.
        /// </summary>
        public CLArtykulWKoszyku Artk_regeneracja;
        /// <summary>
        /// Export rate for Artk.NrWaluty, set in WypelnijPola. GetPurchasePrice divides the PLN
        /// purchase price by it. It stays 1 in multiselect mode.
        /// </summary>
        private decimal Kurs = 1;

        //zmienne informacyjne
        private bool init;
        public decimal reszta;
        private ZWInne zwi;
        public int rez_id_dep_ocz;
        private ZWArtykul zwa;
        /// <summary>
        /// Set by WypelnijPola (false) or WypelnijPolaMultiSelect (true). Most handlers test this
        /// field, while UstawWybranaDostawa tests the constructor's multi flag.
        /// </summary>
        private bool multiselect;
        /// <summary>
        /// True when an existing reserved position is opened. The save then calls the edit/update
        /// services instead of the reservation services, and the remembered destination is taken
        /// from the position.
        /// </summary>
        private bool edycja;
        /// <summary>
        /// Warehouse number at load time. The counter-terminal checks and the counter stock lookup
        /// use it rather than the current Artykul.NrMagazynu.
        /// </summary>
        private int nr_magazynu_pocz;
        /// <summary>
        /// Country type of the contractor, kept as "K" when there is no contractor. It is passed on
        /// when regeneration and pending-order lines are built after a save.
        /// </summary>
        private string kontr_rodzaj_kraj = "K";
        /// <summary>
        /// Set when a price, discount or margin entry fails to parse. While it is true,
        /// btZapisz_Click stops before saving; the next successful or reverted edit clears it.
        /// </summary>
        private bool bledna_wartosc;
        /// <summary>
        /// Static, so the margin box visibility is shared by every instance. The constructor seeds
        /// it from the "WidokNarzutMarza" setting, and Ctrl+P toggles it and writes it back.
        /// </summary>
        private static bool czyWidocznaMarzaNarzut = true;
        public string Uwagi;
        /// <summary>
        /// Static letter of the last chosen destination ("F", "G", "N", "5", or "B" after
        /// multiselect). ZaznaczDocelowo uses it to preselect the same radio button on the next
        /// opening.
        /// </summary>
        public static string docelowo_save = "";
        /// <summary>
        /// Static letter of the last out-of-stock action ("O", "S" or "B"). ZaznaczAkcjaBrak
        /// restores it in the constructor; while it is empty the contractor default stays selected.
        /// </summary>
        private static string akcja_brak_save = "";
        /// <summary>
        /// Set by UstawFocus so that the Shown handler does not move the focus back to the quantity
        /// box.
        /// </summary>
        private bool focus_ustawiony;
        /// <summary>
        /// When true, btZapisz_Click skips the price, invoice-only and counter checks and leaves
        /// the form open after saving. Zapisz clears it before saving.
        /// </summary>
        public bool OdRazuZapisz;
        /// <summary>
        /// Reservation id sent with every reserve, update and delete call made during a save.
        /// </summary>
        public int rez_id;
        /// <summary>
        /// Multiselect output. It stays 100000000 unless the margin box is enabled and not empty,
        /// in which case it takes _calculatedMargin.
        /// </summary>
        public decimal MultiMarza;
        /// <summary>
        /// Multiselect output: 'C' for checked, 'U' for unchecked, 'B' for the indeterminate state
        /// the box starts in.
        /// </summary>
        public char MultiSztywnaCena;
        /// <summary>
        /// Multiselect output: 'F', 'G' or 'N' from the destination radios, and 'B' for any other
        /// choice, including "bez zmian" and advertising.
        /// </summary>
        public char MultiDocelowo;
        /// <summary>
        /// Advertising line: prices are forced to zero in WypelnijPola and every price Leave
        /// handler returns at once.
        /// </summary>
        public bool Reklamowy;
        /// <summary>
        /// Always the margin (never the markup) from the last PrzeliczMarze, whichever display mode
        /// is active.
        /// </summary>
        public decimal MarzaWz;
        /// <summary>
        /// Holds the margin or the markup depending on CLOgolne.MarzaNarzut. It is also what
        /// marza_old and MultiMarza are taken from.
        /// </summary>
        private decimal _calculatedMargin; //Używane do wyświetlenia maróz za narzut w zdażeniu

        //zmienne do sprawdzenia ceny
        private CLAkcja anMarzaMin, anCenaZak, anWyborDostawy;
        /// <summary>
        /// Last accepted values. Each Leave handler returns early when the parsed entry equals its
        /// *_old value and reverts to it when SprawdzCene rejects the change.
        /// </summary>
        private decimal cena_old, cenaB_old, rabat_old, rabatB_old, marza_old;
        /// <summary>
        /// Once a price has passed SprawdzCene, later calls return 1 at once. Every price, discount
        /// or margin edit resets it to false so the new value is checked again.
        /// </summary>
        bool cena_sprawdzona;

        //Multiselect
        bool multi;

        /// <summary>
        /// Branch id used to list the warehouses and passed with every reservation call.
        /// </summary>
        private int filia_id;

        /// <summary>
        /// Computes margin and markup from the purchase price and the net price for PrzeliczMarze.
        /// </summary>
        private MarginCalculator _marginCalculator;
        /// <summary>
        /// When false, the price dialog and most save-time warnings are skipped, so the form can
        /// save without user interaction.
        /// </summary>
        private readonly bool _czyWyswietlacKomunikaty;

        #endregion

        /// <summary>
        /// The order of steps matters. init stays true while the warehouses and contractor are set
        /// up, the remembered choices are applied after the contractor defaults so they override
        /// them, and the NumericUpDown handler is attached last.
        /// </summary>
        public FmWlasciwosciPozycji(CLArtykulWKoszyku _artk, CLKontrahent _kontr, bool _edycja, bool _multi, string _waluta, string _uwagi, int _rez_id, bool _reklamowy, int _filia_id, bool _czyWyswietlacKomunikaty = true)
        {
            InitializeComponent();
            this.Teksty = new CLKomunikaty();
            _marginCalculator = new MarginCalculator();
            zwi = new ZWInne();
            zwa = new ZWArtykul();

            // Boolean.Parse accepts only "True" or "False" (case-insensitive); a missing or empty
            // setting keeps the current static value.
            string widokNarzutMarza = CLConfig.OdczytajWartosc("WidokNarzutMarza");
            if (!string.IsNullOrEmpty(widokNarzutMarza))
            {
                czyWidocznaMarzaNarzut = Boolean.Parse(widokNarzutMarza);
            }
            this._czyWyswietlacKomunikaty = _czyWyswietlacKomunikaty;
            lbMarzaOpis.Visible = czyWidocznaMarzaNarzut;
            edMarza.Visible = czyWidocznaMarzaNarzut;
            label3.Visible = czyWidocznaMarzaNarzut;

            PrzypiszTekstyDoKontrolek();
            init = true;
            filia_id = _filia_id;

            // The first two actions are identified only by their codes. The delivery action is
            // bound to btWyborDost so that its Enabled state follows the user's rights.
            anCenaZak = new CLAkcja("SCZ");
            anMarzaMin = new CLAkcja("SMM");
            anWyborDostawy = new CLAkcja("anWyborDostawy",
                                         null,
                                         btWyborDost,
                                         "",
                                         "",
                                         "SWD");

            multi = _multi;
            // The warehouse list is bound only when it has entries. The combo box is disabled
            // either way, so it only displays the warehouse of the line.
            if (MagazynyDostepne.ZwrocMagazynyNazwa(true, filia_id).Count > 0)
            {

                cbMagazyn.DataSource = new BindingSource(MagazynyDostepne.ZwrocMagazynyNazwa(true, filia_id), null);

                cbMagazyn.DisplayMember = "Value";
                cbMagazyn.ValueMember = "Key";
            }
            cbMagazyn.Enabled = false;


            // Disabled here; UstawKontrahenta re-enables and selects it in both of its branches.
            rbZamowienieOczekujace.Enabled = false;
            rez_id = _rez_id;
            this.Uwagi = _uwagi;
            this.Reklamowy = _reklamowy;

            edycja = _edycja;
            UstawKontrahenta(_kontr);
            // Cleared before the fields are filled, so the radio changes made by WypelnijPola
            // reach ZapamietajDocelowo.
            init = false;
            // For a single edited line, the remembered destination is replaced by the position's
            // own destination so that ZaznaczDocelowo reselects it.
            if (_edycja && !_multi)
                docelowo_save = _artk.Docelowo.ToString();
            // Runs after UstawKontrahenta has checked the pending-order option, so a remembered
            // "S" or "B" replaces that default.
            ZaznaczAkcjaBrak();


            if (_multi == true)
            {
                WypelnijPolaMultiSelect(_waluta);
                btHistoria.Enabled = false;
                anWyborDostawy.Visible = false;
            }
            else
            {
                WypelnijPola(_artk);
                // A regeneration line keeps its price and destination: all price, discount and
                // margin fields are locked.
                if (Artk.Regeneracja == true)
                {
                    gbDocelowo.Enabled = false;
                    edCena.Enabled = false;
                    edCenaB.Enabled = false;
                    nuDiscount.Enabled = false;
                    edRabatBrutto.Enabled = false;
                    edMarza.Enabled = false;
                }
                if (Artk.ZOczekujacej == true) this.Text = this.Text + " (Z Oczekującej)";
                // && binds tighter than ||, so history is disabled when Artk is null or has PozId
                // 0, which is the case for a line that has not been saved yet.
                if (Artk != null && Artk.PozId == 0 || Artk == null) btHistoria.Enabled = false;
                if (!anWyborDostawy.Enabled) anWyborDostawy.Visible = false;
            }
            // Stores whatever destination ended up selected, so the next opening starts from it.
            ZapamietajDocelowo();

            UstawWybranaDostawa();

            // The counter box stays hidden unless the line's load-time warehouse supports
            // terminals; when it is hidden, its checked state is cleared.
            cbLada.Visible = false;
            //Ukrywa pole Lada
            if (!multi)
            {
                if (CLOgolne.ObslugaTerminaliMagazyn[nr_magazynu_pocz])
                    cbLada.Visible = true;
                else
                    cbLada.Checked = false;
            }
            // Sets (kind 'Z') never offer counter pickup, whatever the warehouse supports.
            if (Artk != null && Artk.Artykul.Rodzaj == 'Z')
            {
                cbLada.Checked = false;
                cbLada.Visible = false;
            }
          


            // A deposit already recorded for a saved position is shown as a read-only amount, so
            // the save does not add a second one.
            if (Artk != null && Artk.PozId != 0)
            {
                WplaconaZaliczka zaliczka = new ZaliczkaService().GetForPosition(Artk.PozId);
                if (zaliczka != null)
                {
                    chbZaliczka.Checked = true;
                    // Formats with spaces as group separators and the current culture's decimal
                    // separator, for example 1234567.5 becomes "1 234 567" followed by the
                    // separator and "50".
                    edZaliczka.Text = zaliczka.Wartosc.ToString("# ### ##0.00");
                    chbZaliczka.Enabled = false;
                    edZaliczka.Enabled = false;
                }
            }

            if (Artk != null)
            {
                // The discount range depends on the article, so it is computed only for a single
                // line.
                SetDiscountRangeValue();
            }
            // Attached last, so the Value, Minimum and Maximum changes made during setup do not
            // run ChangeDiscount.
            this.nuDiscount.ValueChanged += new System.EventHandler(this.NuDiscount_ValueChanged);
        }

        /// <summary>
        /// Set by SetDiscount while it writes nuDiscount.Value, so that the ValueChanged event does
        /// not run ChangeDiscount a second time.
        /// </summary>
        bool skipDiscountUpdate = false;
        /// <summary>
        /// User changes of the percentage go through ChangeDiscount with price updates enabled.
        /// </summary>
        private void NuDiscount_ValueChanged(object sender, EventArgs e)
        {
            if (skipDiscountUpdate)
            {
                return;
            }

            ChangeDiscount(false);
        }

        /// <summary>
        /// Clamps the discount into the control's range before assigning it, because NumericUpDown
        /// throws ArgumentOutOfRangeException for values outside Minimum..Maximum. It then calls
        /// ChangeDiscount with dontUpdatePrices set to true.
        /// </summary>
        private void SetDiscount(decimal rabatProcentowy)
        {
            skipDiscountUpdate = true;

            if (rabatProcentowy > nuDiscount.Maximum)
            {
                Teksty.Info(string.Format("Rabat przekracza dopuszczalną wartość {0} %", nuDiscount.Maximum));
                // Zeroing rabat_old keeps ChangeDiscount from returning early, so the clamped
                // value is applied. Example: with Maximum 30 and 35 requested, the message shows
                // 30, the control becomes 30 and 30 differs from 0.
                rabat_old = 0;

                rabatProcentowy = nuDiscount.Maximum;
            }
            if (rabatProcentowy < nuDiscount.Minimum)
            {
                Teksty.Info(string.Format("Rabat poniżej dopuszczalnej wartości {0} %", nuDiscount.Minimum));
                rabatProcentowy = nuDiscount.Minimum;
            }

            this.nuDiscount.Value = rabatProcentowy;

            skipDiscountUpdate = false;

            // Called explicitly because the ValueChanged event was suppressed above.
            ChangeDiscount(true);
        }
        /// <summary>
        /// Limits the discount spinner to the article's discount-group range and caps it further at
        /// the discount that would bring the retail price down to the minimum-margin price. Limits
        /// that had to be tightened are shown in red.
        /// </summary>
        private void SetDiscountRangeValue()
        {
            decimal? pozDiscount = null;
            DiscoutGroupPosition discountGroup = (new ZWArtykul()).GetPositionForArticleById(Artk.Artykul.Art_id, -1);
            DiscountRange discountRange = (new ZWInne()).GetPositionDiscountRange(discountGroup);

            // Holding the "GWP" right disables the range limits altogether.
            bool insideGiantBase = CLAkcja.SprawdzPrawo("GWP");

            if (discountRange != null && CLOgolne.KsztaltowanieCenyRabat && !insideGiantBase)
            {
                // -1 in the range means no bound on that side, so 0 and 100 are used instead.
                decimal min = discountRange.Minimum == -1 ? 0 : discountRange.Minimum;
                decimal max = discountRange.Maximum == -1 ? 100 : discountRange.Maximum;

                // Guards the division below; with a zero retail price no cap is computed.
                if (Artykul.CenaDetaliczna > 0)
                {
                    // Discount that reaches the minimum-margin price, truncated to two decimals.
                    // Example: retail 200 and minimum 150 give 50*100/200 = 25, then
                    // Floor(2500)/100 = 25.00; a result of 12.349 would become 12.34.
                    pozDiscount = Math.Floor((((Artykul.CenaDetaliczna - Artk.CenaMarzaMinimalna) * 100) / Artykul.CenaDetaliczna) * 100) / 100;
                }

                lbMinDiscountRange.ForeColor = System.Drawing.Color.Black;
                lbMaxDiscountRange.ForeColor = System.Drawing.Color.Black;
                
                //Ustawiam parametry jeżeli rabat z pozycji jest wyższy niż maksymalny rabat dla towaru
                if (pozDiscount.HasValue)
                {
                    // The range is narrowed to the computed cap. Example: range 5..40 with cap 25
                    // leaves min 5 black and lowers max to 25 in red.
                    if (min > pozDiscount.GetValueOrDefault())
                    {
                        min = pozDiscount.Value;
                        lbMinDiscountRange.ForeColor = System.Drawing.Color.Red;
                    }

                    if (max > pozDiscount.GetValueOrDefault())
                    {
                        max = pozDiscount.Value;
                        lbMaxDiscountRange.ForeColor = System.Drawing.Color.Red;
                    }
                }
                
                lbMinDiscountRange.Text = min.ToString() + "%";
                lbMaxDiscountRange.Text = max.ToString() + "%";

                // Raising Minimum above the current value makes NumericUpDown raise Value to the
                // new Minimum; the ValueChanged handler is not attached yet when this runs from
                // the constructor.
                nuDiscount.Minimum = min;

                // Setting Maximum below Value would make NumericUpDown lower Value to Maximum. An
                // existing larger discount is therefore kept by widening Maximum to it and marking
                // it red.
                if (nuDiscount.Value > max)
                {
                    nuDiscount.Maximum = nuDiscount.Value;
                    nuDiscount.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    nuDiscount.Maximum = max;
                }

                DiscountRangeVisible(true);
            }
            else
            {
                DiscountRangeVisible(false);
            }
        }
        /// <summary>
        /// Public save entry point: clears OdRazuZapisz so that the price checks run and the form
        /// closes after saving.
        /// </summary>
        public void Zapisz()
        {
            OdRazuZapisz = false;
            btZapisz_Click(null, null);
        }

        /// <summary>
        /// The value must lie between edIlosc.Minimum and Maximum (100000, or the starting quantity
        /// for regeneration lines), otherwise NumericUpDown throws.
        /// </summary>
        public void UstawIlosc(decimal ilosc)
        {
            edIlosc.Value = ilosc;
        }

        /// <summary>
        /// An empty remembered value (first use) leaves the selection made by UstawKontrahenta
        /// unchanged.
        /// </summary>
        private void ZaznaczAkcjaBrak()
        {
            if (akcja_brak_save == "O") rbZamowienieOczekujace.Checked = true;
            if (akcja_brak_save == "S") rbSprzedazUtracona.Checked = true;
            if (akcja_brak_save == "B") rbBezAkcji.Checked = true;
        }

        /// <summary>
        /// Without a contractor the destination rules for "B" and the default currency are used.
        /// With a contractor, its sales document type and currency decide both. All three currency
        /// labels show the same text.
        /// </summary>
        private void UstawKontrahenta(CLKontrahent kontr)
        {
            kontrahent = kontr;
            if (kontrahent == null)
            {
                UstawDocelowoKlienta("B");
                lbWaluta.Text = Waluty.ZwrocNazwyWalut()[CLOgolne.WalutaDomyslna];
                rbZamowienieOczekujace.Enabled = true;
                rbZamowienieOczekujace.Checked = true;
            }
            else
            {
                UstawDocelowoKlienta(kontrahent.Dokument_sprzedazy);
                lbWaluta.Text = Waluty.ZwrocNazwyWalut()[kontrahent.Nr_waluty];
                rbZamowienieOczekujace.Enabled = true;
                rbZamowienieOczekujace.Checked = true;
                kontr_rodzaj_kraj = kontrahent.Rodzaj_kraj;
            }
            lbWalutaB.Text = lbWaluta.Text;
            lbWalutaRB.Text = lbWaluta.Text;
        }

        /// <summary>
        /// Loads one basket line. The assignments before the advertising branch prepare state that
        /// the branches rely on: Artk and Artykul are set, ZaokraglanieBrutto is on and the
        /// remembered destination is selected before the advertising check can override it.
        /// </summary>
        private void WypelnijPola(CLArtykulWKoszyku artk)
        {
            multiselect = false;
            this.Artykul = artk.Artykul;
            Artk = artk;
            Artk.ZaokraglanieBrutto = true;
            
            if (Artk != null)
                Kurs = KursExportowy.ZwrocKursyExportowe()[Artk.NrWaluty];
            nr_magazynu_pocz = Artykul.NrMagazynu;
            lbPrefiksIndeks.Text = Artykul.Prefiks + " " + Artykul.Indeks;
            // An empty changed name falls back to the catalog name.
            edNazwa.Text = artk.ZmienionaNazwa == "" ? Artykul.Nazwa : artk.ZmienionaNazwa;
            edNazwa.Enabled = true;
            cbMagazyn.SelectedValue = Artykul.NrMagazynu;
            UstawStanBiezacy();
            // The spinner arrows step by the sales unit. Example: IlSprzedazna 0.5 makes 1 step to
            // 1.5; a unit of 0 or less steps by 1.
            if (Artykul.IlSprzedazna > 0)
                edIlosc.Increment = Artykul.IlSprzedazna;
            else
                edIlosc.Increment = 1;
            edIlosc.Enabled = true;
            edIlosc.Value = artk.Ilosc;
            cbSztywnaCena.ThreeState = false;
            cbSztywnaCena.Checked = artk.SztywnaCena;
            gbBrak.Enabled = true;
            rbBezZmian.Visible = false;
            ZaznaczDocelowo();
            // Advertising lines force destination '5', no out-of-stock action and all amounts to
            // zero, and lock every price field. The discount is set before the ValueChanged
            // handler is attached, so no recalculation runs.
            if (Reklamowy)
            {
                rbReklama.Checked = true;
                rbReklama.Enabled = true;
                rbSprzedazUtracona.Enabled = false;
                rbZamowienieOczekujace.Enabled = false;
                rbFaktura.Enabled = false;
                rbPrzymiarka.Enabled = false;
                rbNieokreslono.Enabled = false;
                artk.Docelowo = '5';
                rbBezAkcji.Checked = true;
                edCena.Text = "0";
                nuDiscount.Value = 0;
                edRabatBrutto.Text = "0";
                _calculatedMargin = 0;
                edCenaB.Text = "0";
                edCena.Enabled = false;
                nuDiscount.Enabled = false;
                edRabatBrutto.Enabled = false;
                edMarza.Enabled = false;
                edCenaB.Enabled = false;
                
                WyswietlMarze();
            }
            else if (Artykul.Rodzaj == 'Z')
            {
                rbBezAkcji.Checked = true;
                rbSprzedazUtracona.Enabled = false;
                rbZamowienieOczekujace.Enabled = false;
                rbReklama.Enabled = false;
            }
            else
            {
                rbReklama.Enabled = false;
                rbSprzedazUtracona.Enabled = true;
                // Pending orders are only possible with a contractor.
                if (kontrahent != null) rbZamowienieOczekujace.Enabled = true;
            }
            if (!Reklamowy)
            {
                artk.Cena = artk.Cena;
                edCena.Enabled = true;
                // Fields are filled from the line's own formatting methods, whose text the Leave
                // handlers later parse after removing spaces.
                edCena.Text = artk.CenaTekst();
                edCenaB.Enabled = true;
                edCenaB.Text = artk.CenaBruttoText();
                nuDiscount.Value = artk.Rabat;
                edRabatBrutto.Text = artk.RabatBruttoTekst();
                PrzeliczMarze();
                // Snapshot of the loaded values, so that leaving a field without changing it
                // returns early.
                cena_old = artk.Cena;
                cenaB_old = artk.CenaBrutto;
                rabat_old = artk.Rabat;
                rabatB_old = artk.RabatBrutto;
                marza_old = _calculatedMargin; 
                // A remembered advertising destination must not stick to a normal line, so the
                // selection moves to invoice, or to fitting when invoice is disabled.
                if (rbReklama.Checked)
                {
                    if (rbFaktura.Enabled)
                        rbFaktura.Checked = true;
                    else
                        rbPrzymiarka.Checked = true;
                }
            }

            // Regeneration lines can only keep or lower their quantity.
            if (artk.Regeneracja)
                edIlosc.Maximum = edIlosc.Value;

            cbLada.Checked = artk.Lada;

            // When an existing position of a contractor is edited, the quantity is locked if the
            // contractor already has a pending order for this article. Counter lines also lock the
            // quantity and the delivery choice, and the counter flag cannot be changed.
            if (edycja)
            {
                if (kontrahent != null)
                {
                    if ((new ZWSprzedaz()).SprawdzOczekujace(kontrahent.Kontr_id, Artykul.Art_id))
                        edIlosc.Enabled = false;

                    if (artk.Lada)
                    {
                        edIlosc.Enabled = false;
                        btWyborDost.Enabled = false;
                    }
                    cbLada.Enabled = false;
                }
            }
            else if (CLOgolne.ObslugaTerminaliMagazyn[nr_magazynu_pocz])
            {
                ZWMagazyn zwMagazyn = new ZWMagazyn();
                if (zwMagazyn.SprawdzCzyLadaDomyslna(artk.Artykul.Art_id, nr_magazynu_pocz))
                {
                    cbLada.Checked = true;
                    cbLada.Enabled = zwMagazyn.ZwrocIleLokalizacji(artk.Artykul.Art_id, nr_magazynu_pocz) > 1;
                }
            }

            cbPromocja.Checked = artk.Promocja;
         }

        /// <summary>
        /// Prepares the form for bulk edits: the item fields are blanked and disabled, the
        /// fixed-price box starts indeterminate, and "bez zmian" is selected so that an untouched
        /// destination comes back as 'B'.
        /// </summary>
        private void WypelnijPolaMultiSelect(string waluta)
        {
            multiselect = true;
            lbWaluta.Text = waluta;
            lbWalutaB.Text = waluta;
            lbPrefiksIndeks.Text = "";
            edNazwa.Text = "";
            edNazwa.Enabled = false;
            // Clears the stock label, since stock has no single value across several lines.
            UstawStanBiezacy();
            edIlosc.Enabled = false;
            edCena.Text = "";
            edCena.Enabled = false;
            edCenaB.Text = "";
            edCenaB.Enabled = false;
            nuDiscount.Enabled = false;
            edRabatBrutto.Text = "";
            edRabatBrutto.Enabled = false;
            cbSztywnaCena.ThreeState = true;
            cbSztywnaCena.CheckState = CheckState.Indeterminate;
            gbBrak.Enabled = false;
            rbBezZmian.Visible = true;
            rbBezZmian.Checked = true;
            // Prevents a destination remembered from a single line from being preselected by the
            // next opening.
            docelowo_save = "B";
            if (Reklamowy)
            {
                rbReklama.Checked = true;
                rbReklama.Enabled = true;
                rbSprzedazUtracona.Enabled = false;
                rbZamowienieOczekujace.Enabled = false;
                rbFaktura.Enabled = false;
                rbPrzymiarka.Enabled = false;
                rbNieokreslono.Enabled = false;
                rbBezAkcji.Checked = true;
            }
            else
            {
                rbReklama.Enabled = false;
            }
            // With the PRK right this leaves the margin box as it is (empty); without it, the box
            // is masked and disabled.
            WyswietlMarze();
        }

        /// <summary>
        /// Available stock is total minus reserved minus WZ for the article's current warehouse,
        /// for example 60 - 15 - 5 = 40. In multiselect mode and for regeneration lines it shows
        /// nothing and returns 0.
        /// </summary>
        private decimal UstawStanBiezacy()
        {
            if (multiselect == true || Artk.Regeneracja == true)
            {
                lbStan.Text = "";
                return 0;
            }
            CLDaneMagazynowe dane = Artykul.Magazyny[Artykul.NrMagazynu];
            decimal res = dane.StanCalkowity - dane.StanRezerwacji - dane.StanWZ;
            lbStan.Text = res.ToString();
            return res;
        }

        #region Menadżer języków

        private void PrzypiszTekstyDoKontrolek()
        {
            // Captions are taken from the text table by id, so the designer texts are only
            // placeholders until this runs.
            this.Text = Teksty.ZwrocTekst(539);//Właściwości pozycji
            gbMagazyn.Text = Teksty.ZwrocTekst(296) + ":";//magazyn
            gbDocelowo.Text = Teksty.ZwrocTekst(426) + ":";//docelowo
            lbIlosc.Text = Teksty.ZwrocTekst(234) + ":";//ilosc
            lbCenaOpis.Text = Teksty.ZwrocTekst(243) + ":";//cena
            lbCenaBOpis.Text = Teksty.ZwrocTekst(356) + ":";//cena brutto
            lbRabatOpis.Text = Teksty.ZwrocTekst(124) + ":";//rabat
            cbSztywnaCena.Text = Teksty.ZwrocTekst(552) + ":";//sztywna cena
            rbFaktura.Text = Teksty.ZwrocTekst(315);//faktura
            rbPrzymiarka.Text = Teksty.ZwrocTekst(316);//przymiarka
            rbNieokreslono.Text = Teksty.ZwrocTekst(434);//nieokreslono
            lbStanOpis.Text = Teksty.ZwrocTekst(557) + ":";//biezacy stan
            rbNieokreslono.Text = Teksty.ZwrocTekst(434);//nieokreslono
            rbZamowienieOczekujace.Text = Teksty.ZwrocTekst(559);//zamowienie oczekujace
            rbSprzedazUtracona.Text = Teksty.ZwrocTekst(560);//sprzedaz utracona
            rbBezAkcji.Text = Teksty.ZwrocTekst(1138);//bez akcji
            gbBrak.Text = Teksty.ZwrocTekst(558);//w przypadku braku stanu
            rbBezZmian.Text = Teksty.ZwrocTekst(571);//bez zmian
            lbMarzaOpis.Text = Teksty.ZwrocTekst(162);//Marża
            rbReklama.Text = Teksty.ZwrocTekst(878);//reklama
            lbRabatBrutto.Text = Teksty.ZwrocTekst(891) + ":";//rabat brutto
            cbPromocja.Text = Teksty.ZwrocTekst(1406);//Pozycja promocyjna
            btZapisz.Text = ProfiResource.Zapisz;//&zapisz
            btAnuluj.Text = ProfiResource.Anuluj;//anuluj
            btHistoria.Text = Teksty.ZwrocTekst(134);//dziennik zmian
            btWyborDost.Text = Teksty.ZwrocTekst(2131); //wybór dostawy
            // The margin label depends on the current margin or markup mode.
            UstawTekstMarzaNarzut();
        }
        #endregion
      
        #region Zdarzenia

        #region Formatka

        /// <summary>
        /// Save flow: price and business checks, a shortcut for multiselect mode, the quantity
        /// checks, then an edit, reserve or update call. The pipe-separated reply is parsed and
        /// mapped to a DialogResult. The price checks are skipped for multiselect, regeneration and
        /// OdRazuZapisz.
        /// </summary>
        private void btZapisz_Click(object sender, EventArgs e)
        {
            // Quantities in the server replies are parsed with "." as the decimal separator after
            // any ',' is replaced. Example: "2,50" becomes "2.50" and is read as 2.5 whatever the
            // installed culture.
            NumberFormatInfo format = null;
            format = (NumberFormatInfo)System.Globalization.
                            CultureInfo.InstalledUICulture.NumberFormat.Clone();
            format.NumberDecimalSeparator = ".";

            //Sprawdzenie ceny
            if (multiselect == false && Artk.Regeneracja == false && !OdRazuZapisz)
            {
                
                // SprawdzCene returns 0 when the user accepted the minimum-margin price (Artk.Cena
                // was already replaced), -1 when the user cancelled, and 1 when saving may
                // continue.
                int result = SprawdzCene();
                //Z powrotem ustawić rabat stary
                if (result == 0)
                {
                    // The accepted minimum-margin price is pushed through the discount, gross and
                    // margin fields and stored as the new baseline. The save then stops so the
                    // user can see it and save again.
                    this.SetDiscount(Artk.Rabat);
                    edRabatBrutto.Text = Artk.RabatBruttoTekst();
                    edCena.Text = Artk.CenaTekst();
                    edCenaB.Text = Artk.CenaBruttoText();
                    
                    PrzeliczMarze();
                    this.rabat_old = Artk.Rabat;
                    this.rabatB_old = Artk.RabatBrutto;
                    this.cena_old = Artk.Cena;
                    this.cenaB_old = Artk.CenaBrutto;
                    this.marza_old = _calculatedMargin;

                    bledna_wartosc = false;
                    this.ActiveControl = edCena;

                    return;
                }
                else if (result == -1)
                {
                    // The form stays open and the save is blocked until the price is corrected.
                    bledna_wartosc = true;
                    this.ActiveControl = edCena;
                    return;
                }

                // Invoice-only articles cannot be saved with any other destination.
                if (_czyWyswietlacKomunikaty && Artk.Artykul.TylkoFaktura && !rbFaktura.Checked)
                {
                    Teksty.Uwaga(2200); //Artykuł można zarezerwować jedynie dla dokumentu Faktura.
                    return;
                }
                // A counter line cannot ask for more than the counter stock of the load-time
                // warehouse.
                if (_czyWyswietlacKomunikaty && cbLada.Checked)
                {
                    ZWMagazyn zwm = new ZWMagazyn();
                    if (edIlosc.Value > zwm.ZwrocStanNaLadzie(Artk.Artykul.Art_id, nr_magazynu_pocz))
                    {
                        Teksty.Uwaga(2209);
                        return;
                    }
                }
            }

            //Blokowanie button zapisz
            if (bledna_wartosc) return;

            //Zapisywanie danych przy multiselect
            if (multiselect)
            {
                // Bulk results are only handed back to the caller through the Multi* fields;
                // nothing is written to the server here.
                MultiDocelowo = 'B';
                if (rbFaktura.Checked) MultiDocelowo = 'F';
                if (rbPrzymiarka.Checked) MultiDocelowo = 'G';
                if (rbNieokreslono.Checked) MultiDocelowo = 'N';
                MultiSztywnaCena = 'B';
                if (cbSztywnaCena.CheckState == CheckState.Checked) MultiSztywnaCena = 'C';
                if (cbSztywnaCena.CheckState == CheckState.Unchecked) MultiSztywnaCena = 'U';
                MultiMarza = 100000000;
                // The margin is only handed back when it was actually entered.
                if (edMarza.Enabled == true && edMarza.Text != "") MultiMarza = _calculatedMargin;
                DialogResult = DialogResult.OK;
                Close();
                return;
            }

            //Sprawdzenia domyślne
            if (_czyWyswietlacKomunikaty && edIlosc.Value == 0)
            {
                Teksty.Uwaga(826);
                   return;
            }
            // A quantity that is not a multiple of the sales unit needs confirmation. Example:
            // unit 6 and quantity 10 give 10 % 6 = 4, so question 827 is asked, and any answer
            // other than Yes cancels.
            if (_czyWyswietlacKomunikaty && (Artykul.IlSprzedazna > 0 && edIlosc.Value % Artykul.IlSprzedazna != 0) && Teksty.Pytanie(827) != DialogResult.Yes)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }

            //Zapisanie w obiekcie danych z formatki
            Artk.ZmienionaNazwa = edNazwa.Text;
            // The quantity is parsed from the text with the current culture; a parse error shows
            // message 553 and returns the focus to the box.
            decimal ilosc = 0;
            try
            {
                ilosc = Decimal.Parse(edIlosc.Text);
            }
            catch
            {
                Teksty.Blad(553); //Podana wartość jest niepoprawna!
                this.ActiveControl = edIlosc;
                return;
            }
            // The dialog choices are written into the line before any service call, since the
            // calls below read them from Artk.
            Artk.SztywnaCena = cbSztywnaCena.Checked;
            if (rbFaktura.Checked) Artk.Docelowo = 'F';
            if (rbPrzymiarka.Checked) Artk.Docelowo = 'G';
            if (rbNieokreslono.Checked) Artk.Docelowo = 'N';
            if (rbReklama.Checked) Artk.Docelowo = '5';
            // A linked regeneration line follows the main line's destination.
            if (Artk.ArtkReg != null) Artk.ArtkReg.Docelowo = Artk.Docelowo;

            //Zapisanie w bazie danych
            ZWPozycje zwpoz = new ZWPozycje();
            ZWSprzedaz zws = new ZWSprzedaz();
            string[] wynik = null;
            int kontr_id = 0;
            bool odblokowanyGotowka = false;

            // Without a contractor, id 0 and no cash unlock are sent.
            if (kontrahent != null)
            {
                kontr_id = kontrahent.Kontr_id;
                odblokowanyGotowka = kontrahent.OdblokowanyGotowka;
            }

            // When only attributes changed (editing with the same quantity), the position is
            // updated in place without a new reservation. On failure with messages enabled,
            // message 700 is shown and the result is Abort.
            if (edycja && ilosc == Artk.Ilosc)
            {
                if (!zwpoz.EdytujPozycjeRezerwacji(Artk.PozId, Artk.Cena, Artk.Rabat, Artk.Docelowo, Artk.ZmienionaNazwa, Artk.SztywnaCena ? 'T' : 'N', CLOgolne.UzytkownikSprzedazyId, cbLada.Checked))
                {
                    if (_czyWyswietlacKomunikaty)
                    {
                        Teksty.Blad(700);
                        DialogResult = DialogResult.Abort;
                    }
                }
                else
                    DialogResult = DialogResult.OK;

                // Promotion and counter flags are written to the position and to Artk whatever the
                // edit returned.
                zws.PrzypiszPozycjaPromocja(Artk.PozId, cbPromocja.Checked, CLUzytkownik.Uzytkownik.Uzyt_id);
                Artk.Promocja = cbPromocja.Checked;
                Artk.Lada = cbLada.Checked;
                if (!OdRazuZapisz)
                    Close();

                return;
            }

            // A new line is reserved either as a set or as an article; only the article path
            // considers lost sale, pending order, currency, delivery purchase price and counter
            // pickup.
            if (!edycja)
            {
                if (Artykul.Rodzaj == 'Z')
                {
                    wynik = zws.RezerwacjaZestawuNaMagazynie(Artykul.Art_id, Artykul.NrMagazynu, ilosc, kontr_id, Artk.Cena, rez_id, Artk.Rabat, Artk.SztywnaCena ? 'T' : 'N', CLOgolne.UzytkownikSprzedazyId, Artk.Docelowo, Artk.ZmienionaNazwa, Uwagi, filia_id, odblokowanyGotowka);
                }
                else
                {
                    ZWArtykul zwArtykul = new ZWArtykul();

                    // When the global "priorytet_sprzedazy" setting is "T", a non-priority article
                    // with priority substitutes needs confirmation. Answering No closes the form
                    // without reserving.
                    if (CLConfig.OdczytajWartoscGlobal("priorytet_sprzedazy") == "T" && !Artykul.Priorytetowy && zwArtykul.CzyArtykulMaZamiennikiPriorytetowe(Artykul.Art_id) && new CLKomunikaty().PytanieCDomNie("Wybrany artykuł posiada priorytetowe zamienniki, czy napewno chcesz dodać artykuł do koszyka?") == DialogResult.No)
                    {
                        Close();
                        return;
                    }

                    wynik = zws.RezerwacjaArtykuluNaMagazynie(Artykul.Art_id, Artykul.NrMagazynu, ilosc, rbSprzedazUtracona.Checked, rbZamowienieOczekujace.Checked, kontr_id, Artk.Cena, Artk.ZwrocCenePLN(), rez_id, Artk.NrWaluty, Artk.Rabat, Artk.SztywnaCena ? 'T' : 'N', CLOgolne.UzytkownikSprzedazyId, Artk.Docelowo, Artk.ZmienionaNazwa, Uwagi, filia_id, odblokowanyGotowka, false, Artk.CenaBezWyprzedazy, cbLada.Checked, this.GetPurchasePrice());

                    // A delivery chosen before the first save can only be linked once the position
                    // exists. The link uses the position id from the first field of the first
                    // reply entry.
                    if (Artk.PozIdPz > 0 && wynik != null && wynik.Length > 0)
                    {
                        int pierwszaPozycja = 0;
                        pierwszaPozycja = wynik[0].Split('|')[0].ToInt();

                        try
                        {
                            var result = zwpoz.AktualizujPowiazaniePozycjiZDostawaIAktualizujMarze(pierwszaPozycja, Artk.PozIdPz, CLUzytkownik.Uzytkownik.Uzyt_id);
                            if (result.HasError)
                            {
                                Teksty.Blad(result.Error);
                            }
                        }
                        catch (Exception ex)
                        {
                            FmError errorForm = new FmError(Resources.Message_Error_FailedToAssociateItemWithDelivery, ex, this);
                            errorForm.ShowDialog();
                        }
                    }
                }
            }
            else
            {
                //EDYCJA ZESTAW
                if (Artykul.Rodzaj == 'Z')
                {
                    // For an existing set, the old and new quantities are both sent so the
                    // reservation can be adjusted by the difference.
                    wynik = zws.AktualizujRezerwacjeZestawuNaMagazynie(Artykul.Art_id, Artk.PozId, Artykul.NrMagazynu, Artk.Ilosc, ilosc, kontr_id, Artk.Cena, Artykul.Prefiks, CLOgolne.UzytkownikSprzedazyId, rez_id, Artk.Rabat, Artk.SztywnaCena ? 'T' : 'N', Artk.Docelowo, Artk.ZmienionaNazwa, Uwagi, filia_id, odblokowanyGotowka, cbLada.Checked);
                }
                else
                {
                    wynik = zws.AktualizujRezerwacjeArtykuluNaMagazynie(Artykul.Art_id, Artk.PozId, Artykul.NrMagazynu, Artk.Ilosc, ilosc, kontr_id, Artk.Cena, Artk.ZwrocCenePLN(), Artykul.Prefiks, CLOgolne.UzytkownikSprzedazyId, rez_id, Artk.NrWaluty, Artk.Rabat, Artk.SztywnaCena ? 'T' : 'N', Artk.Docelowo, Artk.ZmienionaNazwa, Uwagi, rbZamowienieOczekujace.Checked, rbSprzedazUtracona.Checked, filia_id, odblokowanyGotowka, false, cbLada.Checked);

                    // An article with a regeneration companion must have its companion adjusted by
                    // the same quantity change.
                    if (Artk.Artykul.Regeneracja_id > 0)
                    {
                        //Edycja rezerwacji regeneracji
                        if (Artk.ArtkReg != null)
                        {
                            // Example: companion 4, old quantity 4, new quantity 6 gives 4 + 6 - 4
                            // = 6. A new quantity of 0 gives 0, and the companion is deleted
                            // below.
                            decimal nowaIlosc = Artk.ArtkReg.Ilosc + ilosc - Artk.Ilosc;
                            if (nowaIlosc <= 0)
                            {
                                // A failed delete replaces the first reply entry with a 'B'
                                // marker, so the general error branch below reports it.
                                if (zws.UsunPozycjeZRezerwacji(Artk.ArtkReg.Artykul.Art_id, Artk.PozIdReg, Artykul.NrMagazynu, Artk.ArtkReg.Ilosc, CLOgolne.UzytkownikSprzedazyId, rez_id, 0, filia_id))
                                    Artk.ArtkReg.Ilosc = 0;
                                else
                                    wynik[0] = "B|0|0";
                            }
                            else
                            {
                                string[] wynikRegeneracji = zws.AktualizujRezerwacjeArtykuluNaMagazynie(Artk.ArtkReg.Artykul.Art_id, Artk.ArtkReg.PozId, Artykul.NrMagazynu, Artk.ArtkReg.Ilosc, nowaIlosc, kontr_id, Artk.ArtkReg.Cena, Artk.ArtkReg.ZwrocCenePLN(), Artk.ArtkReg.Artykul.Prefiks, CLOgolne.UzytkownikSprzedazyId, rez_id, Artk.NrWaluty, 0, 'T', Artk.Docelowo, string.Empty, Uwagi, false, false, filia_id, odblokowanyGotowka, false, cbLada.Checked);
                                // Any 'B' in the companion's first reply entry is treated as a
                                // failure and marks the main reply the same way.
                                if (wynikRegeneracji[0].IndexOf('B') != -1)
                                    wynik[0] = "B|0|0|";
                                else
                                {
                                    string[] daneRegeneracji = wynikRegeneracji[0].Split('|');
                                    Artk.ArtkReg.Ilosc = Decimal.Parse(daneRegeneracji[1].Replace(',', '.'), format);
                                }
                            }
                        }
                        else
                        {
                            // Without a companion yet, one is reserved only for the increase.
                            // Example: old 2, new 5 reserves 3 units of the regeneration article.
                            if (ilosc - Artk.Ilosc > 0)
                            {
                                Artk_regeneracja = CLArtykulWKoszyku.DodajRegeneracje(Artk, Artykul.Regeneracja_id, 0, 0, 0, kontr_rodzaj_kraj, kontr_id);
                                CLArtykul artReg = Artk_regeneracja.Artykul;
                                string[] wynikRegeneracji = zws.RezerwacjaArtykuluNaMagazynie(Artykul.Regeneracja_id, Artykul.NrMagazynu, ilosc - Artk.Ilosc, false, false, kontr_id, artReg.CenaDetaliczna, 0, rez_id, Artk.NrWaluty, 0, 'T', CLOgolne.UzytkownikSprzedazyId, Artk.Docelowo, artReg.Nazwa, Uwagi, filia_id, odblokowanyGotowka, false, Artk.CenaBezWyprzedazy, false, this.GetPurchasePrice());
                                if (wynikRegeneracji[0].IndexOf('B') != -1)
                                    wynik[0] = "B|0|0|";
                                else
                                {
                                    string[] daneRegeneracji = wynikRegeneracji[0].Split('|');
                                    Artk_regeneracja.PozId = Int32.Parse(daneRegeneracji[0]);
                                    Artk_regeneracja.Ilosc = Decimal.Parse(daneRegeneracji[1].Replace(',', '.'), format);
                                    Artk.PozIdReg = Artk_regeneracja.PozId;
                                    // The new companion must be linked to the main position; if
                                    // linking fails, the whole save is reported as failed.
                                    if (!zws.OznaczRegIdNaPozycji(Artk.PozId, Artk_regeneracja.PozId))
                                        wynik[0] = "B|0|0|";
                                }
                            }
                        }
                    }
                }
            }


            // No reply at all: message 565 and Cancel.
            if (wynik == null)
            {
                Teksty.Uwaga(565); //Nie można zapisać danych
                DialogResult = DialogResult.Cancel;

                if (!OdRazuZapisz)
                    Close();

                return;
            }
            // A 'B' anywhere in the first entry means a server failure: message 569 and Abort.
            if (wynik[0].IndexOf('B') != -1)
            {
                Teksty.Blad(569); //Błąd podczas komunikacji z serwerem! Spróbuj ponownie!
                DialogResult = DialogResult.Abort;

                if (!OdRazuZapisz)
                    Close();

                return;
            }

            // Cleared before parsing, so these outputs are non-null only when this reply created
            // them.
            Artk_regeneracja = null;
            Artk_ocz = null;

            // The first entry holds the position id in field 0 and the reserved quantity in field
            // 1.
            string[] dane = wynik[0].Split('|');
            Artk.PozId = int.Parse(dane[0]);

            zws.PrzypiszPozycjaPromocja(Artk.PozId, cbPromocja.Checked, CLUzytkownik.Uzytkownik.Uzyt_id);
            Artk.Promocja = cbPromocja.Checked;
            Artk.Lada = cbLada.Checked;

            // The reserved quantity can be lower than requested. Artk takes the reserved amount,
            // and the checks below compare it with the requested one.
            decimal zarezerwowanaIlosc = Decimal.Parse(dane[1].Replace(',', '.'), format);

            Artk.Ilosc = zarezerwowanaIlosc;
            bool dodanieOczekujace = false;

            // With more than one entry, entries 1 and 2 are both read. In each, field 0 is an id
            // where "0" means nothing was created; field 1 is a decimal and field 2 an integer.
            if (wynik.Length > 1)
            {
                dane = wynik[1].Split('|');
                if (dane[0] != "0")
                    Artk_regeneracja = CLArtykulWKoszyku.DodajRegeneracje(Artk, Int32.Parse(dane[2]), Int32.Parse(dane[0]), 0, decimal.Parse(dane[1].Replace(',', '.'), format), kontr_rodzaj_kraj, kontr_id);

                dane = wynik[2].Split('|');
                if (dane[0] != "0")
                {
                    decimal cena = Decimal.Parse(dane[1].Replace(',', '.'), format);
                    // The pending-order line starts from the reply price and then takes the line's
                    // own net price.
                    Artk_ocz = new CLArtykulWKoszyku(this.Artykul, cena, Artk.Docelowo, this.Artk.ZwrocNazwe(), this.Artk.NrWaluty, "", Int32.Parse(dane[0]), 0, this.kontr_rodzaj_kraj, DateTime.Now, CLUzytkownik.Uzytkownik.NazwiskoImie, CLUzytkownik.Uzytkownik.Uzyt_id, 0, kontr_id, Artk.StanCalkowity, Artk.StanRezerwacji, Artk.StanWz);
                    Artk_ocz.Cena = this.Artk.Cena;
                    Artk_ocz.ZamowienieOczekujace = true;
                    dodanieOczekujace = true;
                    
                    // For regeneration articles, the pending order gets its own regeneration
                    // companion built from the second reply entry.
                    if (Artykul.Regeneracja_id > 0)
                    {
                        string[] daneOczekujacej = wynik[1].Split('|');
                        Artk_regeneracja = CLArtykulWKoszyku.DodajRegeneracje(Artk_ocz, Int32.Parse(daneOczekujacej[2]), Int32.Parse(daneOczekujacej[0]), 0, cena, kontr_rodzaj_kraj, kontr_id);
                        Artk_regeneracja.ZamowienieOczekujace = true;
                    }
                }
            }

            // A deposit is recorded only when a pending order was created and the box is ticked,
            // editable and holds a positive amount. It is attached to the main position id, or to
            // the pending line's id when the main id is 0.
            if (Artk_ocz != null)
            { //mam utworzone dane dla zam oczekującego, sparwdzę pozId
                var id = Artk.PozId;
                if (id == 0) id = Artk_ocz.PozId;
                decimal zaliczka;
                if (id != 0 && chbZaliczka.Checked && chbZaliczka.Enabled && Decimal.TryParse(edZaliczka.Text, out zaliczka) && zaliczka > 0)
                {
                    new ZaliczkaService().Add(new WplaconaZaliczka()
                        {
                            PozycjaId = id,
                            UzytkownikId = CLUzytkownik.Uzytkownik.Uzyt_id,
                            Wartosc = zaliczka,
                            ArtykulId = Artk.Artykul.Art_id,
                            KontrahentId = kontr_id
                        });
                    Artk.Zaliczka = zaliczka;
                }
            }

            // Outcome mapping when messages are enabled: Cancel means nothing usable was saved, OK
            // means the line was saved fully or partly, and Retry means the pending-order option
            // was used. Like OK, Retry keeps the new price when the form closes.
            if (_czyWyswietlacKomunikaty && zarezerwowanaIlosc == 0 && rbSprzedazUtracona.Checked)
            {
                Teksty.Uwaga(561); //Brak artykułu! Czy na pewno zapisać?
                DialogResult = DialogResult.Cancel;
                if (!OdRazuZapisz)
                    Close();

                return;
            }
            // Nothing reserved, but a pending order was created: message 562 and Retry.
            if (_czyWyswietlacKomunikaty && zarezerwowanaIlosc == 0 && (dodanieOczekujace && rbZamowienieOczekujace.Checked))
            {
                Teksty.Uwaga(562); //Brak artykułu! Czy na pewno utworzyć zamówienie oczekujące?
                DialogResult = DialogResult.Retry;
                if (!OdRazuZapisz)
                    Close();

                return;
            }
            // Partial reservation on a lost sale: message 564, and the saved part counts as OK.
            if (_czyWyswietlacKomunikaty && zarezerwowanaIlosc != 0 && zarezerwowanaIlosc != ilosc && rbSprzedazUtracona.Checked)
            {
                Teksty.Uwaga(564);//Nie udało się dodać całości ilości artykułu! 
                DialogResult = DialogResult.OK;

                if (!OdRazuZapisz)
                    Close();

                return;
            }
            // Partial reservation with a pending order: message 563 and Retry.
            if (_czyWyswietlacKomunikaty && zarezerwowanaIlosc != 0 && zarezerwowanaIlosc != ilosc && rbZamowienieOczekujace.Checked)
            {
                Teksty.Uwaga(563); //Nie udało się dodać całości ilości artykułu! Utowrzono 
                DialogResult = DialogResult.Retry;

                if (!OdRazuZapisz)
                    Close();

                return;
            }
            // Nothing reserved with no follow-up action: message 565 and Cancel.
            if (_czyWyswietlacKomunikaty && zarezerwowanaIlosc == 0 && rbBezAkcji.Checked)
            {
                Teksty.Uwaga(565); //Nie można zapisać danych
                DialogResult = DialogResult.Cancel;

                if (!OdRazuZapisz)
                    Close();

                return;
            }
            // Partial reservation with no follow-up action: message 566, OK.
            if (_czyWyswietlacKomunikaty && zarezerwowanaIlosc != 0 && zarezerwowanaIlosc != ilosc && rbBezAkcji.Checked)
            {
                Teksty.Uwaga(566); //Nie wszystko zostało zapisane! Zostało zapisane{0} z {1}
                DialogResult = DialogResult.OK;

                if (!OdRazuZapisz)
                    Close();

                return;
            }

            // Full reservation, or any outcome while messages are disabled.
            DialogResult = DialogResult.OK;

            if (!OdRazuZapisz)
                Close();
        }

        /// <summary>
        /// Cancel makes FormClosed restore the price and discount captured on Shown.
        /// </summary>
        private void btAnuluj_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion

        #region Docelowo

        /// <summary>
        /// Enables and selects the destination radios allowed by the document type: "F" invoice,
        /// "G" fitting, "A" both with the contractor's default, "N" undetermined only, and "B"
        /// fitting only. Any other code leaves the radios untouched. "A" reads kontrahent, and the
        /// caller passes "B" whenever there is no contractor.
        /// </summary>
        private void UstawDocelowoKlienta(String docelowo)
        {
            if (docelowo == "F")
            {
                rbFaktura.Enabled = true;
                rbFaktura.Checked = true;
                rbPrzymiarka.Enabled = false;
                rbNieokreslono.Enabled = true;
            }
            if (docelowo == "G")
            {
                rbPrzymiarka.Enabled = true;
                rbPrzymiarka.Checked = true;
                rbFaktura.Enabled = false;
                rbNieokreslono.Enabled = true;
            }
            if (docelowo == "A")
            {
                rbPrzymiarka.Enabled = true;
                rbFaktura.Enabled = true;
                rbNieokreslono.Enabled = true;
                if (kontrahent.DomyslnyDokument == "F") rbFaktura.Checked = true;
                if (kontrahent.DomyslnyDokument == "G") rbPrzymiarka.Checked = true;
            }
            if (docelowo == "N")
            {
                rbNieokreslono.Enabled = true;
                rbNieokreslono.Checked = true;
                rbFaktura.Enabled = false;
                rbPrzymiarka.Enabled = false;
            }
            if (docelowo == "B")
            {
                rbNieokreslono.Enabled = false;
                rbFaktura.Enabled = false;
                rbPrzymiarka.Enabled = true;
                rbPrzymiarka.Checked = true;
            }
        }

        /// <summary>
        /// Restores the remembered destination only when its radio is enabled. A value that this
        /// contractor does not allow keeps the selection made by UstawDocelowoKlienta.
        /// </summary>
        private void ZaznaczDocelowo()
        {
            if (edycja) docelowo_save = Artk.Docelowo.ToString();
            if (docelowo_save == "F")
                if (rbFaktura.Enabled) rbFaktura.Checked = true;
            if (docelowo_save == "G")
                if (rbPrzymiarka.Enabled) rbPrzymiarka.Checked = true;
            if (docelowo_save == "N")
                if (rbNieokreslono.Enabled) rbNieokreslono.Checked = true;
            if (docelowo_save == "5")
                if (rbReklama.Enabled) rbReklama.Checked = true;
        }
        #endregion

        #region Nazwa

        private void edNazwa_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape restores the catalog name in place of the edited one.
            if (e.KeyCode == Keys.Escape) edNazwa.Text = Artykul.Nazwa;
            e.Handled = true;
        }

        #endregion

        #region Cena

        /// <summary>
        /// Parses the net price with spaces removed, since the formatted texts use them as group
        /// separators. Negative entries are restored from Artk. The new price is checked, and on
        /// success the discount, gross and margin fields are recomputed and the new baseline
        /// stored.
        /// </summary>
        private void edCena_Leave(object sender, EventArgs e)
        {
            if (Reklamowy) return;
          
            try
            {
                decimal cena = decimal.Parse(edCena.Text.Replace(" ", ""));
                // An unchanged value returns here without touching bledna_wartosc.
                if (cena == cena_old) return;
                if (cena < 0)
                {
                    edCena.Text = Artk.Cena.ToString();
                    return;
                }
                Artk.Cena = cena;
                cena_sprawdzona = false;
                // A rejected price (-1) reverts both the text and Artk.Cena to the last accepted
                // value. A result of 0 continues with the minimum-margin price SprawdzCene put
                // into Artk.Cena.
                if (SprawdzCene() == -1)
                {
                    edCena.Text = cena_old.ToString();
                    Artk.Cena = cena_old;
                    this.ActiveControl = edCena;
                    bledna_wartosc = false;
                    return;
                }
                // SetDiscount runs ChangeDiscount without updating prices, so the percentage
                // follows the new price instead of changing it again.
                this.SetDiscount(Artk.Rabat);
                edRabatBrutto.Text = Artk.RabatBruttoTekst();
                edCena.Text = Artk.CenaTekst();
                edCenaB.Text = Artk.CenaBruttoText();
                PrzeliczMarze();
                this.rabat_old = Artk.Rabat;
                this.rabatB_old = Artk.RabatBrutto;
                this.cena_old = Artk.Cena;
                this.cenaB_old = Artk.CenaBrutto;
                this.marza_old = _calculatedMargin;

                bledna_wartosc = false;
            }
            catch
            {
                // A parse failure keeps the focus in the box and blocks saving until a valid value
                // is entered.
                Teksty.Blad(553); //Podana wartość jest niepoprawna!
                this.ActiveControl = edCena;
                bledna_wartosc = true;
            }
            
         }

        /// <summary>
        /// Returns 1 when the price is acceptable or not subject to control (already checked, sale
        /// article, or prefix with KontrolaCeny "N"). Returns 0 when the user chose the
        /// minimum-margin price, and -1 when the user rejected it. A price below the minimum-margin
        /// price, or a zero price on an article not of kind 'R', triggers the warning dialog.
        /// </summary>
        private int SprawdzCene()
        {
            if (cena_sprawdzona == true) return 1;
            if (Artykul.Wyprzedaz) return 1;
            if (Prefiksy.ZwrocPrefiksy()[Artykul.Prefiks].KontrolaCeny == "N") return 1;
            cena_sprawdzona = true;
            bool przypomnienie = false;
            if (Artk.Cena < Artk.CenaMarzaMinimalna)
            {
                przypomnienie = true;
            }
            if (Artk.Cena == 0 && Artk.Artykul.Rodzaj != 'R')
            {
                przypomnienie = true;
                // A zero price is never remembered as checked, so it is checked again on every
                // later call.
                cena_sprawdzona = false;
            }
            // With messages disabled there is no dialog, and the result is 1 even when a warning
            // was due.
            if (_czyWyswietlacKomunikaty && przypomnienie)
            {
                // The dialog is told whether at least one of the two actions is enabled; the
                // non-short-circuit | evaluates both operands.
                FmPytanieCena fm = new FmPytanieCena(anMarzaMin.Enabled | anCenaZak.Enabled, Artk.Artykul.PrefiksIndeks);
                fm.ShowDialog();
                if (fm.DialogResult == DialogResult.Cancel)
                {
                    cena_sprawdzona = false;
                    return -1;
                }
                if (fm.DialogResult == DialogResult.Retry)
                {
                    Artk.Cena = Artk.CenaMarzaMinimalna;
                    return 0;
                }
                // Even after the dialog, a zero price is rejected unless the article is of kind
                // 'R'.
                if (Artk.Cena == 0 && Artk.Artykul.Rodzaj != 'R')
                {
                    cena_sprawdzona = false;
                    return -1;
                }
            }
            return 1;
        }

		/// <summary>
		/// Applies the same conditions as SprawdzCene without a dialog and returns true when a
		/// warning would be due. Sale articles and prefixes without control return false.
		/// </summary>
		public bool SprawdzCeneBezTworzeniaKomunikatu()
		{
			if (Artykul.Wyprzedaz) return false;
			if (Prefiksy.ZwrocPrefiksy()[Artykul.Prefiks].KontrolaCeny == "N") return false;

			cena_sprawdzona = true;
			bool przypomnienie = false;
			if (Artk.Cena < Artk.CenaMarzaMinimalna)
				przypomnienie = true;

			if (Artk.Cena == 0 && Artk.Artykul.Rodzaj != 'R')
			{
				przypomnienie = true;
				cena_sprawdzona = false;
			}
			return przypomnienie;
		}

		#endregion

		#region Rabat

		private void edRabat_Leave(object sender, EventArgs e)
        {
        }

        #endregion

        #region Ilosc

        private void edIlosc_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Enter in the quantity box saves at once.
        /// </summary>
        private void edIlosc_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                btZapisz_Click(null, null);
        }

        #endregion

        #region Magazyn

        /// <summary>
        /// Ignored during setup. Otherwise the article's warehouse changes, which also changes the
        /// FIFO purchase price GetPurchasePrice reads. The assignment in WypelnijPola arrives here
        /// after init is cleared, with Artk already set.
        /// </summary>
        private void cbMagazyn_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (init) return;
            Artykul.NrMagazynu = (int)cbMagazyn.SelectedValue;
            UstawStanBiezacy();
        }

       
        #endregion

        #region Ogólne

        /// <summary>
        /// Focuses and selects the quantity box and captures the price and discount for a later
        /// restore. It also locks price editing without the "RZC" right and closes with Cancel when
        /// an invoice-only article cannot be invoiced for this contractor.
        /// </summary>
        private void FmWlasciwosciPozycji_Shown(object sender, EventArgs e)
        {
            if (!focus_ustawiony)
            {
                this.ActiveControl = edIlosc;
            }
            // Selecting 100 characters from the start covers the whole text of the quantity box.
            edIlosc.Select(0, 100);
            Artk_ocz = null;
            if (!multiselect)
                Artk.ZapamietajCeneRabat();

            if (CLAkcja.SprawdzPrawo("RZC") == false)
                ZablokujEdycjeCeny();
            if (!multiselect && Artk.Artykul.TylkoFaktura && !rbFaktura.Enabled)
            {
                Teksty.Uwaga(2200); //Artykuł można zarezerwować jedynie dla dokumentu Faktura.
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }
        }

        /// <summary>
        /// Locks every field that can change the price, which covers net, gross, margin, percentage
        /// discount and gross discount.
        /// </summary>
        private void ZablokujEdycjeCeny()
        {
            edCena.Enabled = false;
            edCenaB.Enabled = false;
            edMarza.Enabled = false;
            nuDiscount.Enabled = false;
            edRabatBrutto.Enabled = false;
        }

        #endregion

        #region Cena brutto

        /// <summary>
        /// Same flow as edCena_Leave, starting from the gross price written into Artk.CenaBrutto.
        /// </summary>
        private void edCenaB_Leave(object sender, EventArgs e)
        {
            if (Reklamowy) return;
            try
            {
                decimal cenaB = decimal.Parse(edCenaB.Text.Replace(" ", ""));
                if (cenaB == cenaB_old) return;
                if (cenaB < 0)
                {
                    edCenaB.Text = Artk.CenaBrutto.ToString();
                    return;
                }
                Artk.CenaBrutto = cenaB;
                cena_sprawdzona = false;
                

                if (SprawdzCene() == -1)
                {
                    edCenaB.Text = cenaB_old.ToString();
                    Artk.CenaBrutto = cenaB_old;
                    this.ActiveControl = edCenaB;
                    bledna_wartosc = false;
                    return;
                }
                // The discount is recomputed from the line without changing prices again, then
                // every sibling field is refreshed from Artk.
                this.SetDiscount(Artk.Rabat);
                edRabatBrutto.Text = Artk.RabatBruttoTekst();
                edCena.Text = Artk.CenaTekst();
                edCenaB.Text = Artk.CenaBruttoText();
                PrzeliczMarze();
                this.rabat_old = Artk.Rabat;
                this.rabatB_old = Artk.RabatBrutto;
                this.cena_old = Artk.Cena;
                this.cenaB_old = Artk.CenaBrutto;
                this.marza_old = _calculatedMargin;

                bledna_wartosc = false;
            }
            catch
            {
                Teksty.Blad(553); //Podana wartość jest niepoprawna!
                this.ActiveControl = edCenaB;
                bledna_wartosc = true;
            }
        }

        #endregion

        #region KeyDown

        /// <summary>
        /// With KeyPreview on, these shortcuts run before the focused control's handlers: Escape
        /// cancels, Ctrl+Z saves, Ctrl+A switches between margin and markup, and Ctrl+P shows or
        /// hides the margin box.
        /// </summary>
        private void FmWlasciwosciPozycji_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                btAnuluj_Click(null, null);
            if (e.KeyCode == Keys.Z && e.Control && e.Alt == false)
                btZapisz_Click(null, null);
            if (e.KeyCode == Keys.A && e.Control && e.Alt == false)
            {
                // After the switch, the label and the value are recomputed from
                // CLOgolne.MarzaNarzut.
                CLObiekty.ZmienMarzaNarzut();
                UstawTekstMarzaNarzut();
                PrzeliczMarze();

            }
            if (e.KeyCode == Keys.P && e.Control && e.Alt == false)
            {
                czyWidocznaMarzaNarzut = !czyWidocznaMarzaNarzut;
                this.lbMarzaOpis.Visible = czyWidocznaMarzaNarzut;
                this.edMarza.Visible = czyWidocznaMarzaNarzut;
                this.label3.Visible = czyWidocznaMarzaNarzut;
                // The visibility is stored as "True" or "False", the same text the constructor
                // reads with Boolean.Parse.
                CLConfig.ZapiszKlucz("WidokNarzutMarza", czyWidocznaMarzaNarzut.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Enter does not leave the box, so the Leave logic is run explicitly before saving to make
        /// the save use the new price.
        /// </summary>
        private void edCena_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                edCena_Leave(null, null);
                btZapisz_Click(null, null);
            }
        }

        private void edCenaB_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                edCenaB_Leave(null, null);
                btZapisz_Click(null, null);
            }
        }

        private void edRabat_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                edRabat_Leave(null, null);
                btZapisz_Click(null, null);
            }
        }
        #region Metody Marży
        /// <summary>
        /// Przelicza marzę jako Cena - cena_zakupu_sk
        /// </summary>
        private void PrzeliczMarze()
        {
            // Not used for advertising lines or bulk edits. The net price is parsed from the box,
            // and a null result from the calculator counts as 0. Depending on the mode, the margin
            // or the markup is shown; MarzaWz always receives the margin.
            if (Reklamowy || multiselect) return;

            var price = decimal.Parse(edCena.Text.Replace(" ", ""));
            var costPrice = this.GetPurchasePrice();
            var primaryMargin = _marginCalculator.CalculateMargin(costPrice, price).GetValueOrDefault();
            var markup = _marginCalculator.CalculateMarkUp(costPrice, price).GetValueOrDefault();
            // Any mode other than these two leaves _calculatedMargin unchanged.
            switch (CLOgolne.MarzaNarzut)
            {
                case MarzaNarzut.Margines:
                    _calculatedMargin = primaryMargin;
                    break;
                case MarzaNarzut.Narzut:
                    _calculatedMargin = markup;
                    break;     
            }
            MarzaWz = primaryMargin;
            this.WyswietlMarze();

        }
        /// <summary>
        /// Uses the chosen delivery's purchase price when one is set, otherwise the FIFO price of
        /// the current warehouse. The price is divided by Kurs and rounded to 2 places away from
        /// zero. Example: 100 / 4.2 = 23.8095... becomes 23.81.
        /// </summary>
        private decimal GetPurchasePrice() => Math.Round((Artk.CenaZakupuDostawa == 0 ? Artykul.Magazyny[this.Artykul.NrMagazynu].CenaZakupuFIFO : Artk.CenaZakupuDostawa) / this.Kurs, 2, MidpointRounding.AwayFromZero);
        /// <summary>
        /// Turns an entered margin or markup back into a net price and then runs the same check and
        /// refresh as the price boxes. In multiselect mode the typed value is only stored.
        /// </summary>
        private void edMarza_Leave(object sender, EventArgs e)
        {
            if (Reklamowy) return;
            if (multiselect && edMarza.Enabled && edMarza.Text.Trim() != "")
            {
                this._calculatedMargin = edMarza.Text.ToDecimal();
                return;
            }
            try
            {
                decimal marza = decimal.Parse(edMarza.Text.Replace(" ", ""));
                // An unchanged value returns at once.
                if (this.marza_old == marza) return;

                switch (CLOgolne.MarzaNarzut)
                {
                    case MarzaNarzut.Margines:
                        // A margin of 100 or more would divide by zero or give a negative price,
                        // so the old value is restored.
                        if (marza >= 100)
                        {
                            edMarza.Text = this.marza_old.ToString();
                            return;
                        }
                        break;

                    case MarzaNarzut.Narzut:
                        // A markup of -100 or less would give a price of zero or below, so the old
                        // value is restored.
                        if (marza <= -100)
                        {
                            edMarza.Text = this.marza_old.ToString();
                            return;
                        }
                        break;
                }

                // Same purchase price source as GetPurchasePrice, converted with a fresh rate
                // lookup for the line's currency.
                decimal cenaZakupu = Artk.CenaZakupuDostawa == 0 ? Artykul.Magazyny[Artykul.NrMagazynu].CenaZakupuFIFO : Artk.CenaZakupuDostawa;

                cenaZakupu = Math.Round(cenaZakupu / KursExportowy.ZwrocKursyExportowe()[Artk.NrWaluty], 2, MidpointRounding.AwayFromZero);

                switch (CLOgolne.MarzaNarzut)
                {
                    case MarzaNarzut.Margines:
                        // Example: purchase 80 and margin 20 give 80 / (1 - 0.2) = 100.00;
                        // purchase 80 and markup 25 give 80 * 1.25 = 100.00.
                        Artk.Cena = Math.Round(cenaZakupu / (1 - (marza / 100)), 2, MidpointRounding.AwayFromZero);
                        break;

                    case MarzaNarzut.Narzut:
                        Artk.Cena = Math.Round(cenaZakupu * (1 + (marza / 100)), 2, MidpointRounding.AwayFromZero);
                        break;
                }

                this.cena_sprawdzona = false;
                // A rejected price restores the margin text and the last accepted net price.
                if (this.SprawdzCene() == -1)
                {
                    edMarza.Text = this.marza_old.ToString();
                    Artk.Cena = this.cena_old;
                    this.ActiveControl = edMarza;
                    this.bledna_wartosc = false;
                    return;
                }

                // After SetDiscount and the refreshed text fields, PrzeliczMarze recomputes the
                // displayed margin from the rounded price, so it can differ slightly from the
                // typed value.
                SetDiscount(Artk.Rabat);
                edRabatBrutto.Text = Artk.RabatBruttoTekst();
                edCena.Text = Artk.CenaTekst();

                edCenaB.Text = Artk.CenaBruttoText();

                PrzeliczMarze();
                this.rabat_old = Artk.Rabat;
                this.rabatB_old = Artk.RabatBrutto;
                this.cena_old = Artk.Cena;
                this.cenaB_old = Artk.CenaBrutto;
                this.marza_old = _calculatedMargin;

                bledna_wartosc = false;
            }
            catch
            {
                Teksty.Blad(553); //Podana wartość jest niepoprawna!
                this.ActiveControl = edMarza;
                bledna_wartosc = true;
            }
        }
        #endregion

        private void edMarza_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.edMarza_Leave(null, null);
                this.btZapisz_Click(null, null);
            }
        }



        /// <summary>
        /// Shared by the invoice, fitting, undetermined and advertising radios but not by "bez
        /// zmian", so choosing that option never overwrites the remembered destination.
        /// </summary>
        private void rbFaktura_CheckedChanged(object sender, EventArgs e)
        {
            if (init) return;
            ZapamietajDocelowo();
        }

        /// <summary>
        /// When none of the four radios is checked, the remembered value stays unchanged.
        /// </summary>
        private void ZapamietajDocelowo()
        {
            if (rbFaktura.Checked) docelowo_save = "F";
            if (rbPrzymiarka.Checked) docelowo_save = "G";
            if (rbNieokreslono.Checked) docelowo_save = "N";
            if (rbReklama.Checked) docelowo_save = "5";
        }

        /// <summary>
        /// Shared by all three out-of-stock radios; the static akcja_brak_save carries the choice
        /// into the next instance.
        /// </summary>
        private void rbZamowienieOczekujace_CheckedChanged(object sender, EventArgs e)
        {
            if (rbZamowienieOczekujace.Checked) akcja_brak_save = "O";
            if (rbSprzedazUtracona.Checked) akcja_brak_save = "S";
            if (rbBezAkcji.Checked) akcja_brak_save = "B";
        }

        /// <summary>
        /// Applies the gross discount through Artk.UstawRabatBrutto. The returned percentage is
        /// then pushed into the spinner without changing prices again, and the remaining fields are
        /// refreshed.
        /// </summary>
        private void edRabatBrutto_Leave(object sender, EventArgs e)
        {
            if (Reklamowy) return;
            try
            {
                decimal rabatB = decimal.Parse(edRabatBrutto.Text.Replace(" ", ""));
                if (rabatB == rabatB_old) return;
                Artk.UstawRabatBrutto(rabatB, true);
                cena_sprawdzona = false;
                if (SprawdzCene() == -1)
                {
                    edRabatBrutto.Text = rabatB_old.ToString();
                    Artk.UstawRabatBrutto(rabatB_old, true);
                    this.ActiveControl = edRabatBrutto;
                    bledna_wartosc = false;
                    return;
                }
                edRabatBrutto.Text = Artk.RabatBruttoTekst();

                SetDiscount(Artk.Rabat);
                edCena.Text = Artk.CenaTekst();
                edCenaB.Text = Artk.CenaBruttoText();
                this.PrzeliczMarze();
                this.rabat_old = Artk.Rabat;
                this.rabatB_old = Artk.RabatBrutto;
                this.cena_old = Artk.Cena;
                this.cenaB_old = Artk.CenaBrutto;
                this.marza_old = _calculatedMargin;

                bledna_wartosc = false;
            }
            catch
            {
                Teksty.Blad(553); //Podana wartość jest niepoprawna!
                this.ActiveControl = edCena;
                bledna_wartosc = true;
            }
        }

        /// <summary>
        /// The label follows the global mode; other modes keep the current text.
        /// </summary>
        public void UstawTekstMarzaNarzut()
        {
            switch (CLOgolne.MarzaNarzut)
            {
                case MarzaNarzut.Margines:
                    lbMarzaOpis.Text = Teksty.ZwrocTekst(162); //Marża
                    break;

                case MarzaNarzut.Narzut:
                    lbMarzaOpis.Text = Teksty.ZwrocTekst(979); //Narzut
                    break;
            }
        }

        /// <summary>
        /// Loads the saved position by id; the button stays disabled for lines without a position
        /// id.
        /// </summary>
        private void btHistoria_Click(object sender, EventArgs e)
        {
             CLPozycja pozycja = CLPozycja.ZaladujPozycje(this.Artk.PozId);
             FmHistoria fmHistoria = new FmHistoria("POZYCJA", pozycja.PozId, pozycja.ZwrocSlownikPoleWartosc());
             fmHistoria.ShowDialog();
        }

        /// <summary>
        /// Must be called before the form is shown, otherwise the Shown handler has already focused
        /// the quantity box.
        /// </summary>
        public void UstawFocus()
        {
            this.ActiveControl = this.rbBezZmian;
            focus_ustawiony = true;
        }
        /// <summary>
        /// Users without the "PRK" right see "####" in a disabled box; with the right, a single
        /// line shows _calculatedMargin.
        /// </summary>
        public void WyswietlMarze()
        {
            if (CLAkcja.SprawdzPrawo("PRK"))
            {
                if (!multiselect)
                {
                    this.edMarza.Text = this._calculatedMargin.ToString();
                }
            }
            else
            {
                this.edMarza.Text = "####";
                this.edMarza.Enabled = false;
            }
        }

        private void edRabatBrutto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                edRabatBrutto_Leave(null, null);
                btZapisz_Click(null, null);
            }
        }

        /// <summary>
        /// Opens the delivery choice for the current quantity and the current link. For an edited
        /// position the server link is updated at once, and choosing delivery 0 removes the link,
        /// clears the delivery purchase price and shows message 2136. For a new line the id is only
        /// stored, to be linked after the first save.
        /// </summary>
        private void btWyborDost_Click(object sender, EventArgs e)
        {
            FmWyborDostawy fm = new FmWyborDostawy(this.Artk.Artykul.Art_id,
                                                   this.Artk.Artykul.NrMagazynu,
                                                   this.Artk.Artykul.PrefiksIndeks, 
                                                   this.Artk.Artykul.Nazwa,
                                                   edIlosc.Value,
                                                   Artk.PozIdPz);
            if (fm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;
            
            if (edycja)
            {
                try
                {
                    var zwpoz = new ZWPozycje();
                    int dostId = fm.ZwrocWybranaDostawe();
                    int pozId = Artk.PozId;
                    // Delivery id 0 is sent as null, which clears the link.
                    var result = zwpoz.AktualizujPowiazaniePozycjiZDostawaIAktualizujMarze(pozId, dostId != 0 ? (int?)dostId : null, CLUzytkownik.Uzytkownik.Uzyt_id);
                    if (result.HasError)
                    {
                        Teksty.Blad(result.Error);
                        return;
                    }
                    Artk.PozIdPz = dostId;
                    if (dostId == 0)
                    {
                        Artk.CenaZakupuDostawa = 0;
                        Teksty.Informacja(2136);
                    }
                }
                catch (Exception ex)
                {

                    FmError errorForm = new FmError(Resources.Message_Error_FailedToAssociateItemWithDelivery, ex, this);
                    errorForm.ShowDialog();
                    return;
                }
            }
            else
                Artk.PozIdPz = fm.ZwrocWybranaDostawe();

            // The purchase price returned by the dialog replaces the stored one, so the margin is
            // recomputed against it.
            Artk.CenaZakupuDostawa = fm.ZwrocCeneZDostawy();
            UstawWybranaDostawa();
            PrzeliczMarze();
        }

        /// <summary>
        /// In multiselect mode neither the button nor the label is shown. When a delivery is
        /// linked, the quantity and counter pickup are locked, and the button is hidden when the
        /// right is missing or the line is a regeneration line.
        /// </summary>
        private void UstawWybranaDostawa()
        {
            if (multi)
            {
                this.anWyborDostawy.Visible = false;
                this.lbWybranaDostawa.Visible = false;
                return;
            }

            if (Artk.PozIdPz > 0)
            {
                edIlosc.Enabled = false;
                this.lbWybranaDostawa.Visible = true;
                this.cbLada.Enabled = false;
                if (!this.anWyborDostawy.Enabled || Artk.Regeneracja)
                {
                    this.anWyborDostawy.Visible = false;
                    return;
                }
            }
            else
            {
                this.lbWybranaDostawa.Visible = false;
            }
        }

        /// <summary>
        /// Counter pickup and delivery choice exclude each other; unticking restores the button
        /// according to the delivery right.
        /// </summary>
        private void cbLada_CheckedChanged(object sender, EventArgs e)
        {
            if (cbLada.Checked)
            {
                btWyborDost.Enabled = false;
            }
            else
                btWyborDost.Enabled = anWyborDostawy.Enabled;
        }


        /// <summary>
        /// Lets callers choose the out-of-stock action in code. The radio's CheckedChanged event
        /// also stores it in akcja_brak_save.
        /// </summary>
        internal void UstawDomyslnyRodzajArtykulu(RodzajArtykulu rodzajArtykulu)
        {
            switch (rodzajArtykulu)
            {
                case RodzajArtykulu.BezAkcji:
                    rbBezAkcji.Checked = true;
                    break;
                case RodzajArtykulu.SprzedazUtracona:
                    rbSprzedazUtracona.Checked = true;
                    break;
                case RodzajArtykulu.ZamowienieOczekujace:
                    rbZamowienieOczekujace.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Runs the Shown steps (price snapshot, rights check, invoice-only check) before saving,
        /// so a save started from code goes through the same preparation.
        /// </summary>
        public void KliknijPrzyciskZapisz()
        {
            PrzygotujDomyslneDaneTworzaceSiePrzyOtwieraniuMenu();
            btZapisz_Click(null, null);
        }

        private void PrzygotujDomyslneDaneTworzaceSiePrzyOtwieraniuMenu()
        {
            this.FmWlasciwosciPozycji_Shown(null, null);
        }

        /// <summary>
        /// Out-of-stock actions accepted by UstawDomyslnyRodzajArtykulu.
        /// </summary>
        public enum RodzajArtykulu
        {
            SprzedazUtracona,
            ZamowienieOczekujace,
            BezAkcji,
        }

        /// <summary>
        /// The amount box is editable only while the deposit box is ticked.
        /// </summary>
        private void chbZaliczka_CheckedChanged(object sender, EventArgs e)
        {
            edZaliczka.Enabled = chbZaliczka.Checked;
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only digits, control keys and commas are accepted, so a negative sign or a dot cannot be
        /// typed.
        /// </summary>
        private void edZaliczka_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && e.KeyChar != ',')
            {
                e.Handled = true;
            }
        }


        /// <summary>
        /// Applies the percentage discount to Artk and checks the resulting price. Values of 100 or
        /// more and below 0 are put back to Artk.Rabat. A price rejected by SprawdzCene restores
        /// the previous discount on both the control and Artk. dontUpdatePrices is forwarded to
        /// UstawRabat.
        /// </summary>
        private void ChangeDiscount(bool dontUpdatePrices = false)
        {
            try
            {
                decimal rabat = nuDiscount.Value;
                // This early return on an unchanged value is why SetDiscount zeroes rabat_old
                // after clamping.
                if (this.rabat_old == rabat) return;
                if (rabat >= 100 || rabat < 0)
                {
                    nuDiscount.Value = Artk.Rabat;
                    return;
                }


                Artk.UstawRabat(rabat, true, dontUpdatePrices);
                this.cena_sprawdzona = false;
                if (this.SprawdzCene() == -1)
                {
                    nuDiscount.Value = this.rabat_old;
                    this.ActiveControl = nuDiscount;
                    Artk.UstawRabat(rabat_old, true, false);
                    this.bledna_wartosc = false;
                    return;
                }
                // Fields are refreshed from Artk, whose rounding may have changed the entered
                // percentage.
                edRabatBrutto.Text = Artk.RabatBruttoTekst();
                edCena.Text = Artk.CenaTekst();
                edCenaB.Text = Artk.CenaBruttoText();
                nuDiscount.Value = Artk.Rabat;
                PrzeliczMarze();
                this.rabat_old = Artk.Rabat;
                this.rabatB_old = Artk.RabatBrutto;
                this.cena_old = Artk.Cena;
                this.cenaB_old = Artk.CenaBrutto;
                this.marza_old = _calculatedMargin;
                WyswietlMarze();

                bledna_wartosc = false;
            }
            catch
            {
                Teksty.Blad(553); //Podana wartość jest niepoprawna!
                this.ActiveControl = nuDiscount;
                bledna_wartosc = true;
            }
        }
        /// <summary>
        /// Toggles the min/max captions and values together, so a partial range is never shown.
        /// </summary>
        private void DiscountRangeVisible(bool visible)
        {
            label8.Visible = visible;
            label9.Visible = visible;
            lbMaxDiscountRange.Visible = visible;
            lbMinDiscountRange.Visible = visible;
        }

        /// <summary>
        /// Any close other than OK or Retry (Cancel, Abort, Escape or the window button) restores
        /// the price and discount captured on Shown. Multiselect mode has no line to restore.
        /// </summary>
        private void FmWlasciwosciPozycji_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK && this.DialogResult != DialogResult.Retry && !multiselect)
            {
                Artk.PrzywrocStaraCeneRabat();
            }
        }
        #endregion
    }
}
