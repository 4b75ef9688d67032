/*
 * Fills the software tab's tables for the AssetID in the query string, running one query per list
 * with a fresh asset parameter each time. Software rows are copied into a clone whose install date
 * column is DateTime, so the page gets real dates. SQL Server instances become SqlServer objects,
 * each filled by further queries for its services, its databases and, when clustered, its cluster
 * nodes, so the number of queries grows with the number of instances.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using LS.DAL;
using LS.Enums;
using LS.Models.SQL_Server;

namespace LS.WS
{
    /// <summary>
    /// Loads the software tab of a Windows asset (softcomp.aspx): its software (tblSoftware with tblSoftwareUni; the
    /// filter keeps Microsoft Store apps or the others), product keys (tblSerialnumber), Windows features (tblfeature),
    /// antivirus products (tblAntivirus, and the installed software that tsysantivirus names) and SQL Server instances (tblSqlServers with their services, databases and
    /// cluster nodes).
    /// </summary>
    public static class Softcomp
    {
        public static void Load(ref DataTable DsSoftware, ref DataTable DsSerials, ref DataTable DsAntivirus, ref DataTable DsAntivirusSoftware,
            ref DataTable DsFeatures, ref List<SqlServer> SqlServers, ref WindowsSoftwareFilterType SoftwareFilter)
        {
            // AssetID must be an integer; int.Parse throws otherwise.
            int assetId = int.Parse(HttpContext.Current.Request["AssetID"]);
            // Each call returns a new parameter object, so no two queries share one.
            IDbDataParameter Asset() => DB.NewDBParameter("@assetId", assetId);
            // Only the two filter values add a condition; any other value lists store apps and
            // other software together.
            string filter = SoftwareFilter == WindowsSoftwareFilterType.ShowMsStoreApps ? " AND tblSoftware.MsStore = 1"
                : SoftwareFilter == WindowsSoftwareFilterType.ShowNormalSoftware ? " AND tblSoftware.MsStore = 0" : "";
            DsSoftware = DB.ExecuteDataset(@"SELECT tblSoftwareUni.softwareName AS Software, tblSoftware.softwareVersion AS Version,
    tblSoftwareUni.SoftwarePublisher AS Publisher, COALESCE(tblSoftwareUni.Approved, 0) AS approved, tblSoftware.MSI AS msi, tblSoftware.MsStore,
    tblSoftware.CurrentUser, CASE WHEN tblSoftware.MsStore = 1 THEN 'Store app' WHEN tblSoftware.MSI = 1 THEN 'MSI' ELSE '' END AS Type,
    tblSoftware.Installdate AS [install date]
FROM tblSoftware INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblSoftware.softID
WHERE tblSoftware.AssetID = @assetId" + filter + " ORDER BY tblSoftwareUni.softwareName", Asset());
            // the install date is a scanned text (yyyyMMdd); the page shows it as a date
            DataTable software = DsSoftware.Clone();
            // MaxLength applies only to text, so it is cleared before the column becomes DateTime;
            // the type can change here because the clone has no rows yet.
            software.Columns["install date"].MaxLength = -1;
            software.Columns["install date"].DataType = typeof(DateTime);
            foreach (DataRow row in DsSoftware.Rows)
            {
                object[] values = row.ItemArray;
                // Clone keeps the column order, so this index fits both tables.
                int date = DsSoftware.Columns.IndexOf("install date");
                // A yyyyMMdd text and its yyyy-MM-dd form give the same DateTime; empty, null or
                // other text becomes DBNull instead of failing the load.
                values[date] = DateTime.TryParseExact(Convert.ToString(values[date]), new[] { "yyyyMMdd", "yyyy-MM-dd" }, null,
                    System.Globalization.DateTimeStyles.None, out DateTime installed) ? (object)installed : DBNull.Value;
                software.Rows.Add(values);
            }
            DsSoftware = software;
            DsSerials = DB.ExecuteDataset("SELECT Product, ProductID, Productkey, Lastchanged AS lastchanged FROM tblSerialnumber WHERE AssetID = @assetId ORDER BY Product", Asset());
            DsFeatures = DB.ExecuteDataset(@"SELECT tblFeatureUni.featureName, tblFeatureUni.featureCaption FROM tblfeature
    INNER JOIN tblFeatureUni ON tblFeatureUni.featuniid = tblfeature.featUniId WHERE tblfeature.AssetID = @assetId ORDER BY tblFeatureUni.featureCaption", Asset());
            DsAntivirus = DB.ExecuteDataset("SELECT DisplayName, Lastchanged AS LastChanged FROM tblAntivirus WHERE AssetID = @assetId ORDER BY DisplayName", Asset());
            // installed software that the anti-virus list tsysantivirus names, as the asset summary lists it
            DsAntivirusSoftware = DB.ExecuteDataset(@"SELECT tblSoftwareUni.softwareName AS SoftwareName, tblSoftware.Lastchanged FROM tblSoftware
    INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblSoftware.softID INNER JOIN tsysantivirus ON tsysantivirus.software = tblSoftwareUni.softwareName
WHERE tblSoftware.AssetID = @assetId ORDER BY tblSoftwareUni.softwareName", Asset());

            // The aliases name columns for RowMapper.Map<SqlServer>; Name is read twice, as
            // ServiceName and as InstanceName.
            SqlServers = DB.ExecuteDataset(@"SELECT SqlServerId, Name AS ServiceName, Name AS InstanceName, Edition AS SkuName, Version AS DisplayVersion,
    Version, SpLevel, ClusterName FROM tblSqlServers WHERE AssetID = @assetId ORDER BY Name", Asset()).Rows.Cast<DataRow>().Select(row =>
            {
                SqlServer server = RowMapper.Map<SqlServer>(row);
                IDbDataParameter id = DB.NewDBParameter("@id", server.SqlServerId);
                // A StartMode or State text that no enum member matches, ignoring case, leaves
                // that property null rather than throwing.
                server.Services = DB.ExecuteDataset("SELECT Name, StartMode, State FROM tblSqlServerServices WHERE SqlServerId = @id ORDER BY Name", id).Rows.Cast<DataRow>()
                    .Select(x => new SqlServerService
                    {
                        Name = x["Name"].ToString(),
                        StartupType = Enum.TryParse(x["StartMode"].ToString(), true, out SqlServiceStartupType start) ? start : (SqlServiceStartupType?)null,
                        State = Enum.TryParse(x["State"].ToString(), true, out SqlServiceState state) ? state : (SqlServiceState?)null
                    }).ToList();
                server.Databases = DB.ExecuteDataset("SELECT Name, Size AS DataFilesSizeKb FROM tblSqlDatabases WHERE SqlServerId = @id ORDER BY Name",
                    DB.NewDBParameter("@id", server.SqlServerId)).Rows.Cast<DataRow>().Select(RowMapper.Map<SqlDatabase>).ToList();
                // A null ClusterName reads as an empty string, so the instance counts as not
                // clustered and Cluster stays unset.
                string cluster = row["ClusterName"].ToString();
                server.IsClustered = cluster != "";
                // Cluster nodes are matched to assets by name: the grouping gives one row per
                // node, MIN picks the lowest AssetID when several assets share that name, and the
                // left join leaves it null when none does.
                if (server.IsClustered)
                    server.Cluster = new SqlServerCluster
                    {
                        Name = cluster,
                        ClusterNodes = DB.ExecuteDataset(@"SELECT tblSqlServerClusterNodes.Name, MIN(tblAssets.AssetID) AS LinkedAssetId FROM tblSqlServerClusterNodes
    LEFT OUTER JOIN tblAssets ON tblAssets.AssetName = tblSqlServerClusterNodes.Name WHERE tblSqlServerClusterNodes.SqlServerId = @id
GROUP BY tblSqlServerClusterNodes.Name ORDER BY tblSqlServerClusterNodes.Name", DB.NewDBParameter("@id", server.SqlServerId)).Rows.Cast<DataRow>()
                            .Select(RowMapper.Map<SqlServerClusterNode>).ToList()
                    };
                return server;
            }).ToList();
        }
    }
}
