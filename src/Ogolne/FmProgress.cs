using System;

namespace SelroTro.Ogolne
{
    public class FmProgress
    {
        public FmProgress(string tekst, int liczbaKrokow, int krok)
        {
            throw new NotImplementedException();
        }

        public bool Anuluj { get; set; }

        public void Krok()
        {
            throw new NotImplementedException();
        }

        public void Pokaz()
        {
            throw new NotImplementedException();
        }

        public void Zamknij()
        {
            throw new NotImplementedException();
        }
    }
}
