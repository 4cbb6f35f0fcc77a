using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;

namespace SelroTro.ObiektyDanych
{
    public class CLListaFilii
    {
        /// <summary>
        /// Rebuilds the whole dictionary on every read, and throws KeyNotFoundException when the
        /// selected filia id has no row in filia.
        /// </summary>
        public static CLFilia AktualnaFilia => ZwrocSlownikIdFilia(false)[CLOgolne.AktualnieWybranaFilia];

        public static string ZwrocPrawoDoAktualnejFiliiUzytkownika()
        {
            return CLUzytkownik.Uzytkownik.ZwrocUprawnienieDoFilii(CLOgolne.AktualnieWybranaFilia).ToString().Trim();
        }

        /// <summary>
        /// x is never read. Warehouses come from one query ordered by nr_magazynu and are split per
        /// filia in memory; a filia without warehouses gets an empty list.
        /// </summary>
        public static Dictionary<int, CLFilia> ZwrocSlownikIdFilia(bool x)
        {
            DataTable magazyny = Baza.Tabela("SELECT filia_id, nr_magazynu, nazwa, aktywny FROM magazyn ORDER BY nr_magazynu");
            Dictionary<int, CLFilia> filie = new Dictionary<int, CLFilia>();
            foreach (DataRow dr in Baza.Tabela("SELECT filia_id, skrot FROM filia").Rows)
            {
                int filiaId = Convert.ToInt32(dr["filia_id"]);
                filie.Add(filiaId, new CLFilia
                {
                    FiliaId = filiaId,
                    Skrot = dr["skrot"].ToString(),
                    ListaMagazynow = magazyny.Rows.Cast<DataRow>().Where(m => Convert.ToInt32(m["filia_id"]) == filiaId)
                        .Select(m => new CLMagazyn { NrMagazynu = Convert.ToInt32(m["nr_magazynu"]), Nazwa = m["nazwa"].ToString(), Aktywny = Convert.ToBoolean(m["aktywny"]) })
                        .ToList()
                });
            }
            return filie;
        }

        public static Dictionary<int, string> ZwrocSlownikIdSkrot()
        {
            return ZwrocSlownikIdFilia(false).ToDictionary(f => f.Key, f => f.Value.Skrot);
        }
    }
}
