using System;
using System.Data;
using SelroTro.Ogolne;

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

        // Zmienia kontrahenta rezerwacji (0 = detal, zapisywany jako kontrahent kasy PG) i jej walute;
        // docelowo pozycji jak w koszyku: na dokument kontrahenta (poza N i kontrahentem 'A'), dla detalu F -> G
        public bool ZmienKontrahentaDokumentu(int rezerwacjaId, string typ, bool x, int kontrId, int uzytId, int kontrKasaPG)
        {
            return Baza.Transakcja(() =>
            {
                int kontrDok = kontrId != 0 ? kontrId : kontrKasaPG;
                if (Baza.Polecenie("UPDATE dokument_mag SET kontr_id = @p0, nr_waluty = COALESCE((SELECT nr_waluty FROM kontrahent WHERE kontr_id = @p0), @p1) " +
                    "WHERE dokmag_id = @p2 AND typ = @p3", kontrDok, CLOgolne.WalutaDomyslna, rezerwacjaId, typ) != 1)
                    return false;

                if (kontrId == 0)
                {
                    Baza.Polecenie("UPDATE pozycja SET docelowo = 'G' WHERE dokmag_id = @p0 AND docelowo = 'F'", rezerwacjaId);
                }
                else
                {
                    string dokument = Convert.ToString(Baza.Wartosc("SELECT dokument_sprzedazy FROM kontrahent WHERE kontr_id = @p0", kontrId));
                    if (dokument != "A")
                        Baza.Polecenie("UPDATE pozycja SET docelowo = @p0 WHERE dokmag_id = @p1 AND docelowo NOT IN ('N', @p0)", dokument, rezerwacjaId);
                }
                return true;
            });
        }

        // Przenosi pozycje oczekujace koszyka do dokumentu oczekujacych (typ 'O') nowego kontrahenta; zaklada go, gdy go nie ma
        public bool ZmienKontrahentaNaRZOczek(int[] pozIds, int kontrId, int nrWaluty, int filiaId, int nrMagazynu, int uzytId, bool x)
        {
            return Baza.Transakcja(() =>
            {
                object dokId = Baza.Wartosc("SELECT min(dokmag_id) FROM dokument_mag WHERE typ = 'O' AND kontr_id = @p0 AND filia_id = @p1 AND nr_magazynu = @p2",
                    kontrId, filiaId, nrMagazynu);
                if (dokId == null)
                    dokId = Baza.Wartosc("INSERT INTO dokument_mag (typ, filia_id, nr_magazynu, kontr_id, nr_waluty, uzyt_id) VALUES ('O', @p0, @p1, @p2, @p3, @p4) RETURNING dokmag_id",
                        filiaId, nrMagazynu, kontrId, nrWaluty, uzytId);
                return Baza.Polecenie("UPDATE pozycja SET dokmag_id = @p0, data_modyfikacji = now() WHERE poz_id = ANY(@p1)", dokId, pozIds) == pozIds.Length;
            });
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
