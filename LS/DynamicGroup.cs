using System.Data;

namespace LS
{
    /// <summary>The assets of an asset group.</summary>
    public static class DynamicGroup
    {
        /// <summary>The assets of the group of <paramref name="assetGroupId"/> (tblAssetGroupLink); none for no group.</summary>
        public static DataTable Querybuilder(string assetGroupId)
        {
            int id;
            int.TryParse(assetGroupId, out id);
            return DB.ExecuteDataset("SELECT AssetID FROM tblAssetGroupLink WHERE AssetGroupID = @id", DB.NewDBParameter("@id", id));
        }
    }
}
