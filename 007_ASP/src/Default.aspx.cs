/*
 * Prepares data for an asset-groups page. After the SeeAssetGroups permission check and no-cache
 * headers, it reads the asset type names in use, then lets LS.CF.AssetGroups.Load fill the
 * remaining public tables and server name through ref arguments.
 */
using System;
using System.Data;

public partial class configuration_Asset_Groups_Default : LS.NoViewStatePage
{

    public DataTable Assetgroups;
    public DataTable AssetgroupsDynamic;
    public DataTable Assetstandardgroups;
    public DataTable IprangeLocations;
    public string servername;
    public DataTable Assettypes;

    protected void Page_Load(object sender, EventArgs e)
    {

        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.SeeAssetGroups);


        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;

        // The RIGHT OUTER JOIN keeps every asset row, so an asset with no matching type yields a
        // null AssetTypename, and DISTINCT collapses repeats to one row per name.
        Assettypes = LS.DB.ExecuteDataset("SELECT DISTINCT tsysAssetTypes.AssetTypename FROM tsysAssetTypes RIGHT OUTER JOIN tblAssets ON tsysAssetTypes.AssetType = tblAssets.Assettype ORDER BY AssetTypename ASC");


        LS.CF.AssetGroups.Load(ref this.IprangeLocations, ref this.Assetgroups, ref this.Assetstandardgroups, ref this.AssetgroupsDynamic, ref this.servername);
    }
}
