/*
 * Answers three delivery questions through Baza. It checks whether a contractor's issued value for
 * the day plus the current document reaches its logistics minimum. It finds when a shipment next
 * departs. It writes each listed document's planned date, route and shipment inside one
 * Baza.Transakcja call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SelroTro.MotoDB.LogisticMinimum.Models;

namespace SelroTro.Zwrotnica
{
    public class ZWDostawa
    {
        // Minimum logistyczne kontrahenta: wartosc netto jego dzisiejszych WZ razem z biezacym dokumentem musi je osiagnac (brak minimum = spelnione)
        public MinLogicResponse CheckLogisticsMinimum(MinLogicInput input)
        {
            object minimum = Baza.Wartosc("SELECT minimum_logistyczne FROM kontrahent WHERE kontr_id = @p0", input.ContractorId);
            if (minimum == null)
                return MinLogicResponse.Success;
            // Each line is quantity times price rounded to 2 places. The lines are summed over
            // type 'W' documents of this contractor created on the input's calendar day, and
            // COALESCE turns no rows into 0.
            decimal wydane = Convert.ToDecimal(Baza.Wartosc("SELECT COALESCE(sum(round(p.ilosc * p.cena, 2)), 0) FROM pozycja p " +
                "JOIN dokument_mag d ON d.dokmag_id = p.dokmag_id WHERE d.typ = 'W' AND d.kontr_id = @p0 AND d.data_utworzenia::date = @p1",
                input.ContractorId, input.CurrentDate.Date));
            // Reaching the minimum exactly passes: with minimum 500 and nothing issued today, 499
            // fails and 500 succeeds.
            return wydane + input.CurrentDocumentValueForCheck >= Convert.ToDecimal(minimum) ? MinLogicResponse.Success : MinLogicResponse.Failure;
        }

        // Najblizszy wyjazd dostawy (dzien tygodnia 1-7, godzina) nie wczesniej niz data; dostawa bez dnia jezdzi codziennie
        public DateTime GenerateExpectedShipmentDate(int shipmentId, int kontrId, DateTime data)
        {
            DataRow dr = Baza.Tabela("SELECT dzien_tygodnia, godzina_wyjazdu FROM dostawa WHERE dostawa_id = @p0", shipmentId).Rows[0];
            DateTime termin = data.Date + (dr["godzina_wyjazdu"] is TimeSpan godzina ? godzina : TimeSpan.Zero);
            // Weekday is mapped to 1 = Monday to 7 = Sunday, so Tuesday gives (2+6)%7+1 = 2 and
            // Sunday gives (0+6)%7+1 = 7. For a Tuesday 8:00 shipment, Monday 10:00 steps one day,
            // while Tuesday 9:00 is already past 8:00 and steps to the next Tuesday.
            while (termin < data || (dr["dzien_tygodnia"] != DBNull.Value && ((int)termin.DayOfWeek + 6) % 7 + 1 != Convert.ToInt32(dr["dzien_tygodnia"])))
                termin = termin.AddDays(1);
            return termin;
        }

        public void UpdateDocumentExpectedShippingDate(List<ShipmentDateDetails> details)
        {
            Baza.Transakcja(() =>
            {
                foreach (ShipmentDateDetails d in details)
                    Baza.Polecenie("UPDATE dokument_mag SET data_wysylki_planowana = @p0, trasa_id = @p1, dostawa_id = @p2 WHERE dokmag_id = @p3",
                        d.ExpectedDate, d.RouteId, d.ShipmentId, d.DocumentId);
                return details.Count;
            });
        }
    }
}
