/*
 * Lists what the basket form exposes to its presenter. It offers read-only values for the
 * customer, its currency, branch, warehouse, personal pickup and remark printing. It also offers
 * settable customer routes, the selected route, whether the route combo is enabled, and the
 * reservation id.
 */
using System.Collections.Generic;

namespace SelroTro.Sprzedaz
{
    // Widok koszyka dla KoszykPresenter
    public interface IKoszykView
    {
        int KontrahentIdAsReadonly { get; }

        List<TrasaKontrahentaViewModel> TrasyKontrahenta { get; set; }

        TrasaKontrahentaViewModel ZaznaczonaTrasaKontrahenta { get; set; }

        bool CzyComboboxTrasaKontrahentaJestAktywny { get; set; }

        int RezerwacjaId { get; set; }

        int WalutaKontrahentaIdAsReadonly { get; }

        bool CzyJestUstawionyOdbiorOsobistyAsReadonly { get; }

        int FiliaIdAsReadonly { get; }

        int MagazynIdAsReadonly { get; }

        bool CzyMajaBycDrukowaneUwagiNaDokumencieAsReadonly { get; }
    }
}
