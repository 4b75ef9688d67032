/*
 * Loads assets from tblAssets together with their tblAssetCustom and tblassetMacAddress rows, and
 * writes them back through the injected IDB on the caller's connection. The lookups share Find,
 * which runs a WHERE fragment against @value and then fills the custom and MAC lists. Inserts and
 * updates share one parameter set built from the Asset. Saves of custom and MAC rows try an UPDATE
 * first and fall back to an INSERT when no row was affected. Other queries serve recognition and
 * asset radar, and report the latest scan time of each config section.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PrineMex.Domain;
using PrineMex.Domain.Enums;
using PrineMex.Domain.Scanning;
using PrineMex.IBL;
using PrineMex.Utilities;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;
using PrineMex.Utilities.BaseClasses;

namespace PrineMex.BL
{
    /// <summary>
    /// The assets (tblAssets) with their custom fields (tblAssetCustom) and MAC addresses
    /// (tblassetMacAddress), and when their sections were last scanned (TsysLastscan).
    /// </summary>
    public class AssetManager : IAssetManager
    {
        /// <summary>
        /// The aliases match Asset's property names, so DataTableToList can map the columns.
        /// </summary>
        private const string Columns = "AssetID AS Id, AssetUnique, AssetName, Assettype, Scanserver, Mac, Firstseen, Lastseen, Lasttried, LocationID, Memory, Assetnamelock AS AssetNameLock, ScannedBy";

        private readonly IDB db;

        public AssetManager(IDB db)
        {
            this.db = db;
        }

        public Dictionary<int, SectionLastScan> GetLastScannedTimes(int assetId, IDbContext dbContext)
        {
            using (DataTable table = db.ExecuteDataset(dbContext.Connection, "SELECT CFGcode, Lasttime FROM TsysLastscan WHERE AssetID = @assetid AND Lasttime IS NOT NULL", db.NewDBParameter("@assetid", assetId)))
            {
                // Rows are grouped by CFGcode and the latest Lasttime of each group is kept: code
                // 5 with times 09:00 and 11:00 maps to 11:00. NULL times were already filtered out
                // by the query.
                return table.Rows.Cast<DataRow>().GroupBy(row => Convert.ToInt32(row["CFGcode"]))
                    .ToDictionary(group => group.Key, group => new SectionLastScan { LastScan = group.Max(row => Convert.ToDateTime(row["Lasttime"])) });
            }
        }

        public Asset GetAsset(int assetId, IDbContext dbContext)
        {
            return Find("AssetID = @value", assetId, dbContext);
        }

        public Asset GetAssetByMacAddress(string macAddress, IDbContext dbContext)
        {
            // Matches either the asset's main Mac or any address in tblassetMacAddress; when
            // several assets match, the first row returned wins.
            return Find("Mac = @value OR AssetID IN (SELECT AssetID FROM tblassetMacAddress WHERE Mac = @value)", macAddress ?? string.Empty, dbContext);
        }

        public Asset GetAssetByAssetUnique(string assetUnique, IDbContext dbContext)
        {
            return Find("AssetUnique = @value", assetUnique ?? string.Empty, dbContext);
        }

        /// <summary>
        /// Adds the asset, seen now, with its custom fields: the manufacturer and model given, active.
        /// </summary>
        public Asset AddAndSaveHyperV(IDbContext dbContext, Asset asset, string manufacturer, string model)
        {
            // Firstseen comes from Parameters, which uses the current local time when it is unset;
            // Lastseen is the database's time.
            db.ExecuteNonQuery(dbContext.Connection, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Mac, LocationID, Memory, Scanserver, ScannedBy, Firstseen, Lastseen) VALUES (@unique, @name, @type, @mac, @location, @memory, @server, @scannedby, @firstseen, GETDATE())",
                Parameters(asset));
            // The new id is taken as the highest AssetID carrying this AssetUnique. A null unique
            // is sent as empty, just as Parameters sent it in the insert.
            asset.Id = Convert.ToInt32(db.ExecuteScalar(dbContext.Connection, "SELECT MAX(AssetID) FROM tblAssets WHERE AssetUnique = @unique", db.NewDBParameter("@unique", asset.AssetUnique ?? string.Empty)));
            var custom = new AssetCustom { AssetId = asset.Id, Manufacturer = manufacturer, Model = model, State = AssetCustomState.Active };
            db.ExecuteNonQuery(dbContext.Connection, "INSERT INTO tblAssetCustom (AssetID, Manufacturer, Model, State, Lastchanged) VALUES (@assetid, @manufacturer, @model, @state, GETDATE())",
                db.NewDBParameter("@assetid", asset.Id), db.NewDBParameter("@manufacturer", manufacturer), db.NewDBParameter("@model", model), db.NewDBParameter("@state", (int)custom.State));
            // The returned asset carries exactly one custom record, the one just inserted.
            asset.AssetCustom = new List<AssetCustom> { custom };
            return asset;
        }

        /// <summary>
        /// Saves the asset's fields, its first custom fields and its MAC addresses (new ones added).
        /// </summary>
        public void UpdateAndSave(Asset asset, IDbContext dbContext)
        {
            // Firstseen is left as stored, and Lastseen becomes the database's current time.
            db.ExecuteNonQuery(dbContext.Connection, "UPDATE tblAssets SET AssetUnique = @unique, AssetName = @name, Assettype = @type, Mac = @mac, LocationID = @location, Memory = @memory, Scanserver = @server, ScannedBy = @scannedby, Lastseen = GETDATE() WHERE AssetID = @id",
                Parameters(asset));
            // Only the first custom record is saved; an asset with none leaves tblAssetCustom
            // untouched.
            var custom = asset.AssetCustom?.FirstOrDefault();
            if (custom != null)
            {
                // A fresh parameter set is built for each statement, so the update and the insert
                // never share parameter objects.
                IDbDataParameter[] CustomParameters() => new[]
                {
                    db.NewDBParameter("@assetid", asset.Id), db.NewDBParameter("@manufacturer", (object)custom.Manufacturer ?? DBNull.Value),
                    db.NewDBParameter("@model", (object)custom.Model ?? DBNull.Value), db.NewDBParameter("@state", (int)custom.State), db.NewDBParameter("@changed", custom.Lastchanged)
                };
                // When the update affects no row, the asset has no custom row yet, so one is
                // inserted with the same values.
                if (db.ExecuteNonQuery(dbContext.Connection, "UPDATE tblAssetCustom SET Manufacturer = @manufacturer, Model = @model, State = @state, Lastchanged = @changed WHERE AssetID = @assetid", CustomParameters()) == 0)
                {
                    db.ExecuteNonQuery(dbContext.Connection, "INSERT INTO tblAssetCustom (AssetID, Manufacturer, Model, State, Lastchanged) VALUES (@assetid, @manufacturer, @model, @state, @changed)", CustomParameters());
                }
            }

            // Entries that are null or have an empty Mac are skipped.
            foreach (var mac in asset.AssetMacAddresses.Where(e => e != null && !string.IsNullOrEmpty(e.Mac)))
            {
                IDbDataParameter[] MacParameters() => new[] { db.NewDBParameter("@assetid", asset.Id), db.NewDBParameter("@mac", mac.Mac), db.NewDBParameter("@seen", mac.LastChanged), db.NewDBParameter("@type", (int)mac.FoundByLastScanTypeBitmask) };
                // For an existing asset and MAC pair only LastSeen is refreshed and the stored
                // bitmask is kept; a new pair is inserted with the entry's bitmask.
                if (db.ExecuteNonQuery(dbContext.Connection, "UPDATE tblassetMacAddress SET LastSeen = @seen WHERE AssetID = @assetid AND Mac = @mac", MacParameters()) == 0)
                {
                    db.ExecuteNonQuery(dbContext.Connection, "INSERT INTO tblassetMacAddress (AssetID, Mac, FoundByLastScanTypeBitmask, LastSeen) VALUES (@assetid, @mac, @type, @seen)", MacParameters());
                }
            }
        }

        private Asset Find(string where, object value, IDbContext dbContext)
        {
            // The WHERE fragment always refers to @value, which is bound once here; only the first
            // matching asset is loaded.
            using (DataTable table = db.ExecuteDataset(dbContext.Connection, $"SELECT {Columns} FROM tblAssets WHERE {where}", db.NewDBParameter("@value", value)))
            {
                var asset = Utils.DataTableToList<Asset>(table).FirstOrDefault();
                // No match returns null without querying the custom or MAC tables.
                if (asset == null)
                {
                    return null;
                }

                using (DataTable custom = db.ExecuteDataset(dbContext.Connection, "SELECT AssetID AS AssetId, Manufacturer, Model, Serialnumber, Manufacturerlock AS ManufacturerLock, Modellock AS ModelLock, State, Lastchanged FROM tblAssetCustom WHERE AssetID = @assetid", db.NewDBParameter("@assetid", asset.Id)))
                using (DataTable macs = db.ExecuteDataset(dbContext.Connection, "SELECT AssetID, Mac, FoundByLastScanTypeBitmask, LastSeen AS LastChanged FROM tblassetMacAddress WHERE AssetID = @assetid", db.NewDBParameter("@assetid", asset.Id)))
                {
                    // Both lists are replaced with what is stored, and either may be empty.
                    asset.AssetCustom = Utils.DataTableToList<AssetCustom>(custom);
                    asset.AssetMacAddresses = Utils.DataTableToList<AssetMacAddress>(macs);
                }

                return asset;
            }
        }

        private IDbDataParameter[] Parameters(Asset asset)
        {
            // These parameters are shared by the insert and the update. Nullable text fields go as
            // DBNull, and a null unique or name goes as an empty string.
            return new[]
            {
                db.NewDBParameter("@unique", asset.AssetUnique ?? string.Empty), db.NewDBParameter("@name", asset.AssetName ?? string.Empty), db.NewDBParameter("@type", (int)asset.Assettype),
                db.NewDBParameter("@mac", (object)asset.Mac ?? DBNull.Value), db.NewDBParameter("@location", asset.LocationID), db.NewDBParameter("@memory", (object)asset.Memory ?? DBNull.Value),
                db.NewDBParameter("@server", (object)asset.Scanserver ?? DBNull.Value), db.NewDBParameter("@scannedby", (int)asset.ScannedBy),
                db.NewDBParameter("@firstseen", asset.Firstseen == default ? DateTime.Now : asset.Firstseen), db.NewDBParameter("@id", asset.Id)
            };
        }

        /// <summary>
        /// These aliases add the address, domain and FQDN columns that the recognition queries
        /// need.
        /// </summary>
        private const string RecognitionColumns = "AssetID AS Id, AssetUnique, AssetName, Assettype, Scanserver, Mac, IPAddress, Domain, FQDN, Firstseen, Lastseen";

        public List<Asset> GetAssetRadarAssetsNotLastSeen(DateTime lastSeenBefore, List<AssetTypes> assetTypes, string serverName, IDbContext dbContext)
        {
            // An empty list means no type filter; types with values 1 and 5 give " AND Assettype
            // IN (1,5)".
            string types = assetTypes.Count == 0 ? string.Empty : $" AND Assettype IN ({string.Join(",", assetTypes.Select(t => (int)t))})";
            // The bit test keeps assets whose ScannedBy includes the AssetRadar bit among any
            // others, and Lastseen must be strictly before the cutoff.
            using (DataTable table = db.ExecuteDataset(dbContext.Connection, $"SELECT {RecognitionColumns} FROM tblAssets WHERE Scanserver = @server AND (ScannedBy & @radar) = @radar AND Lastseen < @before{types}",
                       db.NewDBParameter("@server", serverName), db.NewDBParameter("@radar", (int)ScannedBy.AssetRadar), db.NewDBParameter("@before", lastSeenBefore)))
            {
                return Utils.DataTableToList<Asset>(table);
            }
        }

        public void Remove(List<int> assetIds, IDbContext dbContext)
        {
            // Assets are removed one at a time, in list order.
            foreach (int assetId in assetIds)
            {
                RemoveBy(assetId, dbContext);
            }
        }

        public void RemoveBy(int assetId, IDbContext dbContext)
        {
            // Only the tblAssetCustom row and the tblAssets row are deleted, the custom row first.
            db.ExecuteNonQuery(dbContext.Connection, "DELETE FROM tblAssetCustom WHERE AssetID = @id", db.NewDBParameter("@id", assetId));
            db.ExecuteNonQuery(dbContext.Connection, "DELETE FROM tblAssets WHERE AssetID = @id", db.NewDBParameter("@id", assetId));
        }

        public IList<Asset> GetAssetsNotYetAddedToRecognition(IDbContext dbContext)
        {
            // Returns assets with a non-empty Mac that does not yet appear as a MacAddress in
            // tblDeviceFingerPrint.
            using (DataTable table = db.ExecuteDataset(dbContext.Connection, $"SELECT {RecognitionColumns} FROM tblAssets WHERE Mac IS NOT NULL AND Mac <> '' AND Mac NOT IN (SELECT MacAddress FROM tblDeviceFingerPrint)"))
            {
                return Utils.DataTableToList<Asset>(table);
            }
        }
    }
}
