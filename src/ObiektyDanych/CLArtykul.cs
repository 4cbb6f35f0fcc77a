/*
 * Loads one article, by id or by joined prefix and index, together with its VAT rate and its stock
 * in each warehouse. Both lookups go through Zaladuj. Zaladuj converts the stored retail price
 * into the document currency using the export exchange rate of the requested currency; without a
 * contractor the default currency is used. NrMagazynu is the only settable field, and it picks
 * which warehouse entry CzyJestNaStanie reads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;

namespace SelroTro.ObiektyDanych
{
    // Kartoteka artykulu z cena detaliczna w walucie dokumentu i stanami we wszystkich magazynach
    public class CLArtykul
    {
        public int Art_id { get; private set; }

        public int ArtKatalogId { get; private set; }

        // Cena detaliczna netto w walucie dokumentu (cena PLN / kurs eksportowy)
        public decimal CenaDetaliczna { get; private set; }

        public bool CzyJestNaStanie()
        {
            CLDaneMagazynowe dane;
            // Returns false when the dictionary has no entry for NrMagazynu; otherwise true only
            // when StanMinusRezerwy is above zero. Changing NrMagazynu changes the answer without
            // reloading.
            return Magazyny.TryGetValue(NrMagazynu, out dane) && dane.StanMinusRezerwy > 0;
        }

        public bool CzyJestReklamowy()
        {
            return Rodzaj == 'R';
        }

        public int DostawcaId { get; private set; }

        public int IdZastepnika { get; private set; }

        public decimal IlSprzedazna { get; private set; }

        public string Indeks { get; private set; }

        public decimal Kaucja { get; private set; }

        public Dictionary<int, CLDaneMagazynowe> Magazyny { get; private set; }

        // Minimalna marza (%) dla ceny minimalnej pozycji
        public decimal MarzaMinimalna { get; private set; }

        public string Nazwa { get; private set; }

        public int NrMagazynu { get; set; }

        public string Prefiks { get; private set; }

        public string PrefiksIndeks => Prefiks + Indeks;

        public bool Priorytetowy { get; private set; }

        public int Regeneracja_id { get; private set; }

        public char Rodzaj { get; private set; }

        // Stawka VAT artykulu w procentach
        public decimal StawkaVat { get; private set; }

        public bool TylkoFaktura { get; private set; }

        public bool Wyprzedaz { get; private set; }

        public string WysylkaKurier { get; private set; }

        public static CLArtykul ZwrocArtykul(int artId, int kontrId, int nrWaluty, bool jestKontr, int nrMagazynu)
        {
            // When jestKontr is false, the requested currency is replaced by
            // CLOgolne.WalutaDomyslna before loading.
            return Zaladuj("a.art_id = @p0", artId, jestKontr ? nrWaluty : CLOgolne.WalutaDomyslna, nrMagazynu);
        }

        // Wyszukanie po polaczonym prefiksie i indeksie; null gdy brak. Bez kontrahenta (schowek w detalu) ceny w walucie domyslnej
        public static CLArtykul ZwrocArtykul(string prefiksIndeks, int kontrId, int nrWaluty, bool jestKontr, int nrMagazynu)
        {
            // The key is compared against prefiks and indeks joined in SQL, so the caller must
            // pass them concatenated with no separator.
            return Zaladuj("a.prefiks || a.indeks = @p0", prefiksIndeks, jestKontr ? nrWaluty : CLOgolne.WalutaDomyslna, nrMagazynu);
        }

        private static CLArtykul Zaladuj(string warunek, object klucz, int nrWaluty, int nrMagazynu)
        {
            // The condition text is inserted into the query while the key travels as @p0. Only the
            // first returned row is used, and no row gives null.
            DataTable dt = Baza.Tabela("SELECT a.*, v.stawka FROM artykul a JOIN stawka_vat v ON v.nr_stawki_vat = a.nr_stawki_vat WHERE " + warunek, klucz);
            if (dt.Rows.Count == 0)
                return null;
            DataRow dr = dt.Rows[0];
            // Columns read with plain casts must be non-null and of exactly that type, or unboxing
            // throws; rodzaj must hold at least one character. The retail price is divided by the
            // rate for nrWaluty and rounded to two places with halves away from zero. For example,
            // a stored 123.00 at rate 4.10 gives 30.00.
            CLArtykul artykul = new CLArtykul
            {
                Art_id = (int)dr["art_id"],
                ArtKatalogId = (int)dr["art_katalog_id"],
                CenaDetaliczna = Math.Round((decimal)dr["cena_detaliczna"] / KursExportowy.ZwrocKursyExportowe()[nrWaluty], 2, MidpointRounding.AwayFromZero),
                DostawcaId = dr["dostawca_id"].ToInt(),
                IdZastepnika = dr["id_zastepnika"].ToInt(),
                IlSprzedazna = (decimal)dr["il_sprzedazna"],
                Indeks = dr["indeks"].ToString(),
                Kaucja = (decimal)dr["kaucja"],
                MarzaMinimalna = (decimal)dr["marza_minimalna"],
                Nazwa = dr["nazwa"].ToString(),
                NrMagazynu = nrMagazynu,
                Prefiks = dr["prefiks"].ToString(),
                Priorytetowy = (bool)dr["priorytetowy"],
                Regeneracja_id = dr["regeneracja_id"].ToInt(),
                Rodzaj = dr["rodzaj"].ToString()[0],
                StawkaVat = (decimal)dr["stawka"],
                TylkoFaktura = (bool)dr["tylko_faktura"],
                Wyprzedaz = (bool)dr["wyprzedaz"],
                WysylkaKurier = dr["wysylka_kurier"].ToString(),
                Magazyny = new Dictionary<int, CLDaneMagazynowe>()
            };
            // kazdy magazyn, takze bez wiersza stanu
            foreach (DataRow m in Baza.Tabela("SELECT m.nr_magazynu, s.stan_calkowity, s.stan_rezerwacji, s.stan_wz, s.cena_zakupu_srednia, s.cena_zakupu_fifo, s.lokalizacja "
                + "FROM magazyn m LEFT JOIN stan_magazynowy s ON s.nr_magazynu = m.nr_magazynu AND s.art_id = @p0", artykul.Art_id).Rows)
            {
                // Stock columns are null for a warehouse with no stock row, so they pass through
                // ToDecimal, and Lokalizacja becomes an empty string from DBNull. Entries are
                // keyed by warehouse number.
                artykul.Magazyny[(int)m["nr_magazynu"]] = new CLDaneMagazynowe
                {
                    StanCalkowity = m["stan_calkowity"].ToDecimal(),
                    StanRezerwacji = m["stan_rezerwacji"].ToDecimal(),
                    StanWZ = m["stan_wz"].ToDecimal(),
                    CenaZakupuSrednia = m["cena_zakupu_srednia"].ToDecimal(),
                    CenaZakupuFIFO = m["cena_zakupu_fifo"].ToDecimal(),
                    Lokalizacja = m["lokalizacja"].ToString()
                };
            }
            return artykul;
        }
    }
}
