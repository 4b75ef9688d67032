/*
 * Looks up and stores XenServer pools. GetOldPool finds the stored pool matching an asset, an
 * address or a host's MAC and loads its hosts and interfaces. SavePool then replaces those hosts
 * and interfaces with the scanned ones and stamps the pool as scanned. The SetPoolLastTried
 * overloads, NoMaster and CannotCreatePool only stamp a pool as tried; the last two go through
 * SetAssetPool, which creates the asset's pool row when it is missing. Every query runs on the
 * connection of the caller's context.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Ralvorix.EF.Toolkit;
using PrineMex.Domain.Citrix;
using PrineMex.IBL.Citrix;
using PrineMex.ISA;
using PrineMex.Utilities.Data;
using PrineMex.Utilities.Validation.Mac;

namespace PrineMex.BL.Citrix
{
    /// <summary>
    /// The XenServer pools found through assets (tblCitrixPool), their hosts (tblCitrixHost) and the
    /// hosts' physical interfaces (tblCitrixPhysicalInterface). A pool that answered is stored with
    /// its hosts; the assets of its hosts' MACs become virtual hosts (asset type 72) unless that type
    /// is excluded. A pool that didn't answer keeps its hosts and gets the time tried and the names
    /// of the credentials that lacked rights.
    /// </summary>
    public class CitrixManager : ICitrixManager
    {
        /// <summary>
        /// Asset type given to every asset whose Mac equals one of a scanned host's physical
        /// interface MACs.
        /// </summary>
        private const int VirtualHostAssetType = 72;

        private readonly IDB db;

        public CitrixManager(IDB db)
        {
            this.db = db;
        }

        public CitrixPool GetOldPool(string assetId, string mac, string ipAddress, IDbContext dbContext)
        {
            // The left joins let a pool without hosts or interfaces still match by asset or
            // address. A stored MAC is uppercased and stripped of colons and dashes so it compares
            // with the normalized input, and with several matches the lowest PoolID wins. A
            // non-numeric assetId is sent as 0; a MAC that normalizes to null is sent as "-",
            // which a stripped MAC can never equal.
            var found = db.ExecuteScalar(dbContext.Connection,
                "SELECT TOP 1 p.PoolID FROM tblCitrixPool p LEFT JOIN tblCitrixHost h ON h.PoolID = p.PoolID LEFT JOIN tblCitrixPhysicalInterface i ON i.HostID = h.HostID " +
                "WHERE p.AssetID = @assetId OR p.IPAddress = @ip OR REPLACE(REPLACE(UPPER(i.Mac), ':', ''), '-', '') = @mac ORDER BY p.PoolID",
                db.NewDBParameter("@assetId", int.TryParse(assetId, out var id) ? id : 0), db.NewDBParameter("@ip", ipAddress ?? string.Empty),
                db.NewDBParameter("@mac", MacAddressValidator.Normalize(mac) ?? "-"));
            // No matching row gives null, and a NULL value gives DBNull; both mean the asset has
            // no stored pool.
            if (found == null || found is DBNull)
            {
                return null;
            }

            var pool = new CitrixPool { PoolID = Convert.ToInt32(found) };
            // The join returns one row per interface, so hosts are keyed by HostID. A host with
            // three interfaces arrives as three rows and is added to the pool once.
            var hosts = new Dictionary<int, CitrixHost>();
            foreach (DataRow row in db.ExecuteDataset(dbContext.Connection,
                         "SELECT h.HostID, h.IsMaster, i.IPAddress, i.Mac FROM tblCitrixHost h LEFT JOIN tblCitrixPhysicalInterface i ON i.HostID = h.HostID WHERE h.PoolID = @pool ORDER BY h.HostID",
                         db.NewDBParameter("@pool", pool.PoolID)).Rows)
            {
                var hostId = Convert.ToInt32(row["HostID"]);
                if (!hosts.TryGetValue(hostId, out var host))
                {
                    host = new CitrixHost { IsMaster = Convert.ToBoolean(row["IsMaster"]) };
                    hosts.Add(hostId, host);
                    pool.Hosts.Add(host);
                }
                // A host without interfaces comes back as one row with a NULL Mac. It is kept,
                // with no interfaces; a NULL IPAddress becomes a null Ip.
                if (!(row["Mac"] is DBNull))
                {
                    host.PhysicalInterfaces.Add(new CitrixPhysicalInterface { Ip = row["IPAddress"] as string, Mac = (string)row["Mac"] });
                }
            }
            return pool;
        }

        public void SavePool(CitrixPool oldPool, CitrixPool newPool, string ipAddress, string thisServer, string serviceVersion, ITsysIpLocations tsysIpLocations, bool isAssetExcluded, IDbContext dbContext)
        {
            var connection = dbContext.Connection;
            var locationId = tsysIpLocations.GetLocationIdForIp(ipAddress);
            int poolId;
            if (oldPool != null)
            {
                poolId = oldPool.PoolID;
                // Interfaces are deleted first, because their subquery reaches them through the
                // host rows that the next statement removes.
                db.ExecuteNonQuery(connection, "DELETE FROM tblCitrixPhysicalInterface WHERE HostID IN (SELECT HostID FROM tblCitrixHost WHERE PoolID = @pool)", db.NewDBParameter("@pool", poolId));
                db.ExecuteNonQuery(connection, "DELETE FROM tblCitrixHost WHERE PoolID = @pool", db.NewDBParameter("@pool", poolId));
            }
            else
            {
                // A new pool gets the scanned address and the lowest AssetID among assets at that
                // address, or NULL when no asset has it.
                db.ExecuteNonQuery(connection, "INSERT INTO tblCitrixPool (IPAddress, AssetID) SELECT @ip, (SELECT MIN(AssetID) FROM tblAssets WHERE IPAddress = @ip)",
                    db.NewDBParameter("@ip", ipAddress));
                // The largest PoolID is taken to be the row just inserted.
                poolId = Convert.ToInt32(db.ExecuteScalar(connection, "SELECT MAX(PoolID) FROM tblCitrixPool"));
            }
            // Old and new pools alike get the success stamp: tried and scanned now, HasMaster 1,
            // FailedCredentials cleared, plus this server, the version and the address's location.
            // A null location is stored as NULL.
            db.ExecuteNonQuery(connection,
                "UPDATE tblCitrixPool SET IPAddress = @ip, LastTried = GETDATE(), LastScanned = GETDATE(), HasMaster = 1, FailedCredentials = NULL, " +
                "Scanserver = @server, ServiceVersion = @version, LocationID = @location WHERE PoolID = @pool",
                db.NewDBParameter("@ip", ipAddress), db.NewDBParameter("@server", thisServer ?? string.Empty), db.NewDBParameter("@version", serviceVersion ?? string.Empty),
                db.NewDBParameter("@location", locationId ?? DBNull.Value), db.NewDBParameter("@pool", poolId));

            // Each scanned host is inserted as a new row, so a pool's HostIDs change on every
            // save.
            foreach (var host in newPool.Hosts)
            {
                db.ExecuteNonQuery(connection, "INSERT INTO tblCitrixHost (PoolID, IsMaster) VALUES (@pool, @master)",
                    db.NewDBParameter("@pool", poolId), db.NewDBParameter("@master", host.IsMaster));
                var hostId = Convert.ToInt32(db.ExecuteScalar(connection, "SELECT MAX(HostID) FROM tblCitrixHost"));
                foreach (var physicalInterface in host.PhysicalInterfaces)
                {
                    db.ExecuteNonQuery(connection, "INSERT INTO tblCitrixPhysicalInterface (HostID, IPAddress, Mac) VALUES (@host, @ip, @mac)",
                        db.NewDBParameter("@host", hostId), db.NewDBParameter("@ip", physicalInterface.Ip ?? string.Empty), db.NewDBParameter("@mac", physicalInterface.Mac ?? string.Empty));
                    // When the virtual host type is excluded, the interfaces are still stored and
                    // the assets are left unchanged. Here the Mac comparison is exact, not
                    // normalized as in GetOldPool.
                    if (!isAssetExcluded)
                    {
                        db.ExecuteNonQuery(connection, "UPDATE tblAssets SET Assettype = @type, Scanserver = @server, Lastseen = GETDATE() WHERE Mac = @mac",
                            db.NewDBParameter("@type", VirtualHostAssetType), db.NewDBParameter("@server", thisServer ?? string.Empty),
                            db.NewDBParameter("@mac", physicalInterface.Mac ?? string.Empty));
                    }
                }
            }
        }

        public void NoMaster(int assetId, IDbContext dbContext)
        {
            // No credentials are passed, so @failed is NULL, which this SET does not use.
            SetAssetPool(assetId, dbContext, "HasMaster = 0", null);
        }

        public void SetPoolLastTried(CitrixPool pool, IDbContext dbContext, List<string> failedCredentials)
        {
            // The list's entries are stored joined by ", ", so ["root","admin"] becomes "root,
            // admin"; a null or empty list clears the column.
            db.ExecuteNonQuery(dbContext.Connection, "UPDATE tblCitrixPool SET LastTried = GETDATE(), FailedCredentials = @failed WHERE PoolID = @pool",
                db.NewDBParameter("@failed", Failed(failedCredentials)), db.NewDBParameter("@pool", pool.PoolID));
        }

        public void SetPoolLastTried(string ipAddress, IDbContext dbContext)
        {
            // Only LastTried changes, and it changes on every pool with that address. A null
            // address matches pools stored with an empty IPAddress.
            db.ExecuteNonQuery(dbContext.Connection, "UPDATE tblCitrixPool SET LastTried = GETDATE() WHERE IPAddress = @ip", db.NewDBParameter("@ip", ipAddress ?? string.Empty));
        }

        public void CannotCreatePool(int assetId, IDbContext dbContext, List<string> failedCredentials)
        {
            SetAssetPool(assetId, dbContext, "FailedCredentials = @failed", failedCredentials);
        }

        /// <summary>
        /// Stamps the asset's pool row as tried, with the given column set; the row is made for the
        /// asset (at its address) when it has none.
        /// </summary>
        private void SetAssetPool(int assetId, IDbContext dbContext, string set, List<string> failedCredentials)
        {
            // If the first update changes no row, a row is inserted from the asset's tblAssets row
            // and the update runs again. If the asset is not in tblAssets, nothing is inserted and
            // the second update changes nothing.
            if (db.ExecuteNonQuery(dbContext.Connection, "UPDATE tblCitrixPool SET LastTried = GETDATE(), " + set + " WHERE AssetID = @asset",
                    db.NewDBParameter("@asset", assetId), db.NewDBParameter("@failed", Failed(failedCredentials))) == 0)
            {
                db.ExecuteNonQuery(dbContext.Connection, "INSERT INTO tblCitrixPool (AssetID, IPAddress) SELECT AssetID, IPAddress FROM tblAssets WHERE AssetID = @asset",
                    db.NewDBParameter("@asset", assetId));
                db.ExecuteNonQuery(dbContext.Connection, "UPDATE tblCitrixPool SET LastTried = GETDATE(), " + set + " WHERE AssetID = @asset",
                    db.NewDBParameter("@asset", assetId), db.NewDBParameter("@failed", Failed(failedCredentials)));
            }
        }

        private static object Failed(List<string> failedCredentials)
        {
            // A null or empty list maps to DBNull, so FailedCredentials ends up NULL, not an empty
            // string.
            return failedCredentials == null || failedCredentials.Count == 0 ? (object)DBNull.Value : string.Join(", ", failedCredentials);
        }
    }
}
