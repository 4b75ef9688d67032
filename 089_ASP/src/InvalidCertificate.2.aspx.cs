/*
 * Loads the asset row for the location print view. Page_Load checks the current user's site access
 * and, only when type=location, queries the asset's name, description and last-seen value by
 * AssetID.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class PrintPreview : LS.NoViewStatePage 
{
    /// <summary>
    /// Stays empty until Page_Load fills it; rendering reads Rows[0], so a type=location request
    /// needs a matching asset.
    /// </summary>
    public DataTable assetdata = new DataTable();
    /// <summary>
    /// Rendering compares against this initial value, and only a different value emits the
    /// pin-positioning script.
    /// </summary>
    public string relationoffset = "0;0";

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckUserWebsiteAccess();
        if (Request["type"] == "location")
        {
            // AssetID is passed as the @assetId parameter and is not joined into the SQL text.
            assetdata = LS.DB.ExecuteDataset("SELECT tblAssets.AssetName, tblAssets.Description, LastSeen " +
                "FROM tblAssets WHERE (tblAssets.AssetID = @assetId)", 
                new IDbDataParameter[] { LS.DB.NewDBParameter("@assetId", Request["AssetID"]) });
        }
    }
}
