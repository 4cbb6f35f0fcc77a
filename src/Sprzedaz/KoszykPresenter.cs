using System;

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

        public void LadujTrasyKontrahenta()
        {
            throw new NotImplementedException();
        }

        public void StworzRezerwacje()
        {
            throw new NotImplementedException();
        }

        // Trase mozna wybrac tylko dla kontrahenta z trasami, gdy nie ma odbioru osobistego
        public void UstawWidocznoscTras()
        {
            _view.CzyComboboxTraskontrahentaJestAktywny = _view.KontrahentIdAsReadonly != 0
                && !_view.CzyJestUstawionyOdbiorOsobistyAsReadonly && _view.TrasyKontrahenta.Count > 0;
        }
    }
}
