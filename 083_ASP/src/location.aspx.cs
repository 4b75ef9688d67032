/*
 * Checks website access, then lets LoadLocation fill the asset data, relation offset and parent
 * asset id through ref arguments.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public partial class location : LS.NoViewStatePage
{
    public DataTable assetdata = new DataTable();
    public int ParentAssetId;

    /// <summary>
    /// Stays "0;0" unless LoadLocation assigns another value.
    /// </summary>
    public string relationoffset = "0;0";

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckUserWebsiteAccess();
        LS.WS.AssetPageActions.LoadLocation(sender, e, ref assetdata, ref relationoffset, ref ParentAssetId);

    }
}
