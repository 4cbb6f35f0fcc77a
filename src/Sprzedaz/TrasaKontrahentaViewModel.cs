/*
 * Plain data item that pairs a delivery with the route offering it.
 */
using System;

namespace SelroTro.Sprzedaz
{
    public class TrasaKontrahentaViewModel
    {
        public int DostawaId { get; set; }

        public string Trasa { get; set; }

        public int TrasaId { get; set; }
    }
}
