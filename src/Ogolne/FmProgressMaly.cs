using System;

namespace SelroTro.Ogolne
{
    public class FmProgressMaly
    {
        public FmProgressMaly()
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
