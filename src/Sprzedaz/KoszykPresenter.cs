using System;

namespace SelroTro.Sprzedaz
{
    public class KoszykPresenter
    {
        public KoszykPresenter(IKoszykView view, DostawyKontrahentaService dostawyKontrahentaService)
        {
            throw new NotImplementedException();
        }

        public void LadujTrasyKontrahenta()
        {
            throw new NotImplementedException();
        }

        public void StworzRezerwacje()
        {
            throw new NotImplementedException();
        }

        public void UstawWidocznoscTras()
        {
            throw new NotImplementedException();
        }
    }
}
