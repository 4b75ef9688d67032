/*
 * Fills the tickets-per-month widget. It builds the year list back to the oldest ticket, saves or
 * loads the chosen grouping and year, and picks a join for priorities, ticket types or sources. It
 * then counts the chosen year's non-deleted tickets per element and month. A month with no tickets
 * for an element gets no row. The year list must be filled before the state step, because posted
 * and stored years are checked against its items.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;

namespace LS.Widgets
{
    /// <summary>
    /// The tickets per month widget: a year's tickets counted by month for each priority (2), type (3) or source (4),
    /// the widget's settings. Rows: elementid, name, icon, month, total, by element and month.
    /// </summary>
    public static class MonthlyTickets
    {
        public static void Load(object sender, EventArgs e, ref HtmlForm WidgetForm, ref DataTable data, ref int minyear, ref int year, ref string title,
            ref DropDownList monthwidgettype, ref DropDownList monthwidgetyear, ref string elementtype)
        {
            var page = (BaseControl)sender;
            HttpRequest request = HttpContext.Current.Request;
            WidgetForm.Action = page.FormAction;
            // MIN gives DBNull when there are no tickets, so the type test keeps the incoming
            // minyear.
            object first = DB.ExecuteScalar("SELECT MIN([date]) FROM htblticket WHERE deleted = 0");
            // Math.Min keeps the caller's minyear when it is already earlier.
            if (first is DateTime) minyear = Math.Min(minyear, ((DateTime)first).Year);
            // The years run from the current year down, so the first item is the current year.
            for (int y = DateTime.Now.Year; y >= minyear; y--) monthwidgetyear.Items.Add(y.ToString());
            if (page.IsSaveState())
            {
                // A posted value is stored only if it is in its list. Otherwise the type falls
                // back to "2" (priority) and the year to the current one.
                page.State = new XElement("state", new XElement("type", monthwidgettype.Items.FindByValue(request[monthwidgettype.UniqueID] ?? "") != null ? request[monthwidgettype.UniqueID] : "2"),
                    new XElement("year", monthwidgetyear.Items.FindByValue(request[monthwidgetyear.UniqueID] ?? "") != null ? request[monthwidgetyear.UniqueID] : DateTime.Now.Year.ToString()));
                page.SaveState();
            }
            else
                page.LoadState();
            if (page.State != null)
            {
                monthwidgettype.SelectedValue = (string)page.State.Element("type");
                // The year is checked again because the list can change when the oldest ticket
                // changes.
                if (monthwidgetyear.Items.FindByValue((string)page.State.Element("year")) != null) monthwidgetyear.SelectedValue = (string)page.State.Element("year");
            }
            // With nothing selected, SelectedValue is the first item, which is the current year.
            year = int.Parse(monthwidgetyear.SelectedValue);
            string sql;
            // Any value other than "3" or "4" is treated as priority.
            switch (monthwidgettype.SelectedValue)
            {
                case "3":
                    elementtype = "type";
                    sql = "SELECT htbltickettypes.tickettypeid AS elementid, htbltickettypes.typename AS name, htbltickettypes.icon, htblticket.[date] FROM htblticket INNER JOIN htbltickettypes ON htbltickettypes.tickettypeid = htblticket.tickettypeid";
                    break;
                case "4":
                    elementtype = "src";
                    sql = "SELECT htblsource.sourceid AS elementid, htblsource.name, htblsource.icon, htblticket.[date] FROM htblticket INNER JOIN htblsource ON htblsource.sourceid = htblticket.sourceid";
                    break;
                default:
                    elementtype = "prio";
                    // Priorities have no icon column, so an empty constant fills it.
                    sql = "SELECT htblpriorities.priority AS elementid, htblpriorities.name, '' AS icon, htblticket.[date] FROM htblticket INNER JOIN htblpriorities ON htblpriorities.priority = htblticket.priority";
                    break;
            }
            title = monthwidgettype.SelectedItem.Text + " " + year;
            // The range runs from Jan 1 of year up to, but not including, Jan 1 of the next year,
            // so every moment of the year is covered.
            DataTable tickets = DB.ExecuteDataset(sql + " WHERE htblticket.deleted = 0 AND htblticket.[date] >= @from AND htblticket.[date] < @to",
                DB.NewDBParameter("@from", new DateTime(year, 1, 1)), DB.NewDBParameter("@to", new DateTime(year + 1, 1, 1)));
            data = new DataTable();
            foreach (string column in new[] { "elementid", "month", "total" }) data.Columns.Add(column, typeof(int));
            data.Columns.Add("name");
            data.Columns.Add("icon");
            // Grouping also keys on name and icon, so they travel with the count. For example,
            // three tickets of element 2 dated in March give the row (2, 3, 3, name, icon). Rows
            // are ordered by element id, then month.
            foreach (var group in tickets.Rows.Cast<DataRow>()
                .GroupBy(row => new { id = Convert.ToInt32(row["elementid"]), month = ((DateTime)row["date"]).Month, name = row["name"].ToString(), icon = row["icon"].ToString() })
                .OrderBy(g => g.Key.id).ThenBy(g => g.Key.month))
                data.Rows.Add(group.Key.id, group.Key.month, group.Count(), group.Key.name, group.Key.icon);
        }
    }
}
