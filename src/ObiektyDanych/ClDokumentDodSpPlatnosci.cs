/*
 * Holds one extra payment method for a sales document; each ZapiszDodatkowaFormePlatnosci call
 * inserts a new dokument_sp_dod_platnosc row from the three properties as they currently stand.
 */
using SelroTro.Zwrotnica;

namespace SelroTro.ObiektyDanych
{
    // Druga forma platnosci dokumentu sprzedazy (czesc kwoty innym sposobem)
    public class ClDokumentDodSpPlatnosci
    {
        public int DokspId { get; set; }

        public int NrSposobuPlatnosci { get; set; }

        public decimal Wartosc { get; set; }

        public void ZapiszDodatkowaFormePlatnosci()
        {
            Baza.Polecenie("INSERT INTO dokument_sp_dod_platnosc (doksp_id, nr_sposobu_platnosci, wartosc) VALUES (@p0, @p1, @p2)",
                DokspId, NrSposobuPlatnosci, Wartosc);
        }
    }
}
