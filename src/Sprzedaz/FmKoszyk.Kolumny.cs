/*
 * Adds to FmKoszyk a private enumeration of twenty column identifiers, running from NAZWA to
 * WyslaneZamowienie, which only code inside the form can use.
 */
using System.Drawing.Text;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

using SelroTro.ModulBazowy;
using SelroTro.Zwrotnica;
using SelroTro.Kontrahenci;
using SelroTro.Dokumenty;
using SelroTro.Artykuly;


namespace SelroTro.Sprzedaz
{
    public partial class FmKoszyk : FmModulBazowy, IKoszykView
    {
    		/// <summary>
    		/// Members get implicit values from 0 (NAZWA) upward in declaration order, so inserting
    		/// or moving one shifts every later value.
    		/// </summary>
    		private enum KoszykColumnOrder
    		{
    		        NAZWA,
    		        PREFIKS,
    		        INDEKS,
    		        ILOSC,
    		        DOCELOWO,
					CENA_NETTO,
					CENA_BRUTTO,
					NETTO,
					BRUTTO,
					RABAT,
    		        KAUCJA,
    		        DATA_UTWORZENIA,
    		        UZYTKOWNIK,
    		        UWAGI,
    		        NR_PRZEKIER,
    		        MARZA,
    		        DOSTAWA,
    		        LOKALIZACJA,
    		        CENA_DETAL,
    		        WyslaneZamowienie
    		}
    		
    }
 }
