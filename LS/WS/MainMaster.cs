/*
 * Fills the master page's ref parameters from one row of tsysConfig, further database queries,
 * application state, the cache, the environment and the current license. The caller must pass an
 * existing hdshortcuts dictionary, because this method adds to it and does not create it.
 * Application["hdsetup"] must already hold a table.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Web;
using LS.Controllers;
using LS.Enums;
using LS.Models;
using LS.Models.Cloud;
using LS.Models.Exchange;
using LS.Models.Helpdesk;
using LS.Models.Office365;
using LS.WS.Exclude;

namespace LS.WS
{
    /// <summary>
    /// Loads what the main master shows on every page: the user's dashboard tabs, the scan servers, the helpdesk
    /// settings, the license and the machine the web console runs on.
    /// </summary>
    public static class MainMaster
    {
        public static void Init(object sender, EventArgs e, ref DataTable dsTabs, ref DataTable dsdomains, ref DataTable dsdevices, ref DataTable dsassetgroups,
            ref bool Updatecheck, ref string webversion, ref List<Dictionary<string, string>> serviceversions, ref DataTable dsstates, ref DataTable dsreports,
            ref bool kbenabled, ref string banner, ref DataTable dsassetgroupsDynamic, ref DataTable ScanServers, ref OrderedDictionary lasttickets,
            ref int[] reportamounts, ref Dictionary<int, HDShortcut> hdshortcuts, ref DataTable hdSettings, ref JsHelpdeskCache hdcache, ref bool showrolechanges,
            ref DataTable dsiplocation, ref int assetCount, ref bool sendData, ref bool IISServer, ref bool SQLServer, ref string OS, ref string DotNetVersion,
            ref License license, ref bool ShowLicenseWarning, ref string FeatureWarningQuerystring, ref List<Office365Organization> Office365Organizations,
            ref List<ExchangeServer> ExchangeServers, ref DataTable DsCloudConfig, ref bool HasNotifications, ref CloudConfigOverview CloudConfigOverView,
            ref bool ShowCloudIntroduction)
        {
            User user = User.Current();
            HttpApplicationState application = HttpContext.Current.Application;
            // One config row feeds the update check, the role-change notice and the send-data
            // flag.
            DataRow config = DB.ExecuteDataset("SELECT TOP 1 LastUpdateCheck, showrolechanges, SendData FROM tsysConfig").Rows[0];

            // Returns global tabs and the user's own tabs, leaving out helpdesk tabs, ordered by
            // TabOrder and then tabid.
            dsTabs = DB.ExecuteDataset("SELECT tabid, TabName, GlobalTabs FROM tsysWebTabs WHERE (GlobalTabs = 1 OR userid = @userId) AND HelpdeskTab = 0 ORDER BY TabOrder, tabid",
                DB.NewDBParameter("@userId", user.UserId));
            ScanServers = DB.ExecuteDataset("SELECT Servername, Version, Lastupdate FROM tsysASServers ORDER BY Servername");
            hdSettings = (DataTable)application["hdsetup"];
            // Without any helpdesk settings row, the knowledge base counts as disabled.
            kbenabled = hdSettings.Rows.Count > 0 && (bool)hdSettings.Rows[0]["kbenabled"];
            hdcache = new JsHelpdeskCache();
            // Shortcuts are keyed by ShortcutID, so a repeated id replaces the earlier entry.
            foreach (DataRow row in DB.ExecuteDataset("SELECT ShortcutID, Code FROM htblshortcuts").Rows)
                hdshortcuts[(int)row["ShortcutID"]] = new HDShortcut { ShortcutID = (int)row["ShortcutID"], Code = row["Code"].ToString() };

            webversion = General.GetWebversion(true);
            serviceversions = new List<Dictionary<string, string>>();
            // Adds one entry per scan server, holding its name and version.
            foreach (DataRow row in ScanServers.Rows)
                serviceversions.Add(new Dictionary<string, string> { { "server", row["Servername"].ToString() }, { "version", row["Version"].ToString() } });
            // True when no check has ever been recorded or the last one is more than a day old.
            // For example, a check 30 hours ago gives true.
            Updatecheck = config["LastUpdateCheck"] == DBNull.Value || (DateTime)config["LastUpdateCheck"] < DateTime.Now.AddDays(-1);
            // Shown only when the config flag is set and the user has the Configuration
            // permission.
            showrolechanges = (bool)config["showrolechanges"] && user.IsInRole(Permission.Configuration);
            sendData = (bool)config["SendData"];
            banner = (string)application["banner"];
            assetCount = Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tblAssets"));
            reportamounts = NavBarViewModel.ReportAmounts();

            // An exact comparison with "IIS Server", so a missing cache value gives false.
            IISServer = string.Equals((string)CacheController.GetFromCache(CacheItem.IIS), "IIS Server");
            SQLServer = Global.IsSqlServer;
            OS = Environment.OSVersion.ToString();
            DotNetVersion = Environment.Version.ToString();

            license = License.Current();
            // a key that has expired or been banned, until the user hides the warning (GlobalActions.aspx); a missing key is shown by the top bar
            ShowLicenseWarning = (license.Status == LicenseStatus.Expired || license.Status == LicenseStatus.Banned) && HttpContext.Current.Session?["hidelicensewarning"] == null;
            // Passes the numeric license status in the query string, and an empty string when no
            // warning is shown.
            FeatureWarningQuerystring = ShowLicenseWarning ? "status=" + (int)license.Status : "";
        }
    }
}
