/*
 * The asset radar pages' loaders fill their ref arguments from the request and the database: the
 * server list, one server, or one server's network interfaces, and each of them also takes the
 * licence from the cache. All server data comes from Servers. It reads tsysASServers, either every
 * row or the named one, ordered by name, and turns each row into an AssetRadarServer. The service
 * counts as running when its LastStatus is recent.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using LS.Controllers;
using LS.Enums;
using LS.Models;
using LS.Models.AssetRadar;
using LS.WS;

namespace LS.CF
{
    /// <summary>
    /// The asset radar pages (Scanning/AssetRadar/): the scanning servers with their radar (tsysASServers), one server,
    /// and a server's interfaces (tsysAssetRadarInterfaces).
    /// </summary>
    public static class AssetRadarServerConfig
    {
        /// <summary>A scanning server whose service has not written its status for this long is taken to be down.</summary>
        private const int ServiceDownMinutes = 5;

        /// <summary>
        /// Fills the default page with the server names only and the selected server. The selected
        /// server is the request's "server" value, else the first name in order, else an empty
        /// string when there are no servers.
        /// </summary>
        public static void LoadDefault(ref string serverName, ref List<ScanServer> servers, ref License licence)
        {
            servers = Servers(null).Select(s => new ScanServer { ServerName = s.ServerName }).ToList();
            serverName = HttpContext.Current.Request["server"] ?? servers.Select(s => s.ServerName).FirstOrDefault() ?? "";
            licence = (License)CacheController.GetFromCache(CacheItem.License);
        }

        public static void LoadServers(ref List<AssetRadarServer> servers, ref License licence)
        {
            servers = Servers(null);
            licence = (License)CacheController.GetFromCache(CacheItem.License);
        }

        public static void LoadServer(ref AssetRadarServer server, ref License licence)
        {
            string name = HttpContext.Current.Request["servername"];
            // A missing servername gives Servers(null), so the first server by name is taken. An
            // unknown name returns no row and also falls back to that first server. With no
            // servers at all, server stays null.
            server = Servers(name).FirstOrDefault() ?? Servers(null).FirstOrDefault();
            licence = (License)CacheController.GetFromCache(CacheItem.License);
        }

        public static void LoadInterfaces(ref List<InitialNetworkInterface> interfaces, ref License licence)
        {
            // A missing servername is passed on as an empty string.
            interfaces = FirstRun.GetInterfaces(HttpContext.Current.Request["servername"] ?? "");
            licence = (License)CacheController.GetFromCache(CacheItem.License);
        }

        /// <summary>The scanning servers (or the one named) with their radar state.</summary>
        internal static List<AssetRadarServer> Servers(string name)
        {
            // The @server parameter is always passed, even when no WHERE clause uses it; "name ??
            // """ keeps its value from being null.
            DataTable rows = DB.ExecuteDataset("SELECT Servername, IsAssetRadarEnabled, LastStatus, AssetRadarCompatible, AssetRadarCompatibleLastScanned, CheckAssetRadarCompatibilityNow, " +
                "InstallAssetRadarDriverNow FROM tsysASServers" + (name == null ? "" : " WHERE Servername = @server") + " ORDER BY Servername", DB.NewDBParameter("@server", name ?? ""));
            // LastStatus counts only when it is a DateTime (DBNull gives false) no older than
            // ServiceDownMinutes. At 10:00 a status of 9:56 means running and 9:54 does not. The
            // "as DateTime?" cast turns a null scan date into null.
            return rows.Rows.Cast<DataRow>().Select(r => new AssetRadarServer
            {
                ServerName = r["Servername"].ToString(),
                IsAssetRadarEnabled = Convert.ToInt32(r["IsAssetRadarEnabled"]),
                IsServiceRunning = r["LastStatus"] is DateTime && (DateTime)r["LastStatus"] >= DateTime.Now.AddMinutes(-ServiceDownMinutes),
                IsAssetRadarCompatible = Convert.ToBoolean(r["AssetRadarCompatible"]),
                AssetRadarCompatibleLastScanned = r["AssetRadarCompatibleLastScanned"] as DateTime?,
                CheckAssetRadarCompatibilityNow = Convert.ToBoolean(r["CheckAssetRadarCompatibilityNow"]),
                InstallAssetRadarDriverNow = Convert.ToBoolean(r["InstallAssetRadarDriverNow"])
            }).ToList();
        }
    }
}
