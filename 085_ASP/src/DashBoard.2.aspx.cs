/*
 * Loads the dashboard widgets the current user may see for the chosen page. After a role check,
 * the first request fills the page picker and picks a default page, and every request then reads
 * that page's widget rows into dsreports.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LS;
using LS.Web;

public partial class DashBoard : Widgets_Site
{
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Enums.Permission.Alert_readonly);


        LsSqLite ls = new LsSqLite();
        // The picker is filled and given a default only on the first request. On postbacks the
        // list is not rebound, so the selection comes from the posted form.
        if (!IsPostBack)
        {
            SelectPage.DataSource = ls.GetDataTable("select * from DashboardPages where PageName != \"Alert Report\" order by PageName asc");
            SelectPage.DataBind();

            int tabId;
            // A non-numeric TabControlID leaves tabId at 0.
            int.TryParse(TabControlID, out tabId);
            DataTable chartTable = ls.GetDataTable("select * from DashboardTabs where TabID = " + tabId);
            AlertReportRefresh = (int)chartTable.Rows[0]["refresh"];


            // Without uidd, the default page is the one whose name equals the tab title. Single
            // quotes are doubled for the SQL literal, so a'b becomes a''b.
            if (Request.QueryString["uidd"] == null)
            {
                SelectPage.SelectedValue = ls.ExecuteScalar(String.Format("select pageid from DashboardPages where PageName = '{0}'", chartTable.Rows[0]["TabTitle"].ToString().Replace("'", "''"))).ToString();
            }
            else
            {
                SelectPage.SelectedValue = Request.QueryString["uidd"];
            }

        }
        userRole = LS.User.Current().bLevel;
        int pageId;
        // If the selected value is not numeric, pageId stays 0.
        int.TryParse(SelectPage.SelectedValue, out pageId);
        string sqlQuery = "Dashboard where DashboardID = " + pageId;
        // Only widgets whose UserRole is at or below the user's bLevel are kept, lowest Priority
        // first.
        sqlQuery += " and UserRole <= " + userRole + " order by Priority asc";
        dsreports = ls.GetDataTable("select * from " + sqlQuery);
    }
}
