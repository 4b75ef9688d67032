/*
 * Loads the rows of web50getiissites for one asset into ds after the ViewAssets role check,
 * binding the parsed AssetID request value as @assetid.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Security.Cryptography.X509Certificates;
using LS;
using System.Data.SqlClient;

public partial class Asset_Summary_iisSite : NoViewStatePage
{
    /// <summary>
    /// Holds an empty table until Page_Load replaces it with the query result.
    /// </summary>
    protected DataTable ds = new DataTable();
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ViewAssets);
        string cat = "web50getiissites";
        int assetid = int.Parse(Request["AssetID"]);

        ds = DB.ExecuteObject(cat, true, DB.NewDBParameter("@assetid", assetid));
    }
}
