/*
 * Holds one basket line and keeps its net price, gross price and discount consistent. Every price
 * change goes through the setters or UstawRabat, which recompute the other two from the retail
 * price and the line's VAT rate. The constructor sets the VAT rate and starting discount through
 * UstawCeny, from the contractor or from a discount profile. OdswiezDaneArtykulu repeats this
 * after a contractor change, optionally keeping the old price. Line values are rounded to two
 * places per line, from net or from gross depending on the document mode.
 */
using System;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;

namespace SelroTro.ObiektyDanych
{
    // Pozycja koszyka: artykul, ilosc, cena netto w walucie dokumentu i rabat od ceny detalicznej
    public class CLArtykulWKoszyku
    {
        private const string FormatKwoty = "# ### ##0.00";

        private decimal _cena;
        private decimal _cenaBrutto;
        private decimal _rabat;
        private decimal _rabatKontrahenta;
        private decimal _stawkaVat;
        private int _nrStawkiVat;
        private string _rodzajKraj;
        private string _wyliczanieUjemnegoRabatu;
        private int _kontrId;
        private CLArtykulWKoszyku _artkReg;
        /// <summary>
        /// Filled by ZapamietajCeneRabat and put back by PrzywrocStaraCeneRabat; all three are zero
        /// until the first save.
        /// </summary>
        private decimal _staraCena, _staraCenaBrutto, _staryRabat;

        public CLArtykulWKoszyku(CLArtykulWKoszyku zrodlo)
        {
            // The copy shares the same CLArtykul object but has its own price fields, so repricing
            // the copy leaves the source line alone.
            Artykul = zrodlo.Artykul;
            Ilosc = zrodlo.Ilosc;
            Docelowo = zrodlo.Docelowo;
            ZmienionaNazwa = zrodlo.ZmienionaNazwa;
            NrWaluty = zrodlo.NrWaluty;
            PozId = zrodlo.PozId;
            PozIdPz = zrodlo.PozIdPz;
            PozIdReg = zrodlo.PozIdReg;
            Regeneracja = zrodlo.Regeneracja;
            ZamowienieOczekujace = zrodlo.ZamowienieOczekujace;
            ZOczekujacej = zrodlo.ZOczekujacej;
            Promocja = zrodlo.Promocja;
            Lada = zrodlo.Lada;
            SztywnaCena = zrodlo.SztywnaCena;
            Uwagi = zrodlo.Uwagi;
            NrPrzekierowanego = zrodlo.NrPrzekierowanego;
            MarzaWz = zrodlo.MarzaWz;
            Zaliczka = zrodlo.Zaliczka;
            Skonto = zrodlo.Skonto;
            Uzyt_id = zrodlo.Uzyt_id;
            Uzytkownik = zrodlo.Uzytkownik;
            Data_utworzenia = zrodlo.Data_utworzenia;
            StanCalkowity = zrodlo.StanCalkowity;
            StanRezerwacji = zrodlo.StanRezerwacji;
            StanWz = zrodlo.StanWz;
            CenaZakupuDostawa = zrodlo.CenaZakupuDostawa;
            ZaokraglanieBrutto = zrodlo.ZaokraglanieBrutto;
            _cena = zrodlo._cena;
            _cenaBrutto = zrodlo._cenaBrutto;
            _rabat = zrodlo._rabat;
            _rabatKontrahenta = zrodlo._rabatKontrahenta;
            _stawkaVat = zrodlo._stawkaVat;
            _nrStawkiVat = zrodlo._nrStawkiVat;
            _rodzajKraj = zrodlo._rodzajKraj;
            _wyliczanieUjemnegoRabatu = zrodlo._wyliczanieUjemnegoRabatu;
            _kontrId = zrodlo._kontrId;
            // wiersz regeneracji kopiowany osobno, zeby kopia nie zmieniala wiersza koszyka
            if (zrodlo._artkReg != null)
                _artkReg = new CLArtykulWKoszyku(zrodlo._artkReg);
        }

        public CLArtykulWKoszyku(CLArtykul artykul, decimal ilosc, char docelowo, string zmienionaNazwa, int nrWaluty, string wyliczanieUjemnegoRabatu, int pozId, int nrStawkiVat, string rodzajKraj, DateTime dataUtworzenia, string uzytkownik, int uzytId, int pozIdPz, int kontrId, decimal stanCalkowity, decimal stanRezerwacji, decimal stanWz, int? nrProfiluRabatowego = null)
        {
            Artykul = artykul;
            Ilosc = ilosc;
            Docelowo = docelowo;
            ZmienionaNazwa = zmienionaNazwa;
            NrWaluty = nrWaluty;
            PozId = pozId;
            Data_utworzenia = dataUtworzenia;
            Uzytkownik = uzytkownik;
            Uzyt_id = uzytId;
            PozIdPz = pozIdPz;
            StanCalkowity = stanCalkowity;
            StanRezerwacji = stanRezerwacji;
            StanWz = stanWz;
            Uwagi = "";
            NrPrzekierowanego = "";
            _nrStawkiVat = nrStawkiVat;
            _rodzajKraj = rodzajKraj;
            _wyliczanieUjemnegoRabatu = wyliczanieUjemnegoRabatu;
            _kontrId = kontrId;
            // Runs last because it reads the VAT number, country kind, contractor id and article
            // assigned above.
            UstawCeny(nrProfiluRabatowego);
        }

        // Wiersz regeneracji (kaucji) powiazany z tym wierszem
        public CLArtykulWKoszyku ArtkReg
        {
            get { return _artkReg; }
            set
            {
                // Apart from copying, this is the only place Regeneracja becomes true. Assigning
                // null detaches the line without touching the old line's flag.
                _artkReg = value;
                if (value != null)
                    value.Regeneracja = true;
            }
        }

        public CLArtykul Artykul { get; private set; }

        // Cena netto po rabacie w walucie dokumentu; rabat liczony od ceny detalicznej
        public decimal Cena
        {
            get { return _cena; }
            set
            {
                // Example: 80.00 at 23% VAT gives gross 98.40 and, with a retail price of 100.00,
                // a discount of 20.00.
                _cena = value;
                _cenaBrutto = Math.Round(value * (1 + _stawkaVat / 100), 2, MidpointRounding.AwayFromZero);
                _rabat = WyliczRabat(value);
            }
        }

        // Cena, ktora pozycja mialaby bez wyprzedazy (z rabatem kontrahenta)
        public decimal CenaBezWyprzedazy => Artykul.Wyprzedaz ? Math.Round(Artykul.CenaDetaliczna * (1 - _rabatKontrahenta / 100), 2, MidpointRounding.AwayFromZero) : _cena;

        // Przy ZaokraglanieBrutto wpisana cena brutto zostaje dokladnie taka, netto z niej wynika
        public decimal CenaBrutto
        {
            get { return _cenaBrutto; }
            set
            {
                // Net is derived from gross, and the Cena setter then recomputes gross from net,
                // which can drift: 0.99 at 23% gives net 0.80 and gross 0.98. ZaokraglanieBrutto
                // puts the typed 0.99 back, while the discount stays the one computed from net.
                Cena = Math.Round(value / (1 + _stawkaVat / 100), 2, MidpointRounding.AwayFromZero);
                if (ZaokraglanieBrutto)
                    _cenaBrutto = value;
            }
        }

        public string CenaBruttoText()
        {
            return _cenaBrutto.ToString(FormatKwoty);
        }

        public decimal CenaDetalBrutto => Math.Round(Artykul.CenaDetaliczna * (1 + _stawkaVat / 100), 2, MidpointRounding.AwayFromZero);

        // Najnizsza cena zachowujaca minimalna marze artykulu (koszt z dostawy albo FIFO magazynu, w walucie dokumentu)
        public decimal CenaMarzaMinimalna => Math.Round(Koszt() / (1 - Artykul.MarzaMinimalna / 100), 2, MidpointRounding.AwayFromZero);

        public string CenaTekst()
        {
            return _cena.ToString(FormatKwoty);
        }

        public decimal CenaZakupuDostawa { get; set; }

        public DateTime Data_utworzenia { get; private set; }

        public char Docelowo { get; set; }

        public string DocelowoTekst()
        {
            // Known codes map to texts from CLKomunikaty; any other code is returned as the
            // character itself.
            CLKomunikaty teksty = new CLKomunikaty();
            switch (Docelowo)
            {
                case 'F': return teksty.ZwrocTekst(315);
                case 'G': return teksty.ZwrocTekst(316);
                case 'N': return teksty.ZwrocTekst(434);
                case '5': return teksty.ZwrocTekst(878);
            }
            return Docelowo.ToString();
        }

        // Wiersz regeneracji (kaucji): cena detaliczna, bez rabatu, sztywna cena, docelowo jak rodzic
        public static CLArtykulWKoszyku DodajRegeneracje(CLArtykulWKoszyku rodzic, int artIdRegeneracji, int pozIdRegeneracji, int x, decimal ilosc, string rodzajKraj, int kontrId)
        {
            // The regeneration article must exist, because a missing one comes back null and the
            // constructor below dereferences it. It is read in the parent's currency and
            // warehouse.
            CLArtykul artykul = CLArtykul.ZwrocArtykul(artIdRegeneracji, kontrId, rodzic.NrWaluty, true, rodzic.Artykul.NrMagazynu);
            // A VAT number of 0 makes UstawCeny take the article's own rate, or zero abroad. Order
            // references and stock figures start at zero.
            CLArtykulWKoszyku reg = new CLArtykulWKoszyku(artykul, ilosc, rodzic.Docelowo, "", rodzic.NrWaluty, rodzic._wyliczanieUjemnegoRabatu, pozIdRegeneracji, 0, rodzajKraj,
                DateTime.Now, rodzic.Uzytkownik, rodzic.Uzyt_id, 0, kontrId, 0, 0, 0);
            // A discount of 0 with recalculation sets the price to the plain retail price,
            // replacing any contractor discount that UstawCeny applied. SztywnaCena then keeps
            // that price through later refreshes.
            reg.UstawRabat(0, true, false);
            reg.SztywnaCena = true;
            reg.Uwagi = rodzic.Uwagi;
            rodzic.ArtkReg = reg;
            rodzic.PozIdReg = pozIdRegeneracji;
            return reg;
        }

        public decimal Ilosc { get; set; }

        public bool Lada { get; set; }

        public decimal MarzaWz { get; set; }

        public string NrPrzekierowanego { get; set; }

        public int NrWaluty { get; private set; }

        // Ponownie czyta artykul dla kontrahenta (waluta, stany); z przeliczeniem ustawia cene kontrahenta lub profilu rabatowego
        public void OdswiezDaneArtykulu(CLKontrahent kontrahent, bool przeliczCene, int? nrProfiluRabatowego = null)
        {
            // Without a contractor, the line falls back to the default currency, country kind K
            // (under which VAT applies) and no negative discounts.
            _kontrId = kontrahent == null ? 0 : kontrahent.Kontr_id;
            NrWaluty = kontrahent == null ? CLOgolne.WalutaDomyslna : kontrahent.Nr_waluty;
            _rodzajKraj = kontrahent == null ? "K" : kontrahent.Rodzaj_kraj;
            _wyliczanieUjemnegoRabatu = kontrahent == null ? "" : kontrahent.Wyliczanie_ujemnego_rabatu;
            // The article is always reloaded with jestKontr true, so NrWaluty decides the
            // currency; it already holds the default currency when there is no contractor.
            Artykul = CLArtykul.ZwrocArtykul(Artykul.Art_id, _kontrId, NrWaluty, true, Artykul.NrMagazynu);
            // The old price is saved before UstawCeny overwrites it. It is restored through the
            // Cena setter when no repricing is wanted or the price is fixed. Gross and discount
            // are then recomputed against the reloaded retail price and VAT rate, while the net
            // number stays as it was.
            decimal cena = _cena;
            UstawCeny(nrProfiluRabatowego);
            if (!przeliczCene || SztywnaCena)
                Cena = cena;
        }

        public int PozId { get; set; }

        public int PozIdPz { get; set; }

        public int PozIdReg { get; set; }

        public bool Promocja { get; set; }

        public void PrzywrocStaraCeneRabat()
        {
            // The fields are written directly, bypassing the Cena setter, so all three come back
            // exactly as saved.
            _cena = _staraCena;
            _cenaBrutto = _staraCenaBrutto;
            _rabat = _staryRabat;
        }

        public decimal Rabat => _rabat;

        // Rabat brutto: kwota na jednostce (cena detaliczna brutto - cena brutto)
        public decimal RabatBrutto => CenaDetalBrutto - _cenaBrutto;

        public string RabatBruttoTekst()
        {
            return RabatBrutto.ToString(FormatKwoty);
        }

        public string RabatTekst()
        {
            return _rabat.ToString(FormatKwoty);
        }

        public bool Regeneracja { get; private set; }

        public decimal Skonto { get; set; }

        public decimal StanCalkowity { get; private set; }

        public decimal StanRezerwacji { get; private set; }

        public decimal StanWz { get; private set; }

        public bool SztywnaCena { get; set; }

        // przeliczCene = false: tylko zapamietanie rabatu (cena z bazy);
        // nieAktualizujCen = true: rabat wynika z juz zmienionej ceny
        public void UstawRabat(decimal rabat, bool przeliczCene, bool nieAktualizujCen)
        {
            // Example: retail 100.00, discount 15 and 23% VAT give net 85.00 and gross 104.55. In
            // the two early-return cases the price fields keep their old values even though the
            // discount changed.
            _rabat = rabat;
            if (!przeliczCene || nieAktualizujCen)
                return;
            _cena = Math.Round(Artykul.CenaDetaliczna * (1 - rabat / 100), 2, MidpointRounding.AwayFromZero);
            _cenaBrutto = Math.Round(_cena * (1 + _stawkaVat / 100), 2, MidpointRounding.AwayFromZero);
        }

        public void UstawRabatBrutto(decimal rabatBrutto, bool x)
        {
            // This goes through the CenaBrutto setter, so net price and percentage discount follow
            // from the gross amount. For example, retail gross 123.00 less 18.45 gives gross
            // 104.55 and net 85.00.
            CenaBrutto = CenaDetalBrutto - rabatBrutto;
        }

        public string Uwagi { get; set; }

        public int Uzyt_id { get; private set; }

        public string Uzytkownik { get; private set; }

        // PrzeliczanieDokumentow: 0 = od netto, 1 = od brutto
        public decimal WartoscBrutto(int przeliczanieDokumentow)
        {
            // Mode 1 multiplies the rounded gross unit price by the quantity; mode 0, and any
            // other value, applies VAT to the rounded net total. For example, net 0.81 at 23%
            // (gross 1.00) times 3 gives 3.00 in mode 1 but 2.99 in mode 0.
            if (przeliczanieDokumentow == 1)
                return Math.Round(_cenaBrutto * Ilosc, 2, MidpointRounding.AwayFromZero);
            return Math.Round(WartoscNetto() * (1 + _stawkaVat / 100), 2, MidpointRounding.AwayFromZero);
        }

        public string WartoscBruttoTekst(int przeliczanieDokumentow)
        {
            return WartoscBrutto(przeliczanieDokumentow).ToString(FormatKwoty);
        }

        public decimal WartoscDetalBrutto(int przeliczanieDokumentow)
        {
            if (przeliczanieDokumentow == 1)
                return Math.Round(CenaDetalBrutto * Ilosc, 2, MidpointRounding.AwayFromZero);
            // The net retail value is rounded first and VAT is applied to that total, in the same
            // way as WartoscBrutto's mode 0.
            return Math.Round(Math.Round(Artykul.CenaDetaliczna * Ilosc, 2, MidpointRounding.AwayFromZero) * (1 + _stawkaVat / 100), 2, MidpointRounding.AwayFromZero);
        }

        public string WartoscNettoTekst()
        {
            return WartoscNetto().ToString(FormatKwoty);
        }

        public decimal WartoscVAT(int przeliczanieDokumentow)
        {
            // VAT is the remainder after subtracting net, so net plus VAT equals the returned
            // gross in either mode.
            return WartoscBrutto(przeliczanieDokumentow) - WartoscNetto();
        }

        // Cena z marzy (lub narzutu, wg CLOgolne.MarzaNarzut) od kosztu zakupu
        public void WyliczCeneMarza(decimal marza)
        {
            // Example for a cost of 70.00 and a value of 30: markup gives 91.00 and margin gives
            // 100.00. In margin mode a value of 100 makes the divisor zero, and decimal division
            // throws.
            if (CLOgolne.MarzaNarzut == MarzaNarzut.Narzut)
                Cena = Math.Round(Koszt() * (1 + marza / 100), 2, MidpointRounding.AwayFromZero);
            else
                Cena = Math.Round(Koszt() / (1 - marza / 100), 2, MidpointRounding.AwayFromZero);
        }

        public decimal Zaliczka { get; set; }

        public bool ZamowienieOczekujace { get; set; }

        public bool ZaokraglanieBrutto { get; set; }

        public void ZapamietajCeneRabat()
        {
            _staraCena = _cena;
            _staraCenaBrutto = _cenaBrutto;
            _staryRabat = _rabat;
        }

        public string ZmienionaNazwa { get; set; }

        public bool ZOczekujacej { get; set; }

        public decimal ZwrocCenePLN()
        {
            // Reverses the conversion in CLArtykul by multiplying by the rate of the line's
            // currency; for example, 30.00 at 4.10 gives 123.00.
            return Math.Round(_cena * KursExportowy.ZwrocKursyExportowe()[NrWaluty], 2, MidpointRounding.AwayFromZero);
        }

        public string ZwrocNazwe()
        {
            return string.IsNullOrEmpty(ZmienionaNazwa) ? Artykul.Nazwa : ZmienionaNazwa;
        }

        // Stawka VAT (0% poza krajem) i cena poczatkowa: cena detaliczna z rabatem profilu rabatowego albo kontrahenta na prefiks
        private void UstawCeny(int? nrProfiluRabatowego)
        {
            // Outside country kind K the rate is zero. Otherwise a VAT number above zero is looked
            // up, and a VAT number of 0 falls back to the article's rate.
            _stawkaVat = _rodzajKraj != "K" ? 0
                : _nrStawkiVat > 0 ? Baza.Wartosc("SELECT stawka FROM stawka_vat WHERE nr_stawki_vat = @p0", _nrStawkiVat).ToDecimal()
                : Artykul.StawkaVat;
            // A null or non-positive profile number fails the comparison and selects the
            // contractor's discount for the article's prefix. For advertising goods, the early
            // return below leaves price and discount at zero on a new line and unchanged on a
            // refresh.
            _rabatKontrahenta = nrProfiluRabatowego > 0
                ? Baza.Wartosc("SELECT rabat FROM profil_rabatowy_rabat WHERE profil_id = @p0 AND prefiks = @p1", nrProfiluRabatowego.Value, Artykul.Prefiks).ToDecimal()
                : Baza.Wartosc("SELECT rabat FROM kontrahent_rabat WHERE kontr_id = @p0 AND prefiks = @p1", _kontrId, Artykul.Prefiks).ToDecimal();
            // towar reklamowy wydawany bez ceny i rabatu
            if (Artykul.CzyJestReklamowy())
                return;
            // wyprzedaz bez rabatu
            UstawRabat(Artykul.Wyprzedaz ? 0 : _rabatKontrahenta, true, false);
        }

        private decimal WyliczRabat(decimal cena)
        {
            // A zero retail price would make the division below divide by zero, so the discount is
            // reported as 0.
            if (Artykul.CenaDetaliczna == 0)
                return 0;
            // Example: retail 50.00 and price 60.00 give (1 - 1.2) * 100 = -20.00.
            decimal rabat = Math.Round((1 - cena / Artykul.CenaDetaliczna) * 100, 2, MidpointRounding.AwayFromZero);
            // ujemny rabat (cena powyzej detalicznej) tylko gdy kontrahent ma wyliczanie ujemnego rabatu 'T'
            return rabat < 0 && _wyliczanieUjemnegoRabatu != "T" ? 0 : rabat;
        }

        private decimal WartoscNetto()
        {
            return Math.Round(_cena * Ilosc, 2, MidpointRounding.AwayFromZero);
        }

        private decimal Koszt()
        {
            // A nonzero delivery purchase price takes priority over the warehouse FIFO price. The
            // FIFO fallback needs an entry for NrMagazynu in Magazyny, or the lookup throws. The
            // cost is divided by the currency rate, so 410.00 at 4.10 gives 100.00.
            // CenaMarzaMinimalna builds on this: a cost of 70.00 with a minimum margin of 30 gives
            // 100.00.
            decimal koszt = CenaZakupuDostawa != 0 ? CenaZakupuDostawa : Artykul.Magazyny[Artykul.NrMagazynu].CenaZakupuFIFO;
            return Math.Round(koszt / KursExportowy.ZwrocKursyExportowe()[NrWaluty], 2, MidpointRounding.AwayFromZero);
        }
    }
}
