/*
 * Builds the navigation bar's model in one GetViewModel call that runs a fixed set of queries:
 * tabs, assets counted by domain, type, static group, IP location and state, report totals, scan
 * servers, Office 365 tenants and Exchange servers, plus the session's recent tickets and cloud
 * flags. ReportAmounts is public and static, so other pages can reuse the same counts without
 * building the whole model. Nothing is cached here, so every call repeats all the queries.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Web;
using LS.Controllers;
using LS.Enums;
using LS.Models.Exchange;
using LS.Models.Office365;

namespace LS.Models
{
    /// <summary>What the menus of the navigation bar (MainMaster/NavBar.aspx) list, read from the database for the current user.</summary>
    public class NavBarViewModel
    {
        /// <summary>The reports whose row counts the menus show, in the order of <see cref="Reportamounts"/>.</summary>
        private static readonly string[] CountedReports =
        {
            "web50scannedinlast7days", "web50scannedinlast24hours", "web50neverscannedOS", "web50dnserrors",
            "web50accessdeniederrors", "web50offlineorfirewalled", "web50otherscanningerrors", "web50nolocation"
        };

        /// <summary>
        /// Global tabs plus the user's own, excluding helpdesk tabs, sorted by TabOrder with tabid
        /// breaking ties.
        /// </summary>
        public DataTable DsTabs { get; set; }
        public DataTable Dsdomains { get; set; }
        public DataTable Dsdevices { get; set; }
        /// <summary>
        /// Static groups only; the left join keeps empty groups, and their COUNT over null asset
        /// ids gives a Total of 0.
        /// </summary>
        public DataTable Dsassetgroups { get; set; }
        /// <summary>
        /// Dynamic groups are listed without counts.
        /// </summary>
        public DataTable DsassetgroupsDynamic { get; set; }
        /// <summary>
        /// The left join keeps assets with no matching location, grouped into one row whose
        /// iplocation is null.
        /// </summary>
        public DataTable Dsiplocation { get; set; }
        /// <summary>
        /// States that no asset has still appear, with a Total of 0.
        /// </summary>
        public DataTable DsStates { get; set; }
        public DataTable Dschanges { get; set; }
        public DataTable Dsreports { get; set; }
        public DataTable ScanServers { get; set; }
        /// <summary>
        /// Index i holds the total of CountedReports[i], so reordering that array changes what each
        /// menu entry shows.
        /// </summary>
        public int[] Reportamounts { get; set; }
        /// <summary>
        /// Starts empty; GetViewModel appends to this list and to ExchangeServers instead of
        /// replacing them.
        /// </summary>
        public List<Office365Organization> Office365Organizations { get; set; } = new List<Office365Organization>();
        public List<ExchangeServer> ExchangeServers { get; set; } = new List<ExchangeServer>();

        /// <summary>The tickets the user viewed last (ticket id, then icon and subject), as the helpdesk pages keep them in the session.</summary>
        public OrderedDictionary LastTickets { get; set; }

        /// <summary>
        /// Filled from the cloud configuration controller passed to GetViewModel.
        /// </summary>
        public string CloudSiteName { get; set; }
        public bool HasOtInstall { get; set; }
        public bool IsKbEnabled { get; set; }
        /// <summary>
        /// True only when the user holds the RiskInsightsTab permission.
        /// </summary>
        public bool ShowRiskInsightsPage { get; set; }

        /// <summary>The row counts of the reports that the menus count (also the scanning pages' left menu, Scanning.master).</summary>
        public static int[] ReportAmounts()
        {
            // Runs one query per counted report, in array order; a null result becomes 0 before
            // conversion, so the array always has one entry per name in CountedReports.
            return CountedReports.Select(report => Convert.ToInt32(DB.ExecuteScalar("SELECT total FROM tsysreports WHERE reportquery = @reportQuery", DB.NewDBParameter("@reportQuery", report)) ?? 0)).ToArray();
        }

        /// <summary>
        /// Needs a current HTTP context with session state for LastTickets.
        /// </summary>
        public static NavBarViewModel GetViewModel(CloudConfigurationController cloudConfigurationController)
        {
            // The user scopes the personal tabs and decides the Risk Insights flag.
            User user = User.Current();
            // The session's "lasttickets" value is used only when it is an OrderedDictionary; when
            // it is missing or of another type, an empty one is used instead. A null kbenabled
            // result makes IsKbEnabled false.
            var model = new NavBarViewModel
            {
                DsTabs = DB.ExecuteDataset("SELECT tabid, TabName AS tabname, GlobalTabs FROM tsysWebTabs WHERE (GlobalTabs = @global OR userid = @userId) AND HelpdeskTab = 0 ORDER BY TabOrder, tabid",
                    DB.NewDBParameter("@global", true), DB.NewDBParameter("@userId", user.UserId)),
                Dsdomains = DB.ExecuteDataset("SELECT Domain AS domain, COUNT(AssetID) AS Total FROM tblAssets GROUP BY Domain ORDER BY Domain"),
                Dsdevices = DB.ExecuteDataset(@"SELECT tsysAssetTypes.AssetType, tsysAssetTypes.AssetTypename, tsysAssetTypes.AssetTypeIcon16 AS Assettypeicon16, COUNT(tblAssets.AssetID) AS Total
                    FROM tblAssets INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype
                    GROUP BY tsysAssetTypes.AssetType, tsysAssetTypes.AssetTypename, tsysAssetTypes.AssetTypeIcon16 ORDER BY tsysAssetTypes.AssetTypename"),
                Dsassetgroups = DB.ExecuteDataset(@"SELECT tblAssetGroups.AssetGroupID AS assetgroupid, tblAssetGroups.AssetGroup AS assetgroup, COUNT(tblAssetGroupLink.AssetID) AS Total
                    FROM tblAssetGroups LEFT OUTER JOIN tblAssetGroupLink ON tblAssetGroupLink.AssetGroupID = tblAssetGroups.AssetGroupID
                    WHERE tblAssetGroups.Dynamic = @dynamic GROUP BY tblAssetGroups.AssetGroupID, tblAssetGroups.AssetGroup ORDER BY tblAssetGroups.AssetGroup",
                    DB.NewDBParameter("@dynamic", false)),
                DsassetgroupsDynamic = DB.ExecuteDataset("SELECT AssetGroupID AS assetgroupid, AssetGroup AS assetgroup FROM tblAssetGroups WHERE Dynamic = @dynamic ORDER BY AssetGroup",
                    DB.NewDBParameter("@dynamic", true)),
                Dsiplocation = DB.ExecuteDataset(@"SELECT tsysIPLocations.IPLocation AS iplocation, COUNT(tblAssets.AssetID) AS Total
                    FROM tblAssets LEFT OUTER JOIN tsysIPLocations ON tsysIPLocations.LocationID = tblAssets.LocationID
                    GROUP BY tsysIPLocations.IPLocation ORDER BY tsysIPLocations.IPLocation"),
                DsStates = DB.ExecuteDataset(@"SELECT tblState.State, tblState.Statename, COUNT(tblAssetCustom.AssetID) AS Total
                    FROM tblState LEFT OUTER JOIN tblAssetCustom ON tblAssetCustom.State = tblState.State GROUP BY tblState.State, tblState.Statename ORDER BY tblState.Statename"),
                Dschanges = DB.ExecuteDataset("SELECT display FROM tsysChangeTypes ORDER BY display"),
                Dsreports = DB.ExecuteDataset("SELECT Reporttitle AS reporttitle, Reportquery, Total FROM tsysreports ORDER BY Reporttitle"),
                ScanServers = DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername"),
                Reportamounts = ReportAmounts(),
                LastTickets = HttpContext.Current.Session["lasttickets"] as OrderedDictionary ?? new OrderedDictionary(),
                CloudSiteName = cloudConfigurationController.GetCloudSiteName(),
                HasOtInstall = cloudConfigurationController.GetHasOtInstall(),
                IsKbEnabled = Convert.ToBoolean(DB.ExecuteScalar("SELECT TOP 1 kbenabled FROM htblhdsetup") ?? false),
                ShowRiskInsightsPage = user.IsInRole(Permission.RiskInsightsTab)
            };
            // Only TenantId and Displayname are filled; the id is parsed from its text, so a value
            // that is not a GUID string throws.
            foreach (DataRow row in DB.ExecuteDataset("SELECT TenantId, Displayname FROM tblO365Organization ORDER BY Displayname").Rows)
                model.Office365Organizations.Add(new Office365Organization { TenantId = new Guid(row["TenantId"].ToString()), Displayname = row["Displayname"].ToString() });
            // The inner join leaves out Exchange servers with no matching asset; each entry keeps
            // the asset id and name.
            foreach (DataRow row in DB.ExecuteDataset(@"SELECT tblExchangeServer.AssetID, tblAssets.AssetName FROM tblExchangeServer
                INNER JOIN tblAssets ON tblAssets.AssetID = tblExchangeServer.AssetID ORDER BY tblAssets.AssetName").Rows)
                model.ExchangeServers.Add(new ExchangeServer { AssetId = Convert.ToInt32(row["AssetID"]), Name = row["AssetName"].ToString() });
            return model;
        }
    }
}
