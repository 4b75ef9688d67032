using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PrineMex.Domain;
using PrineMex.Domain.Enums;
using PrineMex.IBL;
using PrineMex.Utilities;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;

namespace PrineMex.BL
{
    public class AssetManager : IAssetManager
    {
        private const string Columns = "AssetID AS Id, AssetUnique, AssetName, Assettype, Scanserver, Mac, IPAddress, Domain, FQDN, Firstseen, Lastseen";
        private readonly IDB db;

        public AssetManager(IDB db)
        {
            this.db = db;
        }

        public List<Asset> GetAssetRadarAssetsNotLastSeen(DateTime lastSeenBefore, List<AssetTypes> assetTypes, string serverName, IDbContext dbContext)
        {
            string types = assetTypes.Count == 0 ? string.Empty : $" AND Assettype IN ({string.Join(",", assetTypes.Select(t => (int)t))})";
            using (DataTable table = db.ExecuteDataset(dbContext.Connection, $"SELECT {Columns} FROM tblAssets WHERE Scanserver = @server AND (ScannedBy & @radar) = @radar AND Lastseen < @before{types}",
                       db.NewDBParameter("@server", serverName), db.NewDBParameter("@radar", (int)ScannedBy.AssetRadar), db.NewDBParameter("@before", lastSeenBefore)))
            {
                return Utils.DataTableToList<Asset>(table);
            }
        }

        public void Remove(List<int> assetIds, IDbContext dbContext)
        {
            foreach (int assetId in assetIds)
            {
                RemoveBy(assetId, dbContext);
            }
        }

        public void RemoveBy(int assetId, IDbContext dbContext)
        {
            db.ExecuteNonQuery(dbContext.Connection, "DELETE FROM tblAssetCustom WHERE AssetID = @id", db.NewDBParameter("@id", assetId));
            db.ExecuteNonQuery(dbContext.Connection, "DELETE FROM tblAssets WHERE AssetID = @id", db.NewDBParameter("@id", assetId));
        }

        public IList<Asset> GetAssetsNotYetAddedToRecognition(IDbContext dbContext)
        {
            using (DataTable table = db.ExecuteDataset(dbContext.Connection, $"SELECT {Columns} FROM tblAssets WHERE Mac IS NOT NULL AND Mac <> '' AND Mac NOT IN (SELECT MacAddress FROM tblDeviceFingerPrint)"))
            {
                return Utils.DataTableToList<Asset>(table);
            }
        }
    }
}
