using System.Collections.Generic;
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
    }
}
