/*
 * Reads and deletes Hyper-V guest rows by running plain SQL through IDB on the connection of the
 * caller's context, so the work joins whatever transaction that connection is in.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PrineMex.Domain.HyperV;
using PrineMex.IBL.HyperV;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;

namespace PrineMex.BL.HyperV
{
    public class HyperVGuestManager : IHyperVGuestManager
    {
        private readonly IDB db;

        public HyperVGuestManager(IDB db)
        {
            this.db = db;
        }

        public List<HyperVGuest> GetHyperVGuestByGuestAssetId(List<int> assetIds, IDbContext dbContext)
        {
            // The ids are joined into the IN list, e.g. [3, 7] becomes "IN (3,7)".
            using (DataTable table = db.ExecuteDataset(dbContext.Connection, $"SELECT HyperVGuestID, GuestAssetID FROM tblHyperVGuest WHERE GuestAssetID IN ({string.Join(",", assetIds)})"))
            {
                // One HyperVGuest per row, with both columns converted to int.
                return table.Rows.Cast<DataRow>().Select(row => new HyperVGuest { Id = System.Convert.ToInt32(row["HyperVGuestID"]), AssetId = System.Convert.ToInt32(row["GuestAssetID"]) }).ToList();
            }
        }

        public void RemoveByHyperVGuestId(int hyperVGuestId, IDbContext dbContext)
        {
            // The guest's network rows go first, so none is left pointing at a guest already
            // removed.
            db.ExecuteNonQuery(dbContext.Connection, "DELETE FROM tblHyperVGuestNetwork WHERE HyperVGuestID = @guest", db.NewDBParameter("@guest", hyperVGuestId));
            db.ExecuteNonQuery(dbContext.Connection, "DELETE FROM tblHyperVGuest WHERE HyperVGuestID = @guest", db.NewDBParameter("@guest", hyperVGuestId));
        }
    }
}
