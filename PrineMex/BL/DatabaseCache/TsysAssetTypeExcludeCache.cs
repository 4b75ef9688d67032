using System.Data;
using PrineMex.DL.Infrastructure;

namespace PrineMex.BL.DatabaseCache
{
    /// <summary>
    /// The asset types that are not to be scanned (tsysAssetTypeExclude), read at each question.
    /// </summary>
    public class TsysAssetTypeExcludeCache
    {
        /// <summary>
        /// The exclusion of the type, or null when the type is scanned.
        /// </summary>
        public TsysAssetTypeExcludeCachedRow GetData(int assetType)
        {
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            {
                object found = DB.Instance.ExecuteScalar(connection, "SELECT AssetType FROM tsysAssetTypeExclude WHERE AssetType = @assettype",
                    DB.Instance.NewDBParameter("@assettype", assetType));
                return found == null || found is System.DBNull ? null : new TsysAssetTypeExcludeCachedRow { AssetType = assetType };
            }
        }
    }
}
