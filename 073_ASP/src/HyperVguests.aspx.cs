/*
 * Fills DsHyperVGuest with the rows that web50HyperVguests returns for one asset, once the
 * ViewAssets role check has run; the AssetID request value is parsed and bound as @assetid.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Security.Cryptography.X509Certificates;
using LS;
using System.Data.SqlClient;
using System.Data;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Asset_Summary_HyperVguests : NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ViewAssets);
        int assetid = int.Parse(Request["AssetID"]);
        DsHyperVGuest = DB.ExecuteObject("web50HyperVguests", true, DB.NewDBParameter("@assetid", assetid));
    }

    /// <summary>
    /// Empty until Page_Load assigns the query result.
    /// </summary>
    public DataTable DsHyperVGuest = new System.Data.DataTable();
}
