/*
 * Reads, deletes and inserts TsysLastscan rows keyed by AssetID and CFGcode, through the injected
 * IDB on the connection of the caller's context. There is no update call: the only writes here are
 * RemoveAndSave and AddAndSave.
 */
using System.Data;
using System.Linq;
using PrineMex.Domain.Enums;
using PrineMex.Domain.Scanning;
using PrineMex.IDL;
using PrineMex.Utilities;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;

namespace PrineMex.DL
{
    /// <summary>
    /// When scan steps last ran on assets (TsysLastscan), by asset and config code.
    /// </summary>
    public class LastScanRepository : ILastScanRepository
    {
        /// <summary>
        /// The data access that every query of this repository goes through.
        /// </summary>
        private readonly IDB db;

        public LastScanRepository(IDB db)
        {
            this.db = db;
        }

        public LastScan GetLastScanByAssetIdAndCode(int assetId, WaitTimeType code, IDbContext dbContext)
        {
            // The WaitTimeType is sent as its int value, because that is how CFGcode is stored.
            using (DataTable table = db.ExecuteDataset(dbContext.Connection, "SELECT AssetID, CFGcode, Lasttime, Scantime FROM TsysLastscan WHERE AssetID = @assetid AND CFGcode = @code",
                       db.NewDBParameter("@assetid", assetId), db.NewDBParameter("@code", (int)code)))
            {
                // Gives null when no row has this asset and code. If several match, the first
                // returned is used, and without an ORDER BY that order is not fixed.
                return Utils.DataTableToList<LastScan>(table).FirstOrDefault();
            }
        }

        public void RemoveAndSave(LastScan lastScan, IDbContext dbContext)
        {
            // Only AssetID and CFGcode of the given object are used, and every row with that pair
            // is deleted.
            db.ExecuteNonQuery(dbContext.Connection, "DELETE FROM TsysLastscan WHERE AssetID = @assetid AND CFGcode = @code",
                db.NewDBParameter("@assetid", lastScan.AssetID), db.NewDBParameter("@code", lastScan.CFGcode));
        }

        public void AddAndSave(LastScan lastScan, IDbContext dbContext)
        {
            // A null Lasttime or Scantime is sent as DBNull.Value, so the column is written as
            // NULL.
            db.ExecuteNonQuery(dbContext.Connection, "INSERT INTO TsysLastscan (AssetID, CFGcode, Lasttime, Scantime) VALUES (@assetid, @code, @lasttime, @scantime)",
                db.NewDBParameter("@assetid", lastScan.AssetID), db.NewDBParameter("@code", lastScan.CFGcode),
                db.NewDBParameter("@lasttime", (object)lastScan.Lasttime ?? System.DBNull.Value), db.NewDBParameter("@scantime", (object)lastScan.Scantime ?? System.DBNull.Value));
        }
    }
}
