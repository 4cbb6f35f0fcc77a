/*
 * Maps one row of the kontrahent table onto a customer object and writes one setting back.
 * ZaladujKontrahenta runs one query, copies the columns into properties and turns a few nullable
 * columns into 0. When asked, it runs a second query on kontrahent_zadluzenie to fill the Aktualn*
 * debt fields. Objects made with new keep their defaults: empty strings, zeros and false,
 * including the courier flag. ZapiszRodzajWydrukuWZ updates the row by Kontr_id and then the
 * object, so it needs an object loaded with a real id.
 */
using System;
using System.Data;
using SelroTro.Zwrotnica;

namespace SelroTro.ObiektyDanych
{
    public class CLKontrahent
    {
        public decimal AktualnaKwotaWZ { get; set; }

        public int AktualnieNiepotwierdzone { get; set; }

        public decimal AktualnieNiesplaconaKwota { get; set; }

        public int AktualniePrzeterminowaneFaktury { get; set; }

        /// <summary>
        /// Like the other string properties, this starts as an empty string, so the object returned
        /// for a missing customer holds "" here rather than null.
        /// </summary>
        public string BlokadaSposobuPlatnosci { get; set; } = "";

        public string Dokument_sprzedazy { get; set; } = "";

        public string DomyslnyDokument { get; set; } = "";

        public bool DrukowanieWZZablokowane { get; set; }

        public string Faktura_elektroniczna { get; set; } = "";

        public string Fiks { get; set; } = "";

        public int Filia_id { get; set; }

        public int Kontr_id { get; set; }

        public decimal MotoProfitMnoznik { get; set; }

        public string MotoProfitSegment { get; set; } = "";

        /// <summary>
        /// Set for a missing row and also copied from the usuniety column, so a deleted customer
        /// loads with all its data but still reports NieIstnieje = true.
        /// </summary>
        public bool NieIstnieje { get; set; }

        public string Nip { get; set; } = "";

        public int Nr_sposobu_platnosci { get; set; }

        public int Nr_waluty { get; set; }

        public bool OdbiorOsobisty { get; set; }

        public bool Odblokowany { get; set; }

        /// <summary>
        /// Computed in the query as odblokowany_do &gt; now(); a null odblokowany_do gives null,
        /// which COALESCE turns into false.
        /// </summary>
        public bool OdblokowanyCzasowo { get; set; }

        public bool OdblokowanyGotowka { get; set; }

        public int PriorytetIdWz { get; set; }

        public string Rodzaj_kraj { get; set; } = "";

        public string Rodzaj_wydruku_wz { get; set; } = "";

        public string Skrot { get; set; } = "";

        /// <summary>
        /// Filled only by the object initializer in ZaladujKontrahenta, which can reach it because
        /// it is in the same class, and read only through SprawdzDostaweKurier; it stays false
        /// otherwise.
        /// </summary>
        private bool _dostawaKurier;

        // Kontrahent ma dostawe kurierem
        public bool SprawdzDostaweKurier()
        {
            return _dostawaKurier;
        }

        public bool Techniczny { get; set; }

        public string TylkoDokumentSp { get; set; } = "";

        public string Uwagi { get; set; } = "";

        public string Uwagi_na_wz { get; set; } = "";

        public string Wyliczanie_ujemnego_rabatu { get; set; } = "";

        public string Wz_do_blokady { get; set; } = "";

        // Laduje kontrahenta; dla 0 lub nieznanego id zwraca pusty obiekt z NieIstnieje = true.
        // zZadluzeniem = true doczytuje zadluzenie pokazywane w FmUwagiKontr
        public static CLKontrahent ZaladujKontrahenta(int kontrId, decimal x = 0m, bool zZadluzeniem = false)
        {
            DataTable dt = Baza.Tabela("SELECT k.*, COALESCE(k.odblokowany_do > now(), false) AS odblokowany_czasowo FROM kontrahent k WHERE kontr_id = @p0", kontrId);
            // When no row matches, the returned object has Kontr_id 0 rather than the requested
            // id, and every other field keeps its default.
            if (dt.Rows.Count == 0)
                return new CLKontrahent { NieIstnieje = true };

            DataRow dr = dt.Rows[0];
            // Only filia_id, nr_sposobu_platnosci and motoprofit_mnoznik are checked for DBNull,
            // which becomes 0. Every other column read through Convert.ToInt32, ToBoolean or
            // ToDecimal must hold a value, because Convert throws on DBNull. Columns read through
            // ToString turn DBNull into "".
            CLKontrahent k = new CLKontrahent
            {
                Kontr_id = kontrId,
                Skrot = dr["skrot"].ToString(),
                Fiks = dr["fiks"].ToString(),
                Nip = dr["nip"].ToString(),
                Filia_id = Convert.ToInt32(dr["filia_id"] == DBNull.Value ? 0 : dr["filia_id"]),
                Nr_waluty = Convert.ToInt32(dr["nr_waluty"]),
                Dokument_sprzedazy = dr["dokument_sprzedazy"].ToString(),
                DomyslnyDokument = dr["domyslny_dokument"].ToString(),
                Wyliczanie_ujemnego_rabatu = dr["wyliczanie_ujemnego_rabatu"].ToString(),
                Rodzaj_kraj = dr["rodzaj_kraj"].ToString(),
                Techniczny = Convert.ToBoolean(dr["techniczny"]),
                NieIstnieje = Convert.ToBoolean(dr["usuniety"]),
                Odblokowany = Convert.ToBoolean(dr["odblokowany"]),
                OdblokowanyCzasowo = Convert.ToBoolean(dr["odblokowany_czasowo"]),
                OdblokowanyGotowka = Convert.ToBoolean(dr["odblokowany_gotowka"]),
                Wz_do_blokady = dr["wz_do_blokady"].ToString(),
                BlokadaSposobuPlatnosci = dr["blokada_sposobu_platnosci"].ToString(),
                Nr_sposobu_platnosci = Convert.ToInt32(dr["nr_sposobu_platnosci"] == DBNull.Value ? 0 : dr["nr_sposobu_platnosci"]),
                Faktura_elektroniczna = dr["faktura_elektroniczna"].ToString(),
                TylkoDokumentSp = dr["tylko_dokument_sp"].ToString(),
                Uwagi = dr["uwagi"].ToString(),
                Uwagi_na_wz = dr["uwagi_na_wz"].ToString(),
                DrukowanieWZZablokowane = Convert.ToBoolean(dr["drukowanie_wz_zablokowane"]),
                Rodzaj_wydruku_wz = dr["rodzaj_wydruku_wz"].ToString(),
                PriorytetIdWz = Convert.ToInt32(dr["priorytet_id_wz"]),
                OdbiorOsobisty = Convert.ToBoolean(dr["odbior_osobisty"]),
                MotoProfitSegment = dr["motoprofit_segment"].ToString(),
                MotoProfitMnoznik = dr["motoprofit_mnoznik"] == DBNull.Value ? 0m : Convert.ToDecimal(dr["motoprofit_mnoznik"]),
                _dostawaKurier = Convert.ToBoolean(dr["dostawa_kurier"])
            };

            // Debt is read only on request; when kontrahent_zadluzenie has no row for the
            // customer, the four Aktualn* fields stay 0.
            if (zZadluzeniem)
            {
                DataTable zadl = Baza.Tabela("SELECT * FROM kontrahent_zadluzenie WHERE kontr_id = @p0", kontrId);
                if (zadl.Rows.Count > 0)
                {
                    k.AktualnieNiesplaconaKwota = Convert.ToDecimal(zadl.Rows[0]["niesplacona_kwota"]);
                    // Holds the przeterminowanie_dni column; all four values come from the first
                    // returned row.
                    k.AktualniePrzeterminowaneFaktury = Convert.ToInt32(zadl.Rows[0]["przeterminowanie_dni"]);
                    k.AktualnieNiepotwierdzone = Convert.ToInt32(zadl.Rows[0]["niepotwierdzone"]);
                    k.AktualnaKwotaWZ = Convert.ToDecimal(zadl.Rows[0]["kwota_wz"]);
                }
            }
            return k;
        }

        // Zapamietuje na karcie kontrahenta rodzaj wydruku WZ wybrany w FmWydrukWZ
        public void ZapiszRodzajWydrukuWZ(string rodzajWydrukuWz)
        {
            // The database is written first, so if Polecenie throws, the next line is skipped and
            // the property keeps its old value.
            Baza.Polecenie("UPDATE kontrahent SET rodzaj_wydruku_wz = @p0 WHERE kontr_id = @p1", rodzajWydrukuWz, Kontr_id);
            Rodzaj_wydruku_wz = rodzajWydrukuWz;
        }
    }
}
