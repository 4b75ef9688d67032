using System.Data;

namespace LS.DAL
{
    /// <summary>The errors of the assets' last scans (tblerrors, written by the scanning service).</summary>
    public class AssetErrorRepository
    {
        public DataTable GetAll(int assetId)
        {
            return DB.ExecuteDataset("SELECT ErrorID AS ErrorId, AssetID AS AssetId, CFGname AS CfgName, Errortext AS ErrorText, Lastchanged AS LastChanged FROM tblerrors WHERE AssetID = @assetId ORDER BY Lastchanged DESC",
                DB.NewDBParameter("@assetId", assetId));
        }
    }
}
