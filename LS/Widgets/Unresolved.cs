/*
 * Loads the SLA widget's settings and the current agent's open tickets that have a deadline. The
 * settings are saved from the post or loaded, then laid over the defaults: both kinds shown and a
 * height of 200. The checkboxes narrow the query by resolvecalc. Each kept ticket gets the
 * deadline that applies as slatime and the current time as datenow, and the rows are sorted by
 * slatime.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Xml.Linq;

namespace LS.Widgets
{
    /// <summary>
    /// The SLA widget: the agent's open tickets whose service level still runs, by the deadline that counts
    /// (the first answer's while resolvecalc is 0, else the solution's), the nearest first. Its settings:
    /// show those that wait for their first answer (initial), those that wait for their solution (resolved), the height.
    /// </summary>
    public static class Unresolved
    {
        public static void Load(object sender, EventArgs e, ref HtmlForm WidgetForm, ref HtmlInputCheckBox initial, ref HtmlInputCheckBox resolved,
            ref string title, ref DataTable tickets, ref HtmlInputText slawidgetheight)
        {
            var page = (BaseControl)sender;
            HttpRequest request = HttpContext.Current.Request;
            WidgetForm.Action = page.FormAction;
            if (page.IsSaveState())
            {
                page.State = new XElement("state", new XElement("initial", request["initial"] != null), new XElement("resolved", request["resolved"] != null),
                    new XElement("height", request["slawidgetheight"] ?? ""));
                page.SaveState();
            }
            else
                page.LoadState();
            // These defaults hold when no state is stored; the stored values replace them below.
            initial.Checked = resolved.Checked = true;
            slawidgetheight.Value = "200";
            if (page.State != null)
            {
                initial.Checked = (bool)page.State.Element("initial");
                resolved.Checked = (bool)page.State.Element("resolved");
                int height;
                if (int.TryParse((string)page.State.Element("height"), out height) && height > 0) slawidgetheight.Value = height.ToString();
            }
            title = Tr.Do("Service level agreements");
            // Both boxes checked add no filter; initial alone keeps the tickets waiting for their
            // first answer (resolvecalc 0); otherwise only resolvecalc 1 is kept.
            string kinds = initial.Checked && resolved.Checked ? "" : initial.Checked ? " AND htblticket.resolvecalc = 0" : " AND htblticket.resolvecalc = 1";
            DataTable open = DB.ExecuteDataset(@"SELECT ticketid, subject, slaname, resolvecalc, slainitial, slaresolved FROM htblticket
                WHERE ticketstateid <> 1 AND deleted = 0 AND spam = 0 AND agentid = @agent" + kinds, DB.NewDBParameter("@agent", User.Current().AgentId));
            tickets = open.Clone();
            // A column's type can be changed only while its table holds no rows, so this is done
            // on the empty clone before any rows are copied.
            tickets.Columns["resolvecalc"].DataType = typeof(bool);
            tickets.Columns.Add("slatime", typeof(DateTime));
            tickets.Columns.Add("datenow", typeof(DateTime));
            foreach (DataRow row in open.Rows)
            {
                object deadline = Convert.ToBoolean(row["resolvecalc"]) ? row["slaresolved"] : row["slainitial"];
                // Tickets whose applicable deadline is null are left out.
                if (deadline == DBNull.Value) continue;
                DataRow ticket = tickets.Rows.Add(row.ItemArray);
                ticket["slatime"] = Convert.ToDateTime(deadline);
                ticket["datenow"] = DateTime.Now;
            }
            // Sorting the default view and copying it with ToTable gives a new table in ascending
            // slatime, nearest deadline first.
            tickets.DefaultView.Sort = "slatime";
            tickets = tickets.DefaultView.ToTable();
        }
    }
}
