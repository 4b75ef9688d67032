/*
 * Keeps the device data that recognition works from. UpdateDeviceData replaces the
 * tblRecognitionData row of an asset, address and protocol, and GetSystemRecognitionData reads
 * that data back as parsed JSON. The three fingerprint methods all go through AddFingerPrint,
 * which adds a tblDeviceFingerPrint row only for a MAC not yet stored. GetRecognizedDevice maps
 * the tblDeviceRecognition row of a MAC. Methods given a context or connection work on the
 * caller's connection; the others make their own.
 */
using System;
using System.Data;
using System.Linq;
using PrineMex.Domain;
using PrineMex.Domain.Recognition;
using PrineMex.Utilities;
using PrineMex.Utilities.BaseClasses;
using Newtonsoft.Json;
using Ralvorix.EF.Toolkit;
using Ralvorix.PassiveScanning.Domain;
using PrineMex.Domain.Scanning;
using PrineMex.IBL.Recognition;
using PrineMex.Utilities.Data;

namespace PrineMex.BL.Recognition
{
    /// <summary>
    /// The device data that scans capture for recognition, one row per asset (or address, while the
    /// asset has no ID) and capture protocol (tblRecognitionData).
    /// </summary>
    public class RecognitionManager : IRecognitionManager
    {
        private readonly IDB db;

        public RecognitionManager(IDB db)
        {
            this.db = db;
        }

        public void UpdateDeviceData(IScanningAsset asset, CaptureProtocol protocol, string data, IDbContext dbContext)
        {
            // A null IP is bound as an empty string here and in the insert, so a null and an empty
            // address share one row; the delete then insert leaves at most one row per asset,
            // address and protocol.
            var key = new[] { db.NewDBParameter("@assetid", asset.AssetIdNumeric), db.NewDBParameter("@ip", asset.IpAddress ?? string.Empty), db.NewDBParameter("@protocol", (int)protocol) };
            db.OpenConn(dbContext.Connection);
            db.ExecuteNonQuery(dbContext.Connection, "DELETE FROM tblRecognitionData WHERE AssetID = @assetid AND IPAddress = @ip AND Protocol = @protocol", key);
            // Null MAC and null data are stored as empty strings.
            db.ExecuteNonQuery(dbContext.Connection, "INSERT INTO tblRecognitionData (AssetID, IPAddress, Mac, Protocol, Data) VALUES (@assetid, @ip, @mac, @protocol, @data)",
                db.NewDBParameter("@assetid", asset.AssetIdNumeric), db.NewDBParameter("@ip", asset.IpAddress ?? string.Empty), db.NewDBParameter("@mac", asset.Mac ?? string.Empty),
                db.NewDBParameter("@protocol", (int)protocol), db.NewDBParameter("@data", data ?? string.Empty));
        }

        /// <summary>
        /// Registers the asset's MAC as a fingerprint for recognition (tblDeviceFingerPrint), once.
        /// </summary>
        public void AddAssetAsFingerPrintIfNotExists(Asset asset)
        {
            // The asset's own Mac wins; otherwise the first entry of its MAC list is used, and an
            // empty list yields null, which skips the asset.
            string mac = asset.Mac ?? asset.AssetMacAddresses.FirstOrDefault()?.Mac;
            if (string.IsNullOrEmpty(mac))
            {
                return;
            }

            using (IDbConnection connection = db.NewDbConnection())
            {
                AddFingerPrint(connection, mac, asset.IPAddress, asset.AssetName, asset.Domain, asset.FQDN, asset.Lastseen);
            }
        }

        /// <summary>
        /// Registers each asset's MAC as a fingerprint, once (the context writes at once).
        /// </summary>
        public void AddAssetsAsFingerPrintWithoutSave(System.Collections.Generic.IList<Asset> assets, IDbContext dbContext)
        {
            // Only Mac is checked here, so an asset whose MAC is only in its MAC list gets no
            // fingerprint, unlike the single-asset method.
            foreach (Asset asset in assets.Where(a => !string.IsNullOrEmpty(a.Mac)))
            {
                AddFingerPrint(dbContext.Connection, asset.Mac, asset.IPAddress, asset.AssetName, asset.Domain, asset.FQDN, asset.Lastseen);
            }
        }

        public void AddAssetRadarDevicesAsFingerPrintWithoutSave(System.Collections.Generic.IList<AssetRadarDevice> assetRadarDevices, IDbContext dbContext)
        {
            foreach (AssetRadarDevice device in assetRadarDevices)
            {
                // The IPv4 address is preferred over IPv6; name, domain and FQDN go in empty and
                // the last-seen time is the current time.
                AddFingerPrint(dbContext.Connection, device.MacAddress, device.Ipv4Address ?? device.Ipv6Address, null, null, null, DateTime.Now);
            }
        }

        private void AddFingerPrint(IDbConnection connection, string mac, string ip, string name, string domain, string fqdn, DateTime lastseen)
        {
            // NOT EXISTS makes a second call for a stored MAC write nothing, so the first IP, name
            // and last-seen time stay. For example, adding the same MAC from two assets keeps only
            // the first asset's row.
            db.ExecuteNonQuery(connection, "INSERT INTO tblDeviceFingerPrint (MacAddress, IPAddress, AssetName, Domain, FQDN, Lastseen) SELECT @mac, @ip, @name, @domain, @fqdn, @lastseen WHERE NOT EXISTS (SELECT 1 FROM tblDeviceFingerPrint WHERE MacAddress = @mac)",
                db.NewDBParameter("@mac", mac), db.NewDBParameter("@ip", ip ?? string.Empty), db.NewDBParameter("@name", name ?? string.Empty),
                db.NewDBParameter("@domain", domain ?? string.Empty), db.NewDBParameter("@fqdn", fqdn ?? string.Empty), db.NewDBParameter("@lastseen", lastseen));
        }

        /// <summary>
        /// What recognition knows of the MAC (tblDeviceRecognition), or null.
        /// </summary>
        public DeviceRecognition GetRecognizedDevice(string mac)
        {
            // A null MAC is searched as an empty string.
            using (IDbConnection connection = db.NewDbConnection())
            using (DataTable table = db.ExecuteDataset(connection, "SELECT MacAddress, Type, Brand, Model, Serial, OsName, OsVersion, OsBuild, OsId FROM tblDeviceRecognition WHERE MacAddress = @mac", db.NewDBParameter("@mac", mac ?? string.Empty)))
            {
                // With no matching row this returns null; with several, only the first is mapped.
                // A DBNull OsId becomes a null int, not 0.
                return table.Rows.Cast<DataRow>().Select(row => new DeviceRecognition
                {
                    MacAddress = Utils.FixDbNull<string>(row["MacAddress"]),
                    Type = (AssetTypes)Utils.FixDbNullInt(row["Type"]),
                    Brand = Utils.FixDbNull<string>(row["Brand"]),
                    Model = Utils.FixDbNull<string>(row["Model"]),
                    Serial = Utils.FixDbNull<string>(row["Serial"]),
                    OsName = Utils.FixDbNull<string>(row["OsName"]),
                    OsVersion = Utils.FixDbNull<string>(row["OsVersion"]),
                    OsBuild = Utils.FixDbNull<string>(row["OsBuild"]),
                    OsId = row["OsId"] is DBNull ? (int?)null : Convert.ToInt32(row["OsId"])
                }).FirstOrDefault();
            }
        }

        /// <summary>
        /// The data last captured for the asset under the protocol, or null when there is none.
        /// </summary>
        public object GetSystemRecognitionData(int assetId, CaptureProtocol protocol, IDbConnection conn)
        {
            db.OpenConn(conn);
            // The address is not in this condition, so when the asset has rows for several
            // addresses under one protocol, the row read is not fixed by the query.
            object data = db.ExecuteScalar(conn, "SELECT Data FROM tblRecognitionData WHERE AssetID = @assetid AND Protocol = @protocol",
                db.NewDBParameter("@assetid", assetId), db.NewDBParameter("@protocol", (int)protocol));
            // A missing row, DBNull or an empty string gives null. Otherwise Json.NET returns an
            // untyped token object, not a domain type, and text that isn't valid JSON throws.
            return data is string text && text.Length > 0 ? JsonConvert.DeserializeObject(text) : null;
        }
    }
}
