using System.Collections.Generic;
using PrineMex.Domain.Enums;
using PrineMex.IBL;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;

namespace PrineMex.BL
{
    public class AssetCustomManager : IAssetCustomManager
    {
        private readonly IDB db;

        public AssetCustomManager(IDB db)
        {
            this.db = db;
        }

        public void SetAssetCustomState(List<int> assetIds, AssetCustomStateEnum state, IDbContext dbContext)
        {
            db.ExecuteNonQuery(dbContext.Connection, $"UPDATE tblAssetCustom SET State = @state WHERE AssetID IN ({string.Join(",", assetIds)})", db.NewDBParameter("@state", (int)state));
        }
    }
}
