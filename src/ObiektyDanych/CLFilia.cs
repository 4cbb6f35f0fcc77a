/*
 * Plain holder for a branch: its id, short name and warehouse list.
 */
using System.Collections.Generic;

namespace SelroTro.ObiektyDanych
{
    public class CLFilia
    {
        public int FiliaId { get; set; }

        public List<CLMagazyn> ListaMagazynow { get; set; }

        public string Skrot { get; set; }
    }
}
