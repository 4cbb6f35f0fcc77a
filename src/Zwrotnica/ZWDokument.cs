using System;
using System.Data;

namespace SelroTro.Zwrotnica
{
    public class ZWDokument
    {
        public void AktualizujPrioryrtetIdWz(int dokId, int priorytetId)
        {
            throw new NotImplementedException();
        }

        public bool EdytujRezerwacjeWKoszyku(int rezerwacjaId, string uwagi, char drukujUwagi, int rsp_uzyt_id, string typ, bool rspSpecjalna, char wydanieMagazynowe, string uwagiDlaMagazynu, bool odbiorOsobisty, string wydrukTechnologiczny, int priorytetId, string liniaDostawy, int dostawaId, int trasaId)
        {
            throw new NotImplementedException();
        }

        public string[] OdczytajNrDokIExternalIdZDokumentu(int dokId)
        {
            throw new NotImplementedException();
        }

        public void UstawRezerwacjaReklamowa(int rezerwacjaId, bool reklamowy)
        {
            throw new NotImplementedException();
        }

        public string WydrukujUtworzWZ(int dokmagId, int uzytId, string nazwaKomputera, string rodzajWydrukuWz, int filiaId, bool drukuj, out int dokwzId)
        {
            throw new NotImplementedException();
        }

        public DataSet ZaladujNaglowekDokumentuSpMag_Id(int dokId, string typ, out string userName)
        {
            throw new NotImplementedException();
        }

        public DataTable ZaladujPozycjeDokumentu(int dokId, string typ, string x)
        {
            throw new NotImplementedException();
        }

        public bool ZmienKontrahentaDokumentu(int rezerwacjaId, string typ, bool x, int kontrId, int uzytId, int kontrKasaPG)
        {
            throw new NotImplementedException();
        }

        public bool ZmienKontrahentaNaRZOczek(int[] pozIds, int kontrId, int nrWaluty, int filiaId, int nrMagazynu, int uzytId, bool x)
        {
            throw new NotImplementedException();
        }

        public string ZmienStanWydrukuDok(int dokId, bool a, bool b, int uzytId, string nazwaKomputera, string drukarka, string rodzajWydrukuWz, int filiaId)
        {
            throw new NotImplementedException();
        }

        // Zwalnia blokade edycji dokumentu (dokument mogl juz zniknac po rozdzieleniu lub utworzeniu WZ)
        public void ZwolnijDokumentDoEdycji(int rezerwacjaId, string typ, bool x, int y)
        {
            Baza.Polecenie("UPDATE dokument_mag SET edycja_uzyt_id = NULL WHERE dokmag_id = @p0 AND typ = @p1", rezerwacjaId, typ);
        }
    }
}
