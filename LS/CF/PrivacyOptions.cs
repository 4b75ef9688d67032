/*
 * Reads and changes the metrics settings in tsysConfig and lists what tsysMetrics last held. Load
 * fills the page's values; LoadActions refreshes the server list and then answers at most one
 * action through ConfigActions.Answer. ScanServers supplies the server list to both.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LS.Models;
using LS.WS.Exclude;
using Newtonsoft.Json;

namespace LS.CF
{
    /// <summary>
    /// The usage metrics that the installation may send (configuration, Privacy settings): whether it may
    /// (tsysConfig.AllowMetrics), the scanning server that sends them and the metrics it sent last (tsysMetrics).
    /// </summary>
    public static class PrivacyOptions
    {
        public static void Load(object sender, EventArgs e, ref List<ScanServer> scanServers, ref string activeScanServer, ref bool allowsAdvancedMetrics,
            ref int advancedMetricsCount, ref DateTime? lastSentDate)
        {
            scanServers = ScanServers();
            // Rows[0] requires a tsysConfig row, and AllowMetrics must be non-null for
            // Convert.ToBoolean.
            DataRow config = DB.ExecuteDataset("SELECT AllowMetrics, MetricsScanServer FROM tsysConfig").Rows[0];
            allowsAdvancedMetrics = Convert.ToBoolean(config["AllowMetrics"]);
            activeScanServer = config["MetricsScanServer"].ToString();
            advancedMetricsCount = Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tsysMetrics"));
            object last = DB.ExecuteScalar("SELECT MAX(LastSent) FROM tsysMetrics");
            // MAX over no rows returns NULL, read as DBNull, so an empty tsysMetrics gives a null
            // date.
            lastSentDate = last == null || last == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(last);
        }

        /// <summary>changeallowAMFlag (allowsAdvancedMetrics), changescanserver (serverName), getlastsentmetrics.</summary>
        public static void LoadActions(ref List<ScanServer> scanServers)
        {
            scanServers = ScanServers();
            var form = ConfigActions.Request.Form;
            switch (ConfigActions.Action)
            {
                case "changeallowAMFlag":
                    ConfigActions.Answer(() =>
                    {
                        // Convert.ToBoolean accepts true or false in any case, turns a missing
                        // field into false and throws on other text.
                        DB.ExecuteNonQuery("UPDATE tsysConfig SET AllowMetrics = @allow", DB.NewDBParameter("@allow", Convert.ToBoolean(form["allowsAdvancedMetrics"])));
                        return new JsReturnObject();
                    });
                    break;
                case "changescanserver":
                    ConfigActions.Answer(() =>
                    {
                        // The name is stored as posted, without checking it against the server
                        // list.
                        DB.ExecuteNonQuery("UPDATE tsysConfig SET MetricsScanServer = @server", DB.NewDBParameter("@server", form["serverName"]));
                        return new JsReturnObject();
                    });
                    break;
                case "getlastsentmetrics":
                    ConfigActions.Answer(() =>
                    {
                        // A null Description stays null in the JSON, while Title and Data come
                        // back as empty strings.
                        var metrics = DB.ExecuteDataset("SELECT Title, Description, Data FROM tsysMetrics ORDER BY Title").Rows.Cast<DataRow>()
                            .Select(row => new { Title = row["Title"].ToString(), Description = row["Description"] as string, Data = row["Data"].ToString() });
                        // The whole list goes back as one JSON string in a single cell.
                        return ConfigActions.Row(JsonConvert.SerializeObject(metrics));
                    });
                    break;
            }
        }

        private static List<ScanServer> ScanServers()
        {
            // One entry per tsysASServers row, sorted by name.
            return DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername").Rows.Cast<DataRow>()
                .Select(row => new ScanServer { ServerName = row["Servername"].ToString() }).ToList();
        }
    }
}
