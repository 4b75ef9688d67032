/*
 * Loads the asset named by the AssetID query value, with its type's icons and image, and records
 * whether the current user has full asset access. It also stores a return URL in session.
 */
using System;
using System.Data;
using System.Web;
using LS;
using LS.Enums;
using LS.CustomControls;

public partial class Maps : System.Web.UI.Page
{
    /// <summary>
    /// Starts as an empty table, so it has no rows when no AssetID is given.
    /// </summary>
    protected DataTable assetdata = new DataTable();
    protected bool hasedit;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Keeps the AssetID in the stored URL only when it is non-empty.
        if (Request["AssetID"] != null && Request["AssetID"] != "") Session["lasturl"] = "Map.aspx?AssetID=" + Request["AssetID"];
        else Session["lasturl"] = "Map.aspx";
        if (Request["AssetID"] != null)
            assetdata = DB.ExecuteDataset(@"SELECT tblAssets.AssetName, tblAssets.Description, tsysAssettypes.AssetTypeIcon16, tsysAssettypes.AssetTImageBig, tsysAssetTypes.AssetTypeIcon48 
                                            FROM tblAssets INNER JOIN tsysAssettypes ON tblAssets.assettype=tsysAssettypes.assettype WHERE tblAssets.AssetID=@p1", true, DB.NewDBParameter("@p1", Request["AssetID"]));
        hasedit = LS.User.Current().IsInRole(Permission.Full_asset_access);
    }
}
