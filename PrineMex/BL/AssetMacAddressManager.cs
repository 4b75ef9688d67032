using System.Collections.Generic;
using System.Linq;
using PrineMex.Domain.Enums;
using PrineMex.IBL;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;

namespace PrineMex.BL
{
    /// <summary>
    /// The MAC addresses of assets (tblassetMacAddress).
    /// </summary>
    public class AssetMacAddressManager : IAssetMacAddressManager
    {
        private readonly IDB db;

        public AssetMacAddressManager(IDB db)
        {
            this.db = db;
        }

        public void RemoveMacAddressesForAssetId(int assetId, IDbContext dbContext)
        {
            db.ExecuteNonQuery(dbContext.Connection, "DELETE FROM tblassetMacAddress WHERE AssetID = @assetid", db.NewDBParameter("@assetid", assetId));
        }

        /// <summary>
        /// Stamps the MACs as seen now by the scan type; with lastChanged the type replaces the
        /// bits of earlier scans, else it is added to them.
        /// </summary>
        public void MarkLastSeenByScanType(List<string> macAddresses, ScannedBy scannedBy, bool lastChanged, IDbContext dbContext)
        {
            foreach (var mac in macAddresses ?? new List<string>())
            {
                db.ExecuteNonQuery(dbContext.Connection, lastChanged
                        ? "UPDATE tblassetMacAddress SET FoundByLastScanTypeBitmask = @type, LastSeen = GETDATE() WHERE Mac = @mac"
                        : "UPDATE tblassetMacAddress SET FoundByLastScanTypeBitmask = FoundByLastScanTypeBitmask | @type, LastSeen = GETDATE() WHERE Mac = @mac",
                    db.NewDBParameter("@type", (int)scannedBy), db.NewDBParameter("@mac", mac ?? string.Empty));
            }
        }

        /// <summary>
        /// The assets that have the MAC address, lowest id first.
        /// </summary>
        public List<int> GetAllAssetIdsByMacAddress(string macAddress, IDbContext dbContext)
        {
            using (var table = db.ExecuteDataset(dbContext.Connection, "SELECT DISTINCT AssetID FROM tblassetMacAddress WHERE Mac = @mac ORDER BY AssetID", db.NewDBParameter("@mac", macAddress ?? string.Empty)))
            {
                return table.Rows.Cast<System.Data.DataRow>().Select(row => System.Convert.ToInt32(row["AssetID"])).ToList();
            }
        }

        /// <summary>
        /// Stores the MAC address of the asset as found by the scan type.
        /// </summary>
        public void CreateMacAddress(PrineMex.Domain.AssetMacAddress macAddress, ScannedBy scannedBy, IDbContext dbContext)
        {
            db.ExecuteNonQuery(dbContext.Connection, "INSERT INTO tblassetMacAddress (AssetID, Mac, FoundByLastScanTypeBitmask, LastSeen) VALUES (@assetid, @mac, @type, @seen)",
                db.NewDBParameter("@assetid", macAddress.AssetID), db.NewDBParameter("@mac", macAddress.Mac), db.NewDBParameter("@type", (int)scannedBy),
                db.NewDBParameter("@seen", macAddress.LastChanged));
        }
    }
}
