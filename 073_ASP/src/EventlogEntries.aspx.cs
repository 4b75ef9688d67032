/*
 * Loads two DataTables for one asset after the ViewAssets role check: web50getEvent1comp fills
 * DsEventLogs and web50eventsummary fills DsEvents, both given the parsed AssetID as @comp.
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

public partial class Asset_Summary_EventlogEntries : NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ViewAssets);
        int assetid = int.Parse(Request["AssetID"]);
        DsEventLogs = DB.ExecuteObject("web50getEvent1comp", true, DB.NewDBParameter("@comp", assetid));
        // Runs only after the DsEventLogs call returns; a failure there leaves DsEvents as its
        // empty initial table.
        DsEvents = DB.ExecuteObject("web50eventsummary", true, DB.NewDBParameter("@comp", assetid));
    }

    public DataTable DsEventLogs = new DataTable();    
    public DataTable DsEvents = new DataTable();    
}
