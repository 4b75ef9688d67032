using System.Data;

namespace PrineMex.IDL
{
    public interface IDynamicGroupRepository
    {
        /// <summary>
        /// The assets (AssetID, Assettype) of the group that the scanning server scans (any server's for none).
        /// </summary>
        DataTable Querybuilder(int assetGroupId, string scanServer, IDbConnection connection, int assetType = 0, bool plugins = false);
    }
}
