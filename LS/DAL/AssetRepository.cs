using System;

namespace LS.DAL
{
    /// <summary>The assets (tblAssets).</summary>
    public class AssetRepository
    {
        public int GetAssetType(int assetId)
        {
            return Convert.ToInt32(DB.ExecuteScalar("SELECT Assettype FROM tblAssets WHERE AssetID = @assetId", DB.NewDBParameter("@assetId", assetId)) ?? 0);
        }
    }
}
