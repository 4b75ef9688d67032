/*
 * Loads the data for an asset's group and picture panel. After the ReportsView check it builds the
 * relative picture path assetpictures\<AssetID>.jpg and records whether that file exists two
 * directories above the page. It then fetches the asset's groups, ordered by group ID, with the
 * asset ID passed as a parameter.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LS;

public partial class Asset_Summary_GroupAndPicture : NoViewStatePage
{
    public int AssetId;
    public string Showfilename;
    public bool FileExists;
    public DataTable DsGroups = new DataTable();

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ReportsView);
        AssetId = int.Parse(Request["AssetID"]);
        Showfilename = "assetpictures\\" + AssetId + ".jpg";
        // MapPath resolves the path relative to the current request's directory, so the ..\..\
        // prefix ties the check to the page's folder depth.
        FileExists = System.IO.File.Exists(Server.MapPath("..\\..\\" + Showfilename));

        DsGroups = DB.ExecuteDataset(@"SELECT tblAssetGroups.AssetGroup, tblAssetGroups.AssetGroupID
                    FROM tblAssetGroupLink INNER JOIN tblAssetGroups ON tblAssetGroupLink.AssetGroupID = tblAssetGroups.AssetGroupID
                    WHERE (tblAssetGroupLink.AssetID = @assetid) ORDER BY tblAssetGroups.AssetGroupID",
            true, DB.NewDBParameter("@assetid", AssetId)
        );
    }
}
