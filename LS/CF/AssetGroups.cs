using System.Data;

namespace LS.CF
{
    /// <summary>
    /// The asset groups page (configuration, Asset groups): the built-in groups, the static ones (their members in
    /// tblAssetGroupLink), the dynamic ones, the IP locations and the scanning server that imports AD sites.
    /// </summary>
    public static class AssetGroups
    {
        private const string Groups = @"SELECT g.AssetGroupID, g.AssetGroup, COUNT(l.AssetID) AS NumberOfAssets FROM tblAssetGroups g
            LEFT JOIN tblAssetGroupLink l ON l.AssetGroupID = g.AssetGroupID WHERE g.Dynamic = @dynamic AND g.Builtin = @builtin
            GROUP BY g.AssetGroupID, g.AssetGroup ORDER BY g.AssetGroup";

        public static void Load(ref DataTable iprangeLocations, ref DataTable assetgroups, ref DataTable assetstandardgroups, ref DataTable assetgroupsDynamic, ref string servername)
        {
            assetgroups = DB.ExecuteDataset(Groups, DB.NewDBParameter("@dynamic", false), DB.NewDBParameter("@builtin", false));
            assetstandardgroups = DB.ExecuteDataset(Groups, DB.NewDBParameter("@dynamic", false), DB.NewDBParameter("@builtin", true));
            assetgroupsDynamic = DB.ExecuteDataset(Groups, DB.NewDBParameter("@dynamic", true), DB.NewDBParameter("@builtin", false));
            iprangeLocations = AssetgroupsActions.IPLocations();
            servername = (DB.ExecuteScalar("SELECT MIN(Servername) FROM tsysASServers") ?? "").ToString();
        }
    }
}
