/*
 * Loads every column of tblMacPartitions for one asset into DsMacPartition after the ViewAssets
 * role check, with the parsed AssetID request value bound as @assetid.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using LS;
using System.Data.SqlClient;

public partial class Asset_Summary_MacPartitions : NoViewStatePage
{
    public DataTable DsMacPartition = new DataTable();


    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ViewAssets);
        int assetid = int.Parse(Request["AssetID"]);

        // The asset id goes in as the @assetid parameter rather than into the SQL text.
        DsMacPartition = DB.ExecuteDataset("SELECT * FROM tblMacPartitions WHERE assetid = @assetid", true, DB.NewDBParameter("@assetid", assetid));
    }
}
