using System;

namespace SelroTro.ObiektyDanych
{
    public class CLKontrahent
    {
        public decimal AktualnaKwotaWZ { get; set; }

        public int AktualnieNiepotwierdzone { get; set; }

        public decimal AktualnieNiesplaconaKwota { get; set; }

        public int AktualniePrzeterminowaneFaktury { get; set; }

        public string BlokadaSposobuPlatnosci { get; set; }

        public string Dokument_sprzedazy { get; set; }

        public string DomyslnyDokument { get; set; }

        public bool DrukowanieWZZablokowane { get; set; }

        public string Faktura_elektroniczna { get; set; }

        public string Fiks { get; set; }

        public int Filia_id { get; set; }

        public int Kontr_id { get; set; }

        public decimal MotoProfitMnoznik { get; set; }

        public string MotoProfitSegment { get; set; }

        public bool NieIstnieje { get; set; }

        public string Nip { get; set; }

        public int Nr_sposobu_platnosci { get; set; }

        public int Nr_waluty { get; set; }

        public bool OdbiorOsobisty { get; set; }

        public bool Odblokowany { get; set; }

        public bool OdblokowanyCzasowo { get; set; }

        public bool OdblokowanyGotowka { get; set; }

        public int PriorytetIdWz { get; set; }

        public string Rodzaj_kraj { get; set; }

        public string Rodzaj_wydruku_wz { get; set; }

        public string Skrot { get; set; }

        public bool SprawdzDostaweKurier()
        {
            throw new NotImplementedException();
        }

        public bool Techniczny { get; set; }

        public string TylkoDokumentSp { get; set; }

        public string Uwagi { get; set; }

        public string Uwagi_na_wz { get; set; }

        public string Wyliczanie_ujemnego_rabatu { get; set; }

        public string Wz_do_blokady { get; set; }

        public static CLKontrahent ZaladujKontrahenta(int kontrId, decimal x = 0m, bool y = false)
        {
            throw new NotImplementedException();
        }

        public void ZapiszRodzajWydrukuWZ(string rodzajWydrukuWz)
        {
            throw new NotImplementedException();
        }
    }
}
