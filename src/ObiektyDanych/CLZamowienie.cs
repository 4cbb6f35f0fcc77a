using System;

namespace SelroTro.ObiektyDanych
{
    public class CLZamowienie
    {
        public CLZamowienie(int kontrId, string skrot, CLUzytkownik uzytkownik)
        {
            throw new NotImplementedException();
        }

        public static void DodajPozycjeDoZamowienia(int artId, decimal ilosc, decimal cenaZakupu, string a, string b, int c, decimal ilSprzedazna, int zamNrId)
        {
            throw new NotImplementedException();
        }

        public int MagazynGlowny { get; set; }

        public string Numer { get; set; }

        public void Usun()
        {
            throw new NotImplementedException();
        }

        public int Zam_id { get; set; }

        public int ZapiszZamowienie()
        {
            throw new NotImplementedException();
        }
    }
}
