using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using SelroTro.Ogolne;

namespace SelroTro.ModulBazowy
{
    // Formatka bazowa modulow ERP: opis modulu, akcje, teksty, kontekst kontrahenta i parametr modulu
    public class FmModulBazowy : Form
    {
        private object _parametrModulu;

        public FmModulBazowy()
        {
            Teksty = new CLKomunikaty();
            ActionList = new ListaAkcji();
            KeyPreview = true; // skroty klawiszowe modulu (F2, F3, ...) obsluguje formatka
        }

        protected ListaAkcji ActionList { get; }

        protected Image Ikona { get; set; }

        protected bool Instalacja { get; set; }

        protected string Kod { get; set; }

        // Kolumna sortowania listy modulu, pamietana w ustawieniach uzytkownika
        protected int KolumnaSort
        {
            get { return CLConfig.OdczytajWartosc("KolumnaSort_" + Name).ToInt(); }
            set { CLConfig.ZapiszKlucz("KolumnaSort_" + Name, value.ToString()); }
        }

        protected int KontrId { get; private set; }

        // Ikony modulow ERP
        protected Hashtable ListaIkon => CLModuly.ListaIkon;

        protected bool MultiStart { get; set; }

        protected string Nazwa { get; set; }

        protected string Opis { get; set; }

        // Parametr przekazany przez powloke ERP; jego ustawienie wywoluje UstawParametrModulu
        public object ParametrModulu
        {
            get { return _parametrModulu; }
            set
            {
                _parametrModulu = value;
                UstawParametrModulu();
            }
        }

        protected Keys SkrotKlawiszowy { get; set; }

        protected CLKomunikaty Teksty { get; }

        protected string TypModulu { get; set; }

        public void UstawKontekstKontrahenta(int kontrId, string opisKontrahenta)
        {
            KontrId = kontrId;
            if (!string.IsNullOrEmpty(opisKontrahenta))
                Text += " - " + opisKontrahenta;
            WypelnijListe();
        }

        // Modul odczytuje ParametrModulu
        protected virtual void UstawParametrModulu()
        {
        }

        protected string Wersja { get; set; }

        // Modul wypelnia swoja liste dla biezacego kontekstu
        protected virtual void WypelnijListe()
        {
        }
    }
}
