using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Newtonsoft.Json;

namespace LS.CF
{
    /// <summary>
    /// export.aspx: a report's rows as a file. <c>det</c> names the report (a database object, tsysDBObjects on the Compact
    /// database), each <c>@name</c> of the query is one of its parameters, <c>[column]=text</c> keeps the rows whose column
    /// holds the text, <c>orderby</c> and <c>order</c> sort them; <c>export</c> is the format: csv, xls or xlsx (a table Excel
    /// opens) or xml; <c>title</c> names the file. <c>action=checkIsAllowed</c> answers whether exporting is allowed.
    /// </summary>
    public static class ExportActions
    {
        /// <param name="format">csv, xls, xlsx or xml; export.aspx's <c>export</c> where none is given (ExportFile.aspx gives its <c>type</c>).</param>
        public static void Load(string format = null)
        {
            HttpContext context = HttpContext.Current;
            HttpRequest request = context.Request;
            HttpResponse response = context.Response;
            License license = License.Current();
            // an expired or banned key locks the features that a key gives, exporting among them
            bool allowed = license.Status != LicenseStatus.Expired && license.Status != LicenseStatus.Banned;
            const string refused = "Your license has expired: exporting is not possible until it is renewed.";
            if (request["action"] == "checkIsAllowed")
            {
                response.Write(JsonConvert.SerializeObject(new { Error = false, Emsg = "", ReturnValues = new { IsAllowed = allowed, Message = allowed ? "" : refused } }));
                response.End();
                return;
            }
            if (!allowed)
            {
                Refuse(response, 403, refused);
                return;
            }
            string det = request["det"] ?? "";
            if (!Regex.IsMatch(det, @"^\w+$"))
            {
                Refuse(response, 404, "Report not found.");
                return;
            }
            DataView rows = WS.Reportaspx.Rows(det, request, request.QueryString.AllKeys.Where(x => x != null && x.StartsWith("[") && x.EndsWith("]"))
                .ToDictionary(x => x.Substring(1, x.Length - 2), x => request.QueryString[x]));
            if (rows == null)
            {
                Refuse(response, 404, "Report not found.");
                return;
            }

            string title = Regex.Replace(string.IsNullOrEmpty(request["title"]) ? det : request["title"], @"[^\w\- ]", "");
            format = (format ?? request["export"] ?? "csv").ToLowerInvariant();
            response.Clear();
            response.ContentEncoding = Encoding.UTF8;
            DataColumn[] columns = rows.Table.Columns.Cast<DataColumn>().ToArray();
            if (format == "xml")
            {
                response.ContentType = "text/xml";
                DataTable table = rows.ToTable("row");
                var data = new DataSet("report");
                data.Tables.Add(table);
                response.AddHeader("Content-Disposition", "attachment; filename=\"" + title + ".xml\"");
                data.WriteXml(response.Output);
            }
            else if (format == "xls" || format == "xlsx")
            {
                response.ContentType = "application/vnd.ms-excel";
                response.AddHeader("Content-Disposition", "attachment; filename=\"" + title + ".xls\"");
                var html = new StringBuilder("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"/></head><body><table border=\"1\"><tr>");
                foreach (DataColumn column in columns) html.Append("<th>" + HttpUtility.HtmlEncode(column.ColumnName) + "</th>");
                html.Append("</tr>");
                foreach (DataRowView row in rows)
                    html.Append("<tr>" + string.Concat(columns.Select(x => "<td>" + HttpUtility.HtmlEncode(Convert.ToString(row[x.ColumnName])) + "</td>")) + "</tr>");
                response.Write(html.Append("</table></body></html>").ToString());
            }
            else
            {
                response.ContentType = "text/csv";
                response.AddHeader("Content-Disposition", "attachment; filename=\"" + title + ".csv\"");
                response.Write(string.Join(",", columns.Select(x => Csv(x.ColumnName))) + "\r\n");
                foreach (DataRowView row in rows)
                    response.Write(string.Join(",", columns.Select(x => Csv(Convert.ToString(row[x.ColumnName])))) + "\r\n");
            }
            response.End();
        }

        private static void Refuse(HttpResponse response, int status, string message)
        {
            response.StatusCode = status;
            response.Write(HttpUtility.HtmlEncode(message));
            response.End();
        }

        private static string Csv(string value)
        {
            return value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? value : "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}
