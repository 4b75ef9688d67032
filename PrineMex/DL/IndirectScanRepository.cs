/*
 * Records that a scan of a given kind gathered an asset's data. The row for the (AssetId,
 * ScannedById) pair gets the server's current time. If no row was updated, a new one is inserted.
 * ScannedBy is stored as its int value.
 */
using PrineMex.Domain.Enums;
using PrineMex.IDL;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;

namespace PrineMex.DL
{
    /// <summary>
    /// When another asset's scan last gathered data of an asset (tblIndirectScan), by the scan type.
    /// </summary>
    public class IndirectScanRepository : IIndirectScanRepository
    {
        private readonly IDB db;

        public IndirectScanRepository(IDB db)
        {
            this.db = db;
        }

        public void AddOrUpdateAndSave(int assetId, ScannedBy scannedBy, IDbContext dbContext)
        {
            // Built anew for each statement, so the insert doesn't reuse parameters already added
            // to the update's command.
            System.Data.IDbDataParameter[] Parameters() => new[] { db.NewDBParameter("@assetid", assetId), db.NewDBParameter("@type", (int)scannedBy) };
            if (db.ExecuteNonQuery(dbContext.Connection, "UPDATE tblIndirectScan SET LastChanged = GETDATE() WHERE AssetId = @assetid AND ScannedById = @type", Parameters()) == 0)
            {
                db.ExecuteNonQuery(dbContext.Connection, "INSERT INTO tblIndirectScan (AssetId, ScannedById, LastChanged) VALUES (@assetid, @type, GETDATE())", Parameters());
            }
        }
    }
}
