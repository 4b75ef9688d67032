/*
 * Reads and writes tblAssets with hand-written SQL through DB.Instance, mapping rows onto Asset
 * with Utils.DataTableToList and the shared Columns list. Most methods run on the caller's context
 * connection. GetAssetByAssetUnique and UpdateAndSave open a connection of their own.
 * UpdateAndSave writes back the OScode, Version, BuildNumber and LastChanged columns, which
 * GetAssetByAssetUnique reads on top of Columns. Filtering by a list of ids happens in memory,
 * after a query by scan server.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Linq;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain;
using PrineMex.IDL;
using PrineMex.Utilities;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.IpAddresses;
using Ralvorix.EF.Toolkit;

namespace PrineMex.DL
{
    /// <summary>
    /// The assets (tblAssets).
    /// </summary>
    public class AssetRepository : IAssetRepository
    {
        /// <summary>
        /// AssetID is aliased to Id so DataTableToList fills Asset.Id; a stored asset therefore has
        /// an Id above 0, which AddOrUpdateAndSave takes as the sign to update.
        /// </summary>
        private const string Columns = "AssetID AS Id, AssetUnique, AssetName, Assettype, Scanserver, Mac, Firstseen, Lastseen, Lasttried";

        public Asset AddOrUpdateAndSave(Asset asset, DatabaseContext context)
        {
            var parameters = new[]
            {
                DB.Instance.NewDBParameter("@unique", asset.AssetUnique), DB.Instance.NewDBParameter("@name", asset.AssetName),
                DB.Instance.NewDBParameter("@type", (int)asset.Assettype), DB.Instance.NewDBParameter("@server", (object)asset.Scanserver ?? DBNull.Value),
                DB.Instance.NewDBParameter("@mac", (object)asset.Mac ?? DBNull.Value), DB.Instance.NewDBParameter("@lasttried", (object)asset.Lasttried ?? DBNull.Value),
                DB.Instance.NewDBParameter("@id", asset.Id)
            };
            // An Id of 0 or less inserts, with Firstseen and Lastseen taken from the server clock;
            // an update refreshes Lastseen and leaves Firstseen alone.
            if (asset.Id > 0)
            {
                DB.Instance.ExecuteNonQuery(context.Connection, "UPDATE tblAssets SET AssetUnique = @unique, AssetName = @name, Assettype = @type, Scanserver = @server, Mac = @mac, Lasttried = @lasttried, Lastseen = GETDATE() WHERE AssetID = @id", parameters);
            }
            else
            {
                DB.Instance.ExecuteNonQuery(context.Connection, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Scanserver, Mac, Lasttried, Firstseen, Lastseen) VALUES (@unique, @name, @type, @server, @mac, @lasttried, GETDATE(), GETDATE())", parameters);
                // @@IDENTITY is read on the same connection straight after the insert; DB's
                // commands open the connection and leave it open, so both calls run in the
                // insert's session.
                asset.Id = Convert.ToInt32(DB.Instance.ExecuteScalar(context.Connection, "SELECT @@IDENTITY"));
            }

            return asset;
        }

        /// <summary>
        /// Whether an agent (LsAgent) has scanned a Windows asset.
        /// </summary>
        public bool DoAnyLsAgentWindowsAssetsExist(DatabaseContext context)
        {
            // Counts the assets of type AssetTypes.Undefined that have a tblScanHistory row with
            // the LsAgent scan method; any count above 0 gives true.
            return Convert.ToInt32(DB.Instance.ExecuteScalar(context.Connection, "SELECT COUNT(*) FROM tblAssets WHERE Assettype = @type AND AssetID IN (SELECT AssetID FROM tblScanHistory WHERE ScanMethod = @method)",
                DB.Instance.NewDBParameter("@type", (int)AssetTypes.Undefined), DB.Instance.NewDBParameter("@method", (int)ScanMethod.LsAgent))) > 0;
        }

        public IEnumerable<Asset> GetAssetByIdsAndScanServer(List<int> assetIds, string scanServer, IDbContext context)
        {
            // Every asset of the scan server is loaded and then kept only when its Id is in the
            // set; a duplicate id counts once, and an id belonging to another server's asset is
            // dropped.
            var ids = new HashSet<int>(assetIds);
            using (var table = DB.Instance.ExecuteDataset(context.Connection, $"SELECT {Columns} FROM tblAssets WHERE Scanserver = @server", DB.Instance.NewDBParameter("@server", scanServer)))
            {
                return Utils.DataTableToList<Asset>(table).Where(e => ids.Contains(e.Id)).ToList();
            }
        }

        public IEnumerable<string> GetIpAddressOfAssetsWithinIpRange(IPAddress start, IPAddress end, IDbContext context)
        {
            return GetIpAddressOfAssetsWithinIpRange(start.ToString(), end.ToString(), context);
        }

        public IEnumerable<string> GetIpAddressOfAssetsWithinIpRange(string start, string end, IDbContext context)
        {
            // Both ends are converted to IP numbers; when IpTools returns null, the start falls
            // back to 0 and the end to -1.
            using (DataTable table = DB.Instance.ExecuteDataset(context.Connection, "SELECT IPAddress FROM tblAssets WHERE IPNumeric >= @start AND IPNumeric <= @end",
                       DB.Instance.NewDBParameter("@start", IpTools.IPtoIPnumeric(start) ?? 0), DB.Instance.NewDBParameter("@end", IpTools.IPtoIPnumeric(end) ?? -1)))
            {
                return table.Rows.Cast<DataRow>().Select(row => Utils.FixDbNull<string>(row["IPAddress"])).ToList();
            }
        }

        public IEnumerable<Asset> GetAssetsFromGroup(int assetGroupId, IDbContext context)
        {
            using (var table = DB.Instance.ExecuteDataset(context.Connection, $"SELECT {Columns} FROM tblAssets WHERE AssetID IN (SELECT AssetID FROM tblAssetGroupLink WHERE AssetGroupID = @group)", DB.Instance.NewDBParameter("@group", assetGroupId)))
            {
                return Utils.DataTableToList<Asset>(table);
            }
        }

        public Asset GetAssetByAssetUnique(string assetUnique)
        {
            // A null assetUnique is searched as an empty string; when several rows match the first
            // is returned, and when none match the result is null.
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            using (var table = DB.Instance.ExecuteDataset(connection, $"SELECT {Columns}, OScode, Version, BuildNumber, LastChanged FROM tblAssets WHERE AssetUnique = @unique", DB.Instance.NewDBParameter("@unique", assetUnique ?? string.Empty)))
            {
                return Utils.DataTableToList<Asset>(table).FirstOrDefault();
            }
        }

        public List<Asset> GetAssetsWithDeviceRecognition(IDbContext context)
        {
            using (var table = DB.Instance.ExecuteDataset(context.Connection, $"SELECT {Columns} FROM tblAssets WHERE Mac IN (SELECT MacAddress FROM tblDeviceRecognition)"))
            {
                return Utils.DataTableToList<Asset>(table).ToList();
            }
        }

        public void UpdateAndSave(Asset asset)
        {
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            {
                // Only these five columns change; a null OScode, Version or BuildNumber is stored
                // as NULL, while LastChanged is sent as it is.
                DB.Instance.ExecuteNonQuery(connection, "UPDATE tblAssets SET Assettype = @type, OScode = @os, Version = @version, BuildNumber = @build, LastChanged = @changed WHERE AssetID = @id",
                    DB.Instance.NewDBParameter("@type", (int)asset.Assettype), DB.Instance.NewDBParameter("@os", (object)asset.OScode ?? DBNull.Value),
                    DB.Instance.NewDBParameter("@version", (object)asset.Version ?? DBNull.Value), DB.Instance.NewDBParameter("@build", (object)asset.BuildNumber ?? DBNull.Value),
                    DB.Instance.NewDBParameter("@changed", asset.LastChanged), DB.Instance.NewDBParameter("@id", asset.Id));
            }
        }
    }
}
