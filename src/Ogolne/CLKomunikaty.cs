using System;
using System.Windows.Forms;

namespace SelroTro.Ogolne
{
    public class CLKomunikaty
    {
        public CLKomunikaty()
        {
            throw new NotImplementedException();
        }

        public void Blad(int nrKomunikatu)
        {
            throw new NotImplementedException();
        }

        public void Blad(string tresc)
        {
            throw new NotImplementedException();
        }

        public void BrakUprawnien()
        {
            throw new NotImplementedException();
        }

        public void Info(string tresc)
        {
            throw new NotImplementedException();
        }

        public void Informacja(int nrKomunikatu)
        {
            throw new NotImplementedException();
        }

        public void Informacja(string tresc)
        {
            throw new NotImplementedException();
        }

        public DialogResult Pytanie(int nrKomunikatu)
        {
            throw new NotImplementedException();
        }

        public DialogResult Pytanie(string tresc)
        {
            throw new NotImplementedException();
        }

        public DialogResult PytanieCDomNie(string tresc)
        {
            throw new NotImplementedException();
        }

        public DialogResult PytanieTakNieAnuluj(int nrKomunikatu)
        {
            throw new NotImplementedException();
        }

        public void Uwaga(int nrKomunikatu)
        {
            throw new NotImplementedException();
        }

        public void Uwaga(string tresc)
        {
            throw new NotImplementedException();
        }

        public string ZwrocTekst(int nrTekstu)
        {
            throw new NotImplementedException();
        }
    }
}
