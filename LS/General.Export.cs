/*
 * Serves two export pages. ExportLicense looks the request's type up in LicenseExports, passes the
 * mapped name to DB.ExecuteObject and writes the returned table as an Excel-readable download.
 * ExportFile hands its format on to CF.ExportActions.Load. WriteExcel replaces the whole response
 * and ends it, so only the table reaches the browser.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;

namespace LS
{
    public static partial class General
    {
        /// <summary>The licence compliance pages' rows (Software/licenses/licensecalc*.aspx) by exportlicenses.aspx's type.</summary>
        private static readonly Dictionary<string, string> LicenseExports = new Dictionary<string, string>
        {
            { "software", "web50softwarelicenses" }, { "oslicenses", "web50OSlicenses" }, { "sql", "web50SQLlicenses" }
        };

        /// <summary>exportlicenses.aspx: the rows of a licence compliance page (<c>type</c>) as an Excel-readable table.</summary>
        public static void ExportLicense()
        {
            HttpResponse response = HttpContext.Current.Response;
            string type = HttpContext.Current.Request["type"] ?? "";
            // Only the three keys of LicenseExports are accepted, so the request's own text never
            // reaches DB.ExecuteObject. A missing type becomes "" and, like any unknown one, gets
            // a 404 with a short text.
            if (!LicenseExports.ContainsKey(type))
            {
                response.StatusCode = 404;
                response.Write("Unknown license export.");
                response.End();
                return;
            }
            // The download is named after the type; for example, type=sql gives "sqllicenses.xls".
            WriteExcel(response, type + "licenses", DB.ExecuteObject(LicenseExports[type]));
        }

        /// <summary>ExportFile.aspx: a report's rows (<c>det</c>, as export.aspx takes them) in the file format <paramref name="type"/>.</summary>
        public static void ExportFile(string type)
        {
            CF.ExportActions.Load(type);
        }

        private static void WriteExcel(HttpResponse response, string title, DataTable rows)
        {
            // Clearing drops whatever the page had already buffered, so the file holds only the
            // table.
            response.Clear();
            response.ContentEncoding = Encoding.UTF8;
            // The body is an HTML table, not a binary workbook; the Excel content type and the
            // .xls name make the browser open it in Excel.
            response.ContentType = "application/vnd.ms-excel";
            response.AddHeader("Content-Disposition", "attachment; filename=\"" + title + ".xls\"");
            DataColumn[] columns = rows.Columns.Cast<DataColumn>().ToArray();
            // The meta charset matches the UTF-8 content encoding so that non-ASCII names keep
            // their characters.
            var html = new StringBuilder("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"/></head><body><table border=\"1\"><tr>");
            // Every header and cell is HTML-encoded, so a value holding < or & shows as text
            // instead of changing the table. A DBNull cell prints as "".
            foreach (DataColumn column in columns) html.Append("<th>" + HttpUtility.HtmlEncode(column.ColumnName) + "</th>");
            html.Append("</tr>");
            foreach (DataRow row in rows.Rows)
                html.Append("<tr>" + string.Concat(columns.Select(x => "<td>" + HttpUtility.HtmlEncode(row[x].ToString()) + "</td>")) + "</tr>");
            response.Write(html.Append("</table></body></html>").ToString());
            // Ending the response stops the page, so none of its own markup is appended after the
            // table.
            response.End();
        }
    }
}
