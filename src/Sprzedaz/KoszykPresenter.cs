using System;
using System.Collections.Generic;
using SelroTro.ObiektyDanych;
using SelroTro.Zwrotnica;

namespace SelroTro.Sprzedaz
{
    public class KoszykPresenter
    {
        private readonly IKoszykView _view;
        private readonly DostawyKontrahentaService _dostawyKontrahentaService;

        public KoszykPresenter(IKoszykView view, DostawyKontrahentaService dostawyKontrahentaService)
        {
            _view = view;
            _dostawyKontrahentaService = dostawyKontrahentaService;
        }

        // Trasy kontrahenta do comboboxa; brak tras dla sprzedazy detalicznej i odbioru osobistego
        public void LadujTrasyKontrahenta()
        {
            int kontrId = _view.KontrahentIdAsReadonly;
            List<TrasaKontrahentaViewModel> trasy = new List<TrasaKontrahentaViewModel>();
            // A customer id of 0 is a retail sale.
            if (kontrId != 0 && !_view.CzyJestUstawionyOdbiorOsobistyAsReadonly)
            {
                try
                {
                    trasy = _dostawyKontrahentaService.ZwrocTrasyKontrahenta(kontrId);
                }
                catch (Exception ex)
                {
                    // The wrapping exception carries the customer id; the service's error is kept
                    // as the inner exception.
                    throw new BladPodczasLadowaniaTrasKontrahentaException(kontrId, ex);
                }
            }
            // The view always gets a list, empty when nothing was loaded, so UstawWidocznoscTras
            // can read Count.
            _view.TrasyKontrahenta = trasy;
            // Must run after TrasyKontrahenta is set, because the visibility rule reads its Count.
            UstawWidocznoscTras();
        }

        // Nowa rezerwacja (RZ) dla kontrahenta koszyka (0 = detal), filii, magazynu i waluty widoku oraz zalogowanego uzytkownika
        public void StworzRezerwacje()
        {
            // Replaces any reservation id the view already held.
            _view.RezerwacjaId = new ZWSprzedaz().UtworzRezerwacje(_view.KontrahentIdAsReadonly, _view.WalutaKontrahentaIdAsReadonly,
                _view.FiliaIdAsReadonly, _view.MagazynIdAsReadonly, CLUzytkownik.Uzytkownik.Uzyt_id);
        }

        // Trase mozna wybrac tylko dla kontrahenta z trasami, gdy nie ma odbioru osobistego
        public void UstawWidocznoscTras()
        {
            // TrasyKontrahenta must already be set: Count on a null list throws.
            _view.CzyComboboxTrasaKontrahentaJestAktywny = _view.KontrahentIdAsReadonly != 0
                && !_view.CzyJestUstawionyOdbiorOsobistyAsReadonly && _view.TrasyKontrahenta.Count > 0;
        }
    }
}
