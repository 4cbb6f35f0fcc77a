using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SelroTro.ObiektyDanych;

namespace SelroTro.Dokumenty
{
    public class FmProforma : Form
    {
        public FmProforma(CLKontrahent kontrahent, CLDokumentSp dokumentSp, List<CLArtykulWKoszyku> artykuly, int nrMagazynu, string uwagi)
        {
            throw new NotImplementedException();
        }
    }
}
