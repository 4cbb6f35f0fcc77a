/*
 * Turns the customer's route rows from ZWTrasyDostawy into view models, keeping the row order. A
 * HashSet built with DistinctDeliveryComparer remembers the deliveries already offered, so later
 * rows for the same delivery are skipped.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ProfiBiznesRynkowy.Dostawy.DTO;
using SelroTro.Zwrotnica;

namespace SelroTro.Sprzedaz
{
    public class DostawyKontrahentaService
    {
        private readonly ZWTrasyDostawy _zwTrasyDostawy;

        public DostawyKontrahentaService(ZWTrasyDostawy zwTrasyDostawy)
        {
            _zwTrasyDostawy = zwTrasyDostawy;
        }

        // Trasy kontrahenta do wyboru; dostawa osiagalna kilkoma trasami jest oferowana raz (z pierwsza trasa)
        public List<TrasaKontrahentaViewModel> ZwrocTrasyKontrahenta(int kontrId)
        {
            List<TrasaKontrahentaViewModel> trasy = new List<TrasaKontrahentaViewModel>();
            HashSet<DeliveryDTO> dostawy = new HashSet<DeliveryDTO>(new DistinctDeliveryComparer());
            foreach (DataRow dr in _zwTrasyDostawy.ZwrocTrasyKontrahenta(kontrId).Rows)
            {
                // HashSet.Add returns false for a delivery the comparer judges equal to one
                // already seen. Example: rows (route 3, delivery 7) and (route 5, delivery 7) give
                // one item, with route 3.
                if (dostawy.Add(new DeliveryDTO { DeliveryId = Convert.ToInt32(dr["dostawa_id"]) }))
                {
                    trasy.Add(new TrasaKontrahentaViewModel
                    {
                        TrasaId = Convert.ToInt32(dr["trasa_id"]),
                        Trasa = dr["trasa"].ToString(),
                        DostawaId = Convert.ToInt32(dr["dostawa_id"])
                    });
                }
            }
            return trasy;
        }
    }
}
