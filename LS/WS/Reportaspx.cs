/*
 * Builds report.aspx's view model from the query string plus a few database lookups: the report's
 * title, its @parameters re-encoded as a query string fragment, the scanning servers, the license,
 * the asset count and whether the chosen server has asset radar enabled.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using LS.Controllers;
using LS.Enums;
using LS.Models;
using LS.Models.ViewModels;

namespace LS.WS
{
    public static partial class Reportaspx
    {
        /// <summary>The report that report.aspx shows, from its query string (det, title and the report's @parameters).</summary>
        public static ReportLoadViewModel Report_Load(object sender, EventArgs e)
        {
            HttpRequest request = HttpContext.Current.Request;
            string det = request["det"] ?? "";
            // Title falls back from the title query value to the tsysreports title stored for this
            // query, then to the report name itself. DbParams turns ?@server=A into &%40server=A,
            // since UrlEncode encodes the @.
            var model = new ReportLoadViewModel
            {
                ReportName = det,
                Title = request["title"] ?? DB.ExecuteScalar("SELECT Reporttitle FROM tsysreports WHERE Reportquery = @query", DB.NewDBParameter("@query", det))?.ToString() ?? det,
                DbParams = string.Concat(request.QueryString.AllKeys.Where(key => key != null && key.StartsWith("@"))
                    .Select(key => "&" + HttpUtility.UrlEncode(key) + "=" + HttpUtility.UrlEncode(request.QueryString[key]))),
                IsAssetRadar = det == "web50AssetRadarLogForServer" || det == "web50AssetRadarLogForAllServers",
                ScanServers = DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername").Rows.Cast<DataRow>()
                    .Select(row => new ScanServer { ServerName = row["Servername"].ToString() }).ToList(),
                License = (License)CacheController.GetFromCache(CacheItem.License),
                LicensedAssets = Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tblAssets"))
            };
            // An explicit @server wins; otherwise the alphabetically first scanning server is
            // used, or an empty name when there is none.
            model.Servername = request["@server"] ?? model.ScanServers.Select(s => s.ServerName).FirstOrDefault() ?? "";
            // A name with no tsysASServers row gives a null scalar, read as 0, so asset radar
            // counts as disabled.
            model.IsCdrEnabled = Convert.ToInt32(DB.ExecuteScalar("SELECT IsAssetRadarEnabled FROM tsysASServers WHERE Servername = @server",
                DB.NewDBParameter("@server", model.Servername)) ?? 0) != 0;
            return model;
        }
    }
}
