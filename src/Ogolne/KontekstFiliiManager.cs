using System;

namespace SelroTro.Ogolne
{
    public class KontekstFiliiManager
    {
        public static KontekstFiliiManager Instance { get; set; }

        public void PrzelaczFilie(int filiaId)
        {
            throw new NotImplementedException();
        }
    }
}
