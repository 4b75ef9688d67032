/*
 * Answers the dashboard configuration requests by action name. The dialog actions load their data
 * on any request and write only on a POST. The list, colour, remove, delete and refresh actions
 * write on any request. The writes take the page or report key from the shared id field, and each
 * returns its result through ConfigActions.Answer. saveprior instead reads its list name and the
 * report keys from the posted form, in order.
 */
using System;
using System.Data;
using System.Web;
using LS.WS.Exclude;
using Newtonsoft.Json;

namespace LS.CF
{
    /// <summary>
    /// The actions of the alert report dashboard's configuration (configuration/Reports/Dashboardactions.aspx). Dialogs
    /// (their form posted back): <c>addpage</c> (pagename, pageimage) and <c>addreport</c> (the chosen reports as JSON
    /// in <c>selected</c>, for the page <c>id</c> and <c>priority</c>). <c>showdashboarddetails</c> shows a page's
    /// reports; <c>saveprior</c> keeps the order of one priority's list (<c>id</c> "sort{priority}_{page}", the reports
    /// in order); <c>showcolor</c>, <c>removerep</c>, <c>deletepage</c> and <c>saverefresh</c> change one thing.
    /// </summary>
    public static class Dashboardactions
    {
        public static void Load(ref DataTable Results)
        {
            HttpRequest request = ConfigActions.Request;
            bool post = request.HttpMethod == "POST";
            int id;
            // A missing or non-numeric id leaves id at 0.
            int.TryParse(request["id"], out id);
            // The action is lower-cased, so its case doesn't matter here.
            switch (ConfigActions.Action.ToLowerInvariant())
            {
                case "addreport":
                    // The report list is loaded for the dialog whether or not the form was posted.
                    Results = DB.ExecuteDataset("SELECT Reportquery, Reporttitle FROM tsysreports ORDER BY Reporttitle");
                    if (post) ConfigActions.Answer(() => AddReports(id, request["priority"], request.Form["selected"]));
                    break;
                case "addpage":
                    if (post) ConfigActions.Answer(() => AddPage(request.Form["pagename"], request.Form["pageimage"]));
                    break;
                case "showdashboarddetails":
                    Results = DB.ExecuteDataset(@"SELECT tsysDashboardReports.HomepageID, tsysreports.Reporttitle, tsysDashboardReports.Priority,
                        tsysDashboardReports.Sortorder, tsysDashboardReports.Showcolor FROM tsysDashboardReports
                        INNER JOIN tsysreports ON tsysreports.Reportquery = tsysDashboardReports.Reportquery WHERE tsysDashboardReports.PageID = @id",
                        DB.NewDBParameter("@id", id));
                    break;
                case "saveprior":
                    ConfigActions.Answer(() => SavePriority(request["id"], request.Form));
                    break;
                case "showcolor":
                    // Only exactly "true" turns the colour on.
                    ConfigActions.Answer(() => Change("UPDATE tsysDashboardReports SET Showcolor = @value WHERE HomepageID = @id", id, request.Form["value"] == "true"));
                    break;
                case "removerep":
                    // Change always binds @value, so null is passed when the SQL needs none.
                    ConfigActions.Answer(() => Change("DELETE FROM tsysDashboardReports WHERE HomepageID = @id", id, null));
                    break;
                case "deletepage":
                    ConfigActions.Answer(() => DeletePage(id));
                    break;
                case "saverefresh":
                    int minutes;
                    // Accepts a positive number of minutes or -1; 0, other negatives and
                    // non-numbers are refused. The id passed to Change is unused by this
                    // statement.
                    ConfigActions.Answer(() => int.TryParse(request.Form["refresh"], out minutes) && (minutes > 0 || minutes == -1)
                        ? Change("UPDATE tsysDashboardSettings SET Refresh = @value", 0, minutes)
                        : ConfigActions.Failed("Enter the minutes between reloads, or -1 for none."));
                    break;
            }
        }

        private static JsReturnObject AddPage(string name, string image)
        {
            if (string.IsNullOrWhiteSpace(name)) return ConfigActions.Failed("Please enter a page name.");
            DB.ExecuteNonQuery("INSERT INTO tsysDashboardPages (PageName, PageImage) VALUES (@name, @image)",
                DB.NewDBParameter("@name", name.Trim()), DB.NewDBParameter("@image", string.IsNullOrWhiteSpace(image) ? "dashboardsm.gif" : image.Trim()));
            // The new page's key is read back as the largest PageID and sent as text in Emsg.
            return new JsReturnObject { Emsg = DB.ExecuteScalar("SELECT MAX(PageID) FROM tsysDashboardPages").ToString() };
        }

        private static JsReturnObject AddReports(int page, string priority, string selected)
        {
            int level;
            // A missing, non-numeric or out-of-range priority becomes 1. For example, "5" or "x"
            // both give 1.
            if (!int.TryParse(priority, out level) || level < 1 || level > 3) level = 1;
            // A JSON array of report queries, such as ["a","b"]; a missing field counts as none
            // chosen.
            string[] reports = string.IsNullOrEmpty(selected) ? new string[0] : JsonConvert.DeserializeObject<string[]>(selected);
            if (reports.Length == 0) return ConfigActions.Failed("Select one or more reports.");
            foreach (string report in reports)
                DB.ExecuteNonQuery(@"INSERT INTO tsysDashboardReports (PageID, Reportquery, Priority, Sortorder)
                    SELECT @page, Reportquery, @priority, 999 FROM tsysreports WHERE Reportquery = @report",
                    DB.NewDBParameter("@page", page), DB.NewDBParameter("@priority", level), DB.NewDBParameter("@report", report));
            return new JsReturnObject();
        }

        /// <summary>The reports of a page's priority list in the posted order ("{HomepageID}[]" fields, from the list's serialize).</summary>
        private static JsReturnObject SavePriority(string list, System.Collections.Specialized.NameValueCollection form)
        {
            // Reads the list name "sort{priority}_{page}". For example, with "sort2_7" the
            // underscore is at index 5, Substring(4, 1) gives priority 2, and the rest gives page
            // 7. An underscore before index 5 or none at all (null included) is refused before
            // Substring runs.
            int priority, page, underscore = (list ?? "").IndexOf('_');
            if (underscore < 5 || !int.TryParse(list.Substring(4, underscore - 4), out priority) || !int.TryParse(list.Substring(underscore + 1), out page))
                return ConfigActions.Failed("Unknown list.");
            // Sort orders restart at 0 and follow the order of the posted keys.
            int order = 0;
            foreach (string key in form.AllKeys)
            {
                int report;
                // A key such as "12[]" gives report 12; keys that aren't numbers, such as other
                // fields, are skipped and don't use up an order.
                if (key == null || !int.TryParse(key.TrimEnd('[', ']'), out report)) continue;
                // A report dragged in from another priority list takes this list's priority. The
                // PageID condition keeps the update to reports of that page.
                DB.ExecuteNonQuery("UPDATE tsysDashboardReports SET Priority = @priority, Sortorder = @order WHERE HomepageID = @id AND PageID = @page",
                    DB.NewDBParameter("@priority", priority), DB.NewDBParameter("@order", order++), DB.NewDBParameter("@id", report), DB.NewDBParameter("@page", page));
            }
            return new JsReturnObject();
        }

        private static JsReturnObject DeletePage(int page)
        {
            // Refuses while one page or none is left, counting all pages rather than checking that
            // the given page exists.
            if (Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tsysDashboardPages")) <= 1) return ConfigActions.Failed("The last page can't be deleted.");
            // The page's reports are deleted before the page itself.
            DB.ExecuteNonQuery("DELETE FROM tsysDashboardReports WHERE PageID = @id", DB.NewDBParameter("@id", page));
            DB.ExecuteNonQuery("DELETE FROM tsysDashboardPages WHERE PageID = @id", DB.NewDBParameter("@id", page));
            return new JsReturnObject();
        }

        private static JsReturnObject Change(string sql, int id, object value)
        {
            DB.ExecuteNonQuery(sql, DB.NewDBParameter("@id", id), DB.NewDBParameter("@value", value));
            return new JsReturnObject();
        }
    }
}
