/*
 * Lists the dashboard pages, saves or loads the chosen page, and loads that page's alert reports
 * in priority and sort order. Each report is then run to count its rows, and the refresh setting
 * is read.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;

namespace LS.Widgets
{
    /// <summary>
    /// The alert report widget (DashBoard.aspx): the reports of a dashboard page (chosen in its settings, the first page
    /// until then) by priority, each with its row count (-1 where the report fails).
    /// </summary>
    public static class DashBoard
    {
        public static void Load(object sender, EventArgs e, ref HtmlForm WidgetForm, ref DropDownList SelectPage, ref DataTable dspages, ref DataTable dsreports, ref int AlertReportRefresh)
        {
            var page = (BaseControl)sender;
            WidgetForm.Action = page.FormAction;
            // The pages are bound before the state is applied, so that a saved page id can be
            // found in the list.
            dspages = DB.ExecuteDataset("SELECT PageID AS pageid, PageName AS pagename FROM tsysDashboardPages ORDER BY PageName");
            SelectPage.DataSource = dspages;
            SelectPage.DataBind();
            if (page.IsSaveState())
            {
                page.State = new XElement("state", new XElement("page", HttpContext.Current.Request[SelectPage.UniqueID]));
                page.SaveState();
            }
            else
                page.LoadState();
            string chosen = page.State == null ? null : (string)page.State.Element("page");
            // A saved page that no longer exists is ignored, and the list stays on its first page.
            if (chosen != null && SelectPage.Items.FindByValue(chosen) != null) SelectPage.SelectedValue = chosen;
            int pageId;
            // With no pages, SelectedValue does not parse and pageId stays 0.
            int.TryParse(SelectPage.SelectedValue, out pageId);
            dsreports = DB.ExecuteDataset(@"SELECT tsysDashboardReports.Priority AS priority, tsysDashboardReports.Reportquery AS HomepageQuery,
                tsysreports.Reporttitle AS HomepageTitle, tsysDashboardReports.Showcolor AS showcolor FROM tsysDashboardReports
                INNER JOIN tsysreports ON tsysreports.Reportquery = tsysDashboardReports.Reportquery
                WHERE tsysDashboardReports.PageID = @pageId ORDER BY tsysDashboardReports.Priority, tsysDashboardReports.Sortorder",
                DB.NewDBParameter("@pageId", pageId));
            // Total is added after the query and filled per report below.
            dsreports.Columns.Add("Total", typeof(int));
            foreach (DataRow report in dsreports.Rows)
            {
                // Each report query runs in full just to count its rows; any failure records -1 in
                // place of a count.
                try { report["Total"] = DB.ExecuteObject(report["HomepageQuery"].ToString(), true).Rows.Count; }
                catch { report["Total"] = -1; }
            }
            // With no settings row, ExecuteScalar returns null and the refresh becomes -1.
            AlertReportRefresh = Convert.ToInt32(DB.ExecuteScalar("SELECT Refresh FROM tsysDashboardSettings") ?? -1);
        }
    }
}
