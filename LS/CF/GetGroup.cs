using System.Data;
using System.Web;

namespace LS.CF
{
    /// <summary>
    /// The members of a static asset group (configuration/Assetgroups/GetGroupCurrent.aspx?GID=): the assets in the group
    /// (result), those not in it (excluded) and those in no group but a built-in one, shown with free=true (freeAssets).
    /// Each table starts with the asset's id and its type's icon, as the page's columns expect.
    /// </summary>
    public static class GetGroup
    {
        private const string Assets = @"SELECT a.AssetID, ISNULL(t.AssetTypeIcon10, '') AS Icon, a.AssetName, a.Domain, t.AssetTypename, a.IPAddress
            FROM tblAssets a LEFT JOIN tsysAssetTypes t ON t.AssetType = a.Assettype WHERE ";

        public static void Load(ref DataTable result, ref DataTable excluded, ref DataTable freeAssets)
        {
            IDbDataParameter group = DB.NewDBParameter("@group", int.Parse(HttpContext.Current.Request["GID"]));
            string inGroup = "EXISTS (SELECT 1 FROM tblAssetGroupLink l WHERE l.AssetID = a.AssetID AND l.AssetGroupID = @group)";
            result = DB.ExecuteDataset(Assets + inGroup + " ORDER BY a.AssetName", group);
            excluded = DB.ExecuteDataset(Assets + "NOT " + inGroup + " ORDER BY a.AssetName", DB.NewDBParameter("@group", group.Value));
            freeAssets = DB.ExecuteDataset(Assets + @"NOT EXISTS (SELECT 1 FROM tblAssetGroupLink l INNER JOIN tblAssetGroups g ON g.AssetGroupID = l.AssetGroupID
                WHERE l.AssetID = a.AssetID AND g.Builtin = 0) ORDER BY a.AssetName");
        }
    }
}
