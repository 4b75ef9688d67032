/*
 * Checks that the current user may use the website and open uptime data, then loads the Lastseen
 * value of the asset named by the request's AssetID into a DataTable.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class uptime : LS.NoViewStatePage
{
    public int minutesPerPixel = 2;
    public int minutesPerPixelMonth = 2;
    public int heightCalendarrows = 23;
    public int heightCalendarrowsMonth = 23;
    public System.Data.DataTable DsAsset = new System.Data.DataTable();

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckUserWebsiteAccess();
        // Both checks run before the query, so the asset row is read only after access has been
        // confirmed.
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.PermOpenUptime);
        // Request["AssetID"] is passed as the @p1 parameter rather than joined into the SQL text.
        DsAsset = LS.DB.ExecuteDataset("SELECT Lastseen FROM tblAssets WHERE AssetID = @p1", true, LS.DB.NewDBParameter("@p1", Request["AssetID"]));
    }
}
