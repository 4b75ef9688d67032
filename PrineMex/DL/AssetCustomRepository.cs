/*
 * Reads and updates the custom manufacturer, model and serial fields of one asset through the
 * shared DB.Instance, on the connection of the given context.
 */
using System.Data;
using System.Linq;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain;
using PrineMex.IDL;
using PrineMex.Utilities;
using Ralvorix.EF.Toolkit;

namespace PrineMex.DL
{
    /// <summary>
    /// The custom fields of assets (tblAssetCustom).
    /// </summary>
    public class AssetCustomRepository : IAssetCustomRepository
    {
        public AssetCustom GetByAssetId(int assetId, IDbContext context)
        {
            using (DataTable table = DB.Instance.ExecuteDataset(context.Connection, "SELECT AssetID AS AssetId, Manufacturer, Model, Serialnumber, ManufacturerLock, ModelLock, SerialnumberLock, LastChanged FROM tblAssetCustom WHERE AssetID = @id",
                       DB.Instance.NewDBParameter("@id", assetId)))
            {
                // When the asset has no row, the list is empty and FirstOrDefault returns the
                // default.
                return Utils.DataTableToList<AssetCustom>(table).FirstOrDefault();
            }
        }

        public void UpdateAndSave(AssetCustom assetCustom, IDbContext context)
        {
            // Only an existing row changes; if the asset has no row, nothing is inserted. Null
            // fields are stored as NULL, and LastChanged is written as given. The three Lock
            // columns that GetByAssetId reads are left as they are.
            DB.Instance.ExecuteNonQuery(context.Connection, "UPDATE tblAssetCustom SET Manufacturer = @manufacturer, Model = @model, Serialnumber = @serial, LastChanged = @changed WHERE AssetID = @id",
                DB.Instance.NewDBParameter("@manufacturer", (object)assetCustom.Manufacturer ?? System.DBNull.Value), DB.Instance.NewDBParameter("@model", (object)assetCustom.Model ?? System.DBNull.Value),
                DB.Instance.NewDBParameter("@serial", (object)assetCustom.Serialnumber ?? System.DBNull.Value), DB.Instance.NewDBParameter("@changed", assetCustom.LastChanged),
                DB.Instance.NewDBParameter("@id", assetCustom.AssetId));
        }
    }
}
