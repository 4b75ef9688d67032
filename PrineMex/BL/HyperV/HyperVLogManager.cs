using System.Collections.Generic;
using PrineMex.IBL.HyperV;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;

namespace PrineMex.BL.HyperV
{
    /// <summary>
    /// The Hyper-V log events of hosts (tblHyperVLog).
    /// </summary>
    public class HyperVLogManager : IHyperVLogManager
    {
        private const string OfServer = "HyperVHostScannedId IN (SELECT AssetID FROM tblAssets WHERE Scanserver = @server)";
        private readonly IDB db;

        public HyperVLogManager(IDB db)
        {
            this.db = db;
        }

        public void RemoveOlderThanAndSave(int days, string serverName, IDbContext dbContext)
        {
            db.ExecuteNonQuery(dbContext.Connection, $"DELETE FROM tblHyperVLog WHERE {OfServer} AND TimeGenerated < DATEADD(day, @days, GETDATE())",
                db.NewDBParameter("@server", serverName), db.NewDBParameter("@days", -days));
        }

        public void RemoveAllAndSave(string serverName, IDbContext dbContext)
        {
            db.ExecuteNonQuery(dbContext.Connection, $"DELETE FROM tblHyperVLog WHERE {OfServer}", db.NewDBParameter("@server", serverName));
        }

        public void RemoveAndCleanupHyperVLogForAssetIds(List<int> assetIds, IDbContext dbContext)
        {
            db.ExecuteNonQuery(dbContext.Connection, $"DELETE FROM tblHyperVLog WHERE HyperVHostScannedId IN ({string.Join(",", assetIds)})");
        }

        public void CleanupHyperVLogForHyperVGuestId(int hyperVGuestId, IDbContext dbContext)
        {
            db.ExecuteNonQuery(dbContext.Connection, "UPDATE tblHyperVLog SET HyperVGuestId = NULL WHERE HyperVGuestId = @guest", db.NewDBParameter("@guest", hyperVGuestId));
        }
    }
}
