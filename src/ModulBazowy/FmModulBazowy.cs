using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using SelroTro.Ogolne;

namespace SelroTro.ModulBazowy
{
    public class FmModulBazowy : Form
    {
        protected ListaAkcji ActionList { get; set; }

        protected Image Ikona { get; set; }

        protected bool Instalacja { get; set; }

        protected string Kod { get; set; }

        protected int KolumnaSort { get; set; }

        protected int KontrId { get; set; }

        protected Hashtable ListaIkon { get; set; }

        protected bool MultiStart { get; set; }

        protected string Nazwa { get; set; }

        protected string Opis { get; set; }

        public object ParametrModulu { get; set; }

        protected Keys SkrotKlawiszowy { get; set; }

        protected CLKomunikaty Teksty { get; set; }

        protected string TypModulu { get; set; }

        public void UstawKontekstKontrahenta(int kontrId, string opisKontrahenta)
        {
            throw new NotImplementedException();
        }

        protected virtual void UstawParametrModulu()
        {
            throw new NotImplementedException();
        }

        protected string Wersja { get; set; }

        protected virtual void WypelnijListe()
        {
            throw new NotImplementedException();
        }
    }
}
