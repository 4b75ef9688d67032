/*
 * Queues one asset's software to be normalized again. It inserts an (AssetID, AssetType) row into
 * tsysCatalogSoftwareRescan on a connection of its own, disposed after the insert.
 */
using PrineMex.IBL.CatalogSoftware;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.Data;

namespace PrineMex.BL.CatalogSoftware
{
    /// <summary>
    /// Marks an asset's software for the catalog job to normalize again (tsysCatalogSoftwareRescan).
    /// </summary>
    public class CatalogSoftwareManager : ICatalogSoftwareManager
    {
        private readonly IDB db;

        public CatalogSoftwareManager(IDB db)
        {
            this.db = db;
        }

        public void MarkAssetSoftwareForRescan(string assetId, AssetTypes assetType)
        {
            using (var connection = db.NewDbConnection())
            {
                // int.Parse throws on a null, empty or non-numeric id, or one beyond Int32, before
                // anything is inserted.
                db.ExecuteNonQuery(connection, "INSERT INTO tsysCatalogSoftwareRescan (AssetID, AssetType) VALUES (@assetid, @type)",
                    db.NewDBParameter("@assetid", int.Parse(assetId)), db.NewDBParameter("@type", (int)assetType));
            }
        }
    }
}
