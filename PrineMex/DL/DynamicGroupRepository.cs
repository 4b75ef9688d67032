using System.Data;
using PrineMex.DL.Infrastructure;
using PrineMex.IDL;

namespace PrineMex.DL
{
    /// <summary>
    /// The members of a dynamic asset group as tblAssetGroupLink lists them.
    /// </summary>
    public class DynamicGroupRepository : IDynamicGroupRepository
    {
        public DataTable Querybuilder(int assetGroupId, string scanServer, IDbConnection connection, int assetType = 0, bool plugins = false)
        {
            return DB.Instance.ExecuteDataset(connection, "SELECT AssetID, Assettype FROM tblAssets WHERE Scanserver = @server AND (@type = 0 OR Assettype = @type) AND AssetID IN (SELECT AssetID FROM tblAssetGroupLink WHERE AssetGroupID = @group)",
                DB.Instance.NewDBParameter("@server", scanServer), DB.Instance.NewDBParameter("@type", assetType), DB.Instance.NewDBParameter("@group", assetGroupId));
        }
    }
}
