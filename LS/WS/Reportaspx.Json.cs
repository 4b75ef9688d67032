using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Newtonsoft.Json;

namespace LS.WS
{
    public static partial class Reportaspx
    {
        /// <summary>
        /// ReportJson.aspx: a page of a report's rows for the report pages' scripts (ReportInsert.aspx, report.aspx):
        /// <c>det</c> names the report, <c>@name</c> its parameters, the posted fields filter a column each, <c>orderby</c> and
        /// <c>order</c> sort; <c>top</c> rows of page <c>page</c>. Emsg holds the number of all rows, or the error.
        /// <c>det=all</c> lists the reports (title, query, last total) that totalreport.aspx counts one by one.
        /// The answer is text: the report pages ask for JSON, the helpdesk report widget parses the text itself.
        /// </summary>
        public static void JSON_Load(object sender, EventArgs e)
        {
            HttpRequest request = HttpContext.Current.Request;
            HttpResponse response = HttpContext.Current.Response;
            string det = request["det"] ?? "";
            DataView rows = det == "all"
                ? DB.ExecuteDataset("SELECT Reporttitle AS Title, Reportquery, Total FROM tsysreports ORDER BY Reporttitle").DefaultView
                : Regex.IsMatch(det, @"^\w+$") ? Rows(det, request, request.Form.AllKeys.Where(x => x != null).ToDictionary(x => x, x => request.Form[x])) : null;
            if (rows == null)
            {
                response.Write(JsonConvert.SerializeObject(new { Error = true, Emsg = "Report not found.", Columns = new string[0], AddedRows = new object[0] }));
                return;
            }
            int top = int.TryParse(request["top"], out int t) && t > 0 ? t : 100;
            int page = int.TryParse(request["page"], out int p) && p > 0 ? p : 1;
            response.Write(JsonConvert.SerializeObject(new
            {
                Error = false,
                Emsg = rows.Count.ToString(),
                Columns = rows.Table.Columns.Cast<DataColumn>().Select(x => x.ColumnName),
                AddedRows = rows.Cast<DataRowView>().Skip((page - 1) * top).Take(top).Select(x => Cells(x.Row))
            }));
        }

        /// <summary>
        /// A row's cells as the report pages write them: an asset's name links to its page (with its hover card, where the
        /// row has its AssetID), a report's title in the all reports list to the report, a date in the user's format, an empty
        /// value as empty text.
        /// </summary>
        private static object[] Cells(DataRow row)
        {
            bool asset = row.Table.Columns.Contains("AssetID");
            return row.Table.Columns.Cast<DataColumn>().Select(column => row[column] == DBNull.Value ? "" :
                column.ColumnName == "Title" && row.Table.Columns.Contains("Reportquery")
                    ? "<a class=\"replink\" href=\"" + General.PathPrefix() + "Report/report.aspx?det=" + HttpUtility.UrlEncode(row["Reportquery"].ToString()) + "&amp;title="
                        + HttpUtility.UrlEncode(row[column].ToString()) + "\" id=\"name" + HttpUtility.HtmlAttributeEncode(row["Reportquery"].ToString()) + "\">" + HttpUtility.HtmlEncode(row[column]) + "</a>"
                : asset && string.Equals(column.ColumnName, "AssetName", StringComparison.OrdinalIgnoreCase)
                    ? "<a href=\"" + General.PathPrefix() + "asset.aspx?AssetID=" + row["AssetID"] + "\" class=\"popup\" rel=\"" + row["AssetID"] + "\">" + HttpUtility.HtmlEncode(General.GetAssetID(row[column].ToString())) + "</a>"
                : row[column] is DateTime date ? date.ToString(User.Current().DateTimeFormat) : row[column]).ToArray();
        }

        /// <summary>The assets of a dynamic asset group (<c>det=dynamicGroup</c>): those that its filters match, listed as web50getassetgroups lists a static group's.</summary>
        private static DataTable DynamicGroupAssets(string assetGroupId)
        {
            var members = new HashSet<int>(DynamicGroup.Querybuilder(assetGroupId).Rows.Cast<DataRow>().Select(x => Convert.ToInt32(x["AssetID"])));
            DataTable assets = DB.ExecuteDataset(@"SELECT tblAssets.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypename AS Type, tblAssets.Domain, tblAssets.IPAddress,
                tblAssets.Lastseen FROM tblAssets INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype ORDER BY tblAssets.AssetName");
            foreach (DataRow row in assets.Select().Where(x => !members.Contains(Convert.ToInt32(x["AssetID"])))) assets.Rows.Remove(row);
            return assets;
        }

        /// <summary>
        /// A report's rows (a database object, tsysDBObjects on the Compact database) for the <c>@name</c> parameters of the query
        /// string: those whose column holds the text that <paramref name="filters"/> gives for it, sorted by <c>orderby</c> and
        /// <c>order</c>. Null where no report has that name.
        /// </summary>
        internal static DataView Rows(string det, HttpRequest request, Dictionary<string, string> filters)
        {
            IDbDataParameter[] parameters = request.QueryString.AllKeys.Where(x => x != null && x.StartsWith("@"))
                .Select(x => DB.NewDBParameter(x, request.QueryString[x])).ToArray();
            DataView rows = (string.Equals(det, "dynamicGroup", StringComparison.OrdinalIgnoreCase) ? DynamicGroupAssets(request.QueryString["@assetgroupid"])
                : DB.ExecuteObject(det, false, parameters)).DefaultView;
            if (rows.Table.Columns.Count == 0) return null;
            var filter = new List<string>();
            foreach (KeyValuePair<string, string> value in filters.Where(x => !string.IsNullOrEmpty(x.Value)))
            {
                DataColumn column = rows.Table.Columns.Cast<DataColumn>().FirstOrDefault(x => string.Equals(x.ColumnName, value.Key, StringComparison.OrdinalIgnoreCase));
                if (column == null) continue;
                filter.Add("CONVERT([" + column.ColumnName.Replace("]", "\\]") + "], 'System.String') LIKE '*" + value.Value.Replace("'", "''").Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]") + "*'");
            }
            rows.RowFilter = string.Join(" AND ", filter);
            DataColumn order = rows.Table.Columns.Cast<DataColumn>().FirstOrDefault(x => string.Equals(x.ColumnName, request["orderby"], StringComparison.OrdinalIgnoreCase));
            if (order != null) rows.Sort = "[" + order.ColumnName + "]" + (request["order"] == "desc" ? " DESC" : "");
            return rows;
        }
    }
}
