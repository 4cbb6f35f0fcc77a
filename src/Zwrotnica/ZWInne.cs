/*
 * Database helpers for the sales side. They render a warehouse document into an HTML snapshot
 * stored in the database, read a branch's warehouse-handling flag, and look up a discount group's
 * allowed range. Each method runs its own queries through Baza.
 */
using System;
using System.Data;
using System.Net;
using System.Text;
using KsztaltowanieCeny.Repository.Models;
using SelroTro.Ogolne.Slowniki.Models.DiscoutGroupsUnit;

namespace SelroTro.Zwrotnica
{
    public class ZWInne
    {
        // Zapisuje dokument magazynowy (rodzaj "W" = WZ) jako HTML w tabeli dokument_html
        public void CreateHTMLDocumentAndSaveToDB(int dokId, string rodzaj)
        {
            DataRow n = ZWDokument.NaglowekDokumentuMag(dokId);
            StringBuilder html = new StringBuilder();
            // Header and position texts are HTML-encoded before insertion, while numbers and dates
            // are formatted directly.
            html.Append("<html><head><meta charset=\"utf-8\"><title>").Append(WebUtility.HtmlEncode(n["numer"].ToString())).Append("</title></head><body>");
            html.Append("<h1>").Append(WebUtility.HtmlEncode(n["numer"].ToString())).Append("</h1><p>")
                .Append(Convert.ToDateTime(n["data_utworzenia"]).ToString("yyyy-MM-dd HH:mm")).Append("<br>")
                .Append(WebUtility.HtmlEncode(n["skrot"] + " " + n["fiks"])).Append("</p><table border=\"1\">")
                .Append("<tr><th>Lp.</th><th>Indeks</th><th>Nazwa</th><th>Ilość</th><th>Cena</th><th>Rabat %</th><th>Wartość</th></tr>");
            // lp numbers the rows from 1 in the order the positions are returned.
            int lp = 0;
            foreach (DataRow p in ZWDokument.PozycjeDokumentuMag(dokId).Rows)
                html.Append($"<tr><td>{++lp}</td><td>{WebUtility.HtmlEncode(p["prefiks"] + " " + p["indeks"])}</td><td>{WebUtility.HtmlEncode(p["nazwa"].ToString())}</td>" +
                    $"<td>{Convert.ToDecimal(p["ilosc"]):0.##}</td><td>{Convert.ToDecimal(p["cena"]):0.00}</td><td>{Convert.ToDecimal(p["rabat_procentowy"]):0.##}</td><td>{Convert.ToDecimal(p["wartosc"]):0.00}</td></tr>");
            html.Append("</table></body></html>");
            // The upsert on dokmag_id and rodzaj makes regenerating a document replace its stored
            // HTML instead of adding a second row.
            Baza.Polecenie("INSERT INTO dokument_html (dokmag_id, rodzaj, html) VALUES (@p0, @p1, @p2) ON CONFLICT (dokmag_id, rodzaj) DO UPDATE SET html = EXCLUDED.html",
                dokId, rodzaj, html.ToString());
        }

        public bool CzyObslugaMagazynowa(int filiaId)
        {
            // Convert.ToBoolean(null) gives false, so a branch with no matching row counts as
            // having no warehouse handling.
            return Convert.ToBoolean(Baza.Wartosc("SELECT obsluga_magazynowa FROM filia WHERE filia_id = @p0", filiaId));
        }

        // Zakres rabatu grupy rabatowej (null gdy artykul nie ma grupy)
        public DiscountRange GetPositionDiscountRange(DiscoutGroupPosition discountGroup)
        {
            if (discountGroup == null)
                return null;
            // A group id with no row gives null, the same result as a position with no group.
            DataTable dt = Baza.Tabela("SELECT rabat_min, rabat_max FROM grupa_rabatowa WHERE grupa_id = @p0", discountGroup.GrupaId);
            if (dt.Rows.Count == 0)
                return null;
            return new DiscountRange { Minimum = Convert.ToDecimal(dt.Rows[0]["rabat_min"]), Maximum = Convert.ToDecimal(dt.Rows[0]["rabat_max"]) };
        }
    }
}
