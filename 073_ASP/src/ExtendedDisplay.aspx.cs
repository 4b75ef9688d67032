/*
 * Loads the extended display record for the asset summary page. It first checks that the user has
 * the USER role, then reads the AssetID request value. Only when the productivity displays toggle
 * is on does it query the display linked through the asset's custom record and map the first row
 * onto the public ExtendedDisplay field; otherwise the field stays null. Profile and
 * ApplicationInstance cast the current context's objects to their typed forms.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using LS;
using Ralvorix.FeatureToggles;
using LS.Models;
using LS.WS;
using LS.Models.Assets;
using System.Web.Profile;
using ASP;

public partial class Asset_Summary_ExtendedDisplay : NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    public ExtendedDisplay ExtendedDisplay;

    #region "Web Form Designer Generated Code"

//-----------------------------------------------------------------------------
//Local properties
//-----------------------------------------------------------------------------
protected DefaultProfile Profile
{
    get { return (DefaultProfile)this.Context.Profile; }
}

protected global_asax ApplicationInstance
{
    get { return (global_asax)this.Context.ApplicationInstance; }
}
//-----------------------------------------------------------------------------
//Check role!
//-----------------------------------------------------------------------------
protected void Page_Load(object sender, System.EventArgs e)
{
    LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.USER);

    // int.Parse throws if AssetID is absent or not an integer, so the load fails instead of
    // falling back to a default asset.
    int iAssetId = int.Parse(Request["AssetID"]);
    if (FeatureTogglesProvider.IsProductivityDisplaysEnabled)
    {
            // The asset id goes in as the @AssetId parameter rather than being joined into the SQL
            // text.
            DataTable dataTable = DB.ExecuteDataset(@"SELECT tblExtendedDisplayUni.* FROM tblExtendedDisplayUni
                        INNER JOIN tblAssetCustom ON tblAssetCustom.ExtendedDisplayUniId = tblExtendedDisplayUni.ExtendedDisplayUniId
                        WHERE tblAssetCustom.AssetID = @AssetId", DB.NewDBParameter("@AssetId", iAssetId));
        if (dataTable.Rows.Count > 0)
        {
            // If the join matches several rows, only the first is mapped; with no rows,
            // ExtendedDisplay keeps its null default.
            ExtendedDisplay = Utils.DataRowToObject<ExtendedDisplay>(dataTable.Rows[0]);
        }
    }

}

    #endregion
}
