/*
 * Changes the State of asset rows in tblAssetCustom and reads one asset's row as an AssetCustom,
 * each through the injected IDB on the caller's connection.
 */
using System.Data;
using System.Linq;
using PrineMex.Domain;
using PrineMex.Domain.Enums;
using PrineMex.IBL;
using PrineMex.Utilities;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;
using System.Collections.Generic;

namespace PrineMex.BL
{
    /// <summary>
    /// The custom fields and state of assets (tblAssetCustom).
    /// </summary>
    public class AssetCustomManager : IAssetCustomManager
    {
        private readonly IDB db;

        public AssetCustomManager(IDB db)
        {
            this.db = db;
        }

        public void SetAssetCustomState(int assetId, AssetCustomStateEnum state, IDbContext dbContext)
        {
            // The State <> @state test leaves rows that already have that state untouched, so
            // their Lastchanged keeps its earlier time.
            db.ExecuteNonQuery(dbContext.Connection, "UPDATE tblAssetCustom SET State = @state, Lastchanged = GETDATE() WHERE AssetID = @assetid AND State <> @state",
                db.NewDBParameter("@state", (int)state), db.NewDBParameter("@assetid", assetId));
        }

        public AssetCustom GetAssetCustomByAssetId(int assetId, IDbContext dbContext)
        {
            // The aliases match AssetCustom's property names for DataTableToList. The result is
            // null when the asset has no custom row.
            using (DataTable table = db.ExecuteDataset(dbContext.Connection, "SELECT AssetID AS AssetId, Manufacturer, Model, Serialnumber, Manufacturerlock AS ManufacturerLock, Modellock AS ModelLock, State, Lastchanged FROM tblAssetCustom WHERE AssetID = @assetid",
                       db.NewDBParameter("@assetid", assetId)))
            {
                return Utils.DataTableToList<AssetCustom>(table).FirstOrDefault();
            }
        }

        public void SetAssetCustomState(List<int> assetIds, AssetCustomStateEnum state, IDbContext dbContext)
        {
            // The ids are joined into the IN list, so [3, 7] gives "IN (3,7)". Unlike the
            // single-asset overload, this one writes State even where it is unchanged and leaves
            // Lastchanged as it is.
            db.ExecuteNonQuery(dbContext.Connection, $"UPDATE tblAssetCustom SET State = @state WHERE AssetID IN ({string.Join(",", assetIds)})", db.NewDBParameter("@state", (int)state));
        }
    }
}
