/*
 * Loads the rows of web50getiisapppools for the asset named by the AssetID request value into ds,
 * after the ViewAssets role check.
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

public partial class Asset_Summary_IISPool : NoViewStatePage
{
    protected DataTable ds = new DataTable();
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ViewAssets);
        string cat = "web50getiisapppools";
        // A missing or non-numeric AssetID makes int.Parse throw before any query.
        int assetid = int.Parse(Request["AssetID"]);

        ds = DB.ExecuteObject(cat, true, DB.NewDBParameter("@assetid", assetid));
    }
}
