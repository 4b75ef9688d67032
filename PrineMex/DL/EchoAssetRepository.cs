/*
 * Reads and stores tsysEchoAssets rows through an injected IDB, keeping the Guid key in its string
 * form for both lookup and writing. FindById returns the first match or null. UpdateAssetId and
 * Save both end in an update-then-insert on the caller's connection.
 */
using System;
using System.Data;
using System.Linq;
using PrineMex.Domain.Echo;
using PrineMex.IDL.Echo;
using PrineMex.Utilities;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;

namespace PrineMex.DL
{
    /// <summary>
    /// The agents known to this installation (tsysEchoAssets), by their key.
    /// </summary>
    public class EchoAssetRepository : IEchoAssetRepository
    {
        private readonly IDB db;

        public EchoAssetRepository(IDB db)
        {
            this.db = db;
        }

        public EchoAsset FindById(Guid id, IDbContext dbContext)
        {
            using (DataTable table = db.ExecuteDataset(dbContext.Connection, "SELECT Id, Version, AssetID FROM tsysEchoAssets WHERE Id = @id", db.NewDBParameter("@id", id.ToString())))
            {
                return Utils.DataTableToList<EchoAsset>(table).FirstOrDefault();
            }
        }

        /// <summary>
        /// The passed object is changed before the save, so the caller sees the new AssetID even if
        /// the save throws.
        /// </summary>
        public void UpdateAssetId(EchoAsset echoAsset, int assetId, IDbContext dbContext)
        {
            echoAsset.AssetID = assetId;
            Save(echoAsset, dbContext);
        }

        /// <summary>
        /// Stores the agent, adding it when its key is new.
        /// </summary>
        public void Save(EchoAsset echoAsset, IDbContext dbContext)
        {
            // A local function, so that the update and the insert each get new parameter objects
            // rather than sharing ones already added to the first command; a null Version or
            // AssetID is stored as NULL.
            IDbDataParameter[] Parameters() => new[]
            {
                db.NewDBParameter("@id", echoAsset.Id.ToString()), db.NewDBParameter("@version", (object)echoAsset.Version ?? DBNull.Value),
                db.NewDBParameter("@assetid", (object)echoAsset.AssetID ?? DBNull.Value)
            };
            // Zero rows updated means the key is new, so the insert follows; LastChanged comes
            // from the server clock in both cases.
            if (db.ExecuteNonQuery(dbContext.Connection, "UPDATE tsysEchoAssets SET Version = @version, AssetID = @assetid, LastChanged = GETDATE() WHERE Id = @id", Parameters()) == 0)
            {
                db.ExecuteNonQuery(dbContext.Connection, "INSERT INTO tsysEchoAssets (Id, Version, AssetID, LastChanged) VALUES (@id, @version, @assetid, GETDATE())", Parameters());
            }
        }
    }
}
