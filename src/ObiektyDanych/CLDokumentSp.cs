using System;
using System.Data;
using System.Text;
using SelroTro.Drukarki;
using SelroTro.Zwrotnica;

namespace SelroTro.ObiektyDanych
{
    // Dokument sprzedazy: faktura (F) lub paragon (G); przygotowanie (status P) -> wystawienie z numerem (status W)
    public class CLDokumentSp
    {
        public string Rodzaj { get; private set; }

        public string Numer { get; private set; }

        public DateTime DataTransakcji { get; private set; }

        public DateTime DataWprowadzenia { get; private set; }

        public ClDokumentDodSpPlatnosci DodatkowySposobPlatnosci { get; set; }

        public int DokId { get; private set; }

        public int NrSposobuPlatnosci { get; private set; }

        // dataTransakcji MinValue = data wprowadzenia
        public static CLDokumentSp UtworzDokumentSpPrzygotowanie(string rodzaj, int kontrId, int nrWaluty, decimal skonto, int sposobPlatnosci, DateTime terminPlatnosci, string fakturaElektroniczna, string uwagi, string drukowanieUwag, int nrFaktora, int filiaId, string adnotacje, DateTime dataTransakcji, string numerPrzewozowy)
        {
            // MinValue goes to the database as NULL, and both dates are cut to midnight. RETURNING
            // hands back the stored row, so values filled in by the database reach the object.
            DataRow dr = Baza.Tabela("INSERT INTO dokument_sp (typ, kontr_id, nr_waluty, skonto, nr_sposobu_platnosci, termin_platnosci, faktura_elektroniczna, uwagi, drukowanie_uwag, " +
                "nr_faktora, filia_id, adnotacje, data_transakcji, numer_przewozowy) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13) " +
                "RETURNING doksp_id, data_wprowadzenia, data_transakcji",
                rodzaj, kontrId, nrWaluty, skonto, sposobPlatnosci, terminPlatnosci.Date, fakturaElektroniczna, uwagi, drukowanieUwag, nrFaktora, filiaId, adnotacje,
                dataTransakcji == DateTime.MinValue ? (object)null : dataTransakcji.Date, numerPrzewozowy).Rows[0];
            DateTime wprowadzenie = Convert.ToDateTime(dr["data_wprowadzenia"]);
            // When data_transakcji comes back NULL, the date part of data_wprowadzenia stands in,
            // the same fallback as the COALESCE in Wystaw.
            return new CLDokumentSp
            {
                Rodzaj = rodzaj,
                DokId = Convert.ToInt32(dr["doksp_id"]),
                DataWprowadzenia = wprowadzenie,
                DataTransakcji = dr["data_transakcji"] is DateTime data ? data : wprowadzenie.Date,
                NrSposobuPlatnosci = sposobPlatnosci
            };
        }

        // pdf = "Y" wydruk do PDF
        public void WydrukujDokument(bool graficzna, bool fiskalna, string pdf = null)
        {
            string tresc = TrescWydruku();
            if (fiskalna)
            {
                // fiskalizowany is set only after Fiskalizuj returns. If Fiskalizuj throws, the
                // flag stays false.
                DrukarkaFiskalna.Fiskalizuj(Numer, tresc);
                Baza.Polecenie("UPDATE dokument_sp SET fiskalizowany = true WHERE doksp_id = @p0", DokId);
            }
            // A PDF request replaces the paper print, and a fiscal document without one gets no
            // second print.
            if (pdf == "Y")
                Drukarka.Drukuj(Numer + "_pdf", tresc);
            else if (!fiskalna)
                Drukarka.Drukuj(Numer + (graficzna ? "" : "_iglowa"), tresc);
        }

        // tryb: "Z" = do zaplaty, "F" = fiskalizuj; pdf = "Y" wydruk do PDF
        public int WystawDokumentSp(bool drukuj, string tryb, bool c, string pdf, DateTime dataTransakcji, bool f, int filiaId, bool h, bool i)
        {
            // All overloads ignore the single-letter flags, and only this one can request PDF.
            return Wystaw(drukuj, tryb, pdf == "Y", dataTransakcji, filiaId);
        }

        public int WystawDokumentSp(bool drukuj, string tryb, bool c, DateTime dataTransakcji, bool e, int filiaId, bool g)
        {
            return Wystaw(drukuj, tryb, false, dataTransakcji, filiaId);
        }

        public int WystawDokumentSp(bool drukuj, string tryb, bool c, DateTime dataTransakcji, int filiaId, bool f)
        {
            return Wystaw(drukuj, tryb, false, dataTransakcji, filiaId);
        }

        // Nadaje numer (FA/n/rok, PG/n/rok) i wystawia; drukuje (tryb "F" na drukarce fiskalnej). 0 = dokument bez pozycji
        private int Wystaw(bool drukuj, string tryb, bool pdf, DateTime dataTransakcji, int filiaId)
        {
            // The position check, numbering and status change share one transaction. A document
            // without positions leaves before KolejnyNumer, so it draws no number.
            bool wystawiony = Baza.Transakcja(() =>
            {
                if (Convert.ToInt64(Baza.Wartosc("SELECT count(*) FROM pozycja WHERE doksp_id = @p0", DokId)) == 0)
                    return false;
                string typNumeracji = Rodzaj == "F" ? "FA" : "PG";
                Numer = Baza.KolejnyNumer(typNumeracji);
                // The date passed in wins, then the stored one, then the entry date. Reading back
                // RETURNING keeps DataTransakcji equal to the row.
                DataTransakcji = Convert.ToDateTime(Baza.Wartosc("UPDATE dokument_sp SET status = 'W', numer = @p0, filia_id = @p1, do_zaplaty = @p2, " +
                    "data_transakcji = COALESCE(@p3, data_transakcji, data_wprowadzenia::date) WHERE doksp_id = @p4 RETURNING data_transakcji",
                    Numer, filiaId, tryb == "Z" ? "T" : "N", dataTransakcji == DateTime.MinValue ? (object)null : dataTransakcji.Date, DokId));
                return true;
            });
            // Printing runs after the transaction, so a print failure does not undo issuing.
            if (!wystawiony)
                return 0;
            // Tryb F prints fiscally even when drukuj is false.
            if (tryb == "F")
                WydrukujDokument(false, true, pdf ? "Y" : null);
            else if (drukuj)
                WydrukujDokument(true, false, pdf ? "Y" : null);
            return DokId;
        }

        private string TrescWydruku()
        {
            // kontrahent and sposob_platnosci are optional joins, but waluta must match or Rows[0]
            // finds no row.
            DataRow n = Baza.Tabela("SELECT d.*, COALESCE(k.skrot, '') AS skrot, COALESCE(k.fiks, '') AS fiks, COALESCE(k.nip, '') AS nip, s.nazwa AS sposob, w.nazwa AS waluta, " +
                "(SELECT string_agg(g.kod, ', ') FROM dokument_sp_gtu x JOIN kod_gtu g ON g.gtu_id = x.gtu_id WHERE x.doksp_id = d.doksp_id) AS gtu, " +
                "(SELECT string_agg(s2.nazwa || ' ' || x.wartosc, ', ') FROM dokument_sp_dod_platnosc x JOIN sposob_platnosci s2 ON s2.nr_sposobu_platnosci = x.nr_sposobu_platnosci " +
                "WHERE x.doksp_id = d.doksp_id) AS dodatkowa FROM dokument_sp d LEFT JOIN kontrahent k ON k.kontr_id = d.kontr_id " +
                "LEFT JOIN sposob_platnosci s ON s.nr_sposobu_platnosci = d.nr_sposobu_platnosci JOIN waluta w ON w.nr_waluty = d.nr_waluty WHERE d.doksp_id = @p0", DokId).Rows[0];
            StringBuilder sb = new StringBuilder();
            sb.AppendLine((Rodzaj == "F" ? "FAKTURA VAT " : "PARAGON ") + Numer);
            // The issue date is the moment of printing, not a stored value.
            sb.AppendLine("Data wystawienia: " + DateTime.Now.ToString("yyyy-MM-dd") + "   Data transakcji: " + DataTransakcji.ToString("yyyy-MM-dd"));
            if (n["skrot"].ToString() != "")
                sb.AppendLine("Nabywca: " + n["skrot"] + " " + n["fiks"] + (n["nip"].ToString() != "" ? "  NIP " + n["nip"] : ""));
            sb.AppendLine("Sposób płatności: " + n["sposob"] + (n["dodatkowa"].ToString() != "" ? " (dodatkowo: " + n["dodatkowa"] + ")" : "")
                + (Rodzaj == "F" ? "   Termin: " + Convert.ToDateTime(n["termin_platnosci"]).ToString("yyyy-MM-dd") : ""));
            if (Convert.ToDecimal(n["skonto"]) != 0)
                sb.AppendLine("Skonto: " + Convert.ToDecimal(n["skonto"]).ToString("0.##") + "%");
            if (Convert.ToInt32(n["nr_faktora"]) > 0)
                sb.AppendLine("Faktor: " + n["nr_faktora"]);
            if (n["numer_przewozowy"].ToString() != "")
                sb.AppendLine("Numer przewozowy: " + n["numer_przewozowy"]);
            if (n["adnotacje"].ToString() != "")
                sb.AppendLine("Adnotacje: " + n["adnotacje"]);
            if (n["gtu"].ToString() != "")
                sb.AppendLine("GTU: " + n["gtu"]);
            if (n["drukowanie_uwag"].ToString() == "T")
                sb.AppendLine("Uwagi: " + n["uwagi"]);
            sb.AppendLine();
            decimal sumaNetto = 0, sumaBrutto = 0;
            int lp = 0;
            // A position rate of 0 means the article's VAT rate applies. netto is ilosc x cena
            // rounded in SQL, and rabat_procentowy is only printed.
            foreach (DataRow p in Baza.Tabela("SELECT a.prefiks, a.indeks, COALESCE(NULLIF(p.zmieniona_nazwa, ''), a.nazwa) AS nazwa, p.ilosc, p.cena, p.rabat_procentowy, v.stawka, " +
                "round(p.ilosc * p.cena, 2) AS netto FROM pozycja p JOIN artykul a ON a.art_id = p.art_id " +
                "JOIN stawka_vat v ON v.nr_stawki_vat = CASE WHEN p.nr_stawki_vat = 0 THEN a.nr_stawki_vat ELSE p.nr_stawki_vat END WHERE p.doksp_id = @p0 ORDER BY p.poz_id", DokId).Rows)
            {
                decimal netto = Convert.ToDecimal(p["netto"]);
                // Brutto is rounded per line, halves away from zero: netto 0.50 at 5% gives 0.525,
                // printed as 0.53; netto 10.05 at 23% gives 12.3615, printed as 12.36.
                decimal brutto = Math.Round(netto * (1 + Convert.ToDecimal(p["stawka"]) / 100), 2, MidpointRounding.AwayFromZero);
                sumaNetto += netto;
                sumaBrutto += brutto;
                sb.AppendLine($"{++lp,3}. {p["prefiks"]} {p["indeks"]} {p["nazwa"]}  {Convert.ToDecimal(p["ilosc"]):0.##} x {Convert.ToDecimal(p["cena"]):0.00} " +
                    $"(rabat {Convert.ToDecimal(p["rabat_procentowy"]):0.##}%)  netto {netto:0.00}  VAT {Convert.ToDecimal(p["stawka"]):0.##}%  brutto {brutto:0.00}");
            }
            sb.AppendLine();
            // VAT is summed rounded brutto minus summed netto, so it can differ by cents from the
            // rate applied to the total.
            sb.AppendLine($"Razem netto {sumaNetto:0.00}  VAT {sumaBrutto - sumaNetto:0.00}  brutto {sumaBrutto:0.00} {n["waluta"]}");
            return sb.ToString();
        }
    }
}
