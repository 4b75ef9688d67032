/*
 * Fills DsActiveDirectory with one asset's rows from the Web50GetAD database call, after the
 * ViewAssets role check, keyed by the AssetID request value.
 */
using LS;
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


public partial class Asset_Summary_ActiveDirectory : NoViewStatePage
{
    public DataTable DsActiveDirectory = new DataTable();

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ViewAssets);
        // int.Parse throws on a missing or non-numeric AssetID, so the query never runs then.
        int assetid = int.Parse(Request["AssetID"]);

        DsActiveDirectory = DB.ExecuteObject("Web50GetAD", true, DB.NewDBParameter("@comp", assetid));
    }
}
