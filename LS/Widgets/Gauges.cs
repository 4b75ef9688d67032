using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;

namespace LS.Widgets
{
    /// <summary>
    /// The ticket info meter: two gauges over the helpdesk's open tickets, the unassigned ones among them and those whose
    /// service level deadline has passed (the first answer's while resolvecalc is 0, else the solution's), each
    /// pointer turned by its share (0 to 180 degrees). Its setting is the gauges shown: "showAll" at first, else the
    /// widget's box and the chosen gauges ("widget5|unassigned-tickets,sla-violated").
    /// </summary>
    public static class Gauges
    {
        public static void Load(object sender, EventArgs e, ref HtmlForm WidgetForm, ref double angle, ref double angleChartTwo, ref int assigned, ref int intime,
            ref double overtime, ref double unassigned, ref ArrayList allGauges, ref HiddenField hfShowGauges, ref HiddenField widgetId)
        {
            var page = (BaseControl)sender;
            HttpRequest request = HttpContext.Current.Request;
            WidgetForm.Action = page.FormAction;
            allGauges = new ArrayList { "unassigned-tickets", "sla-violated" };
            if (page.IsSaveState())
            {
                string shown = string.Join(",", (request[hfShowGauges.UniqueID] ?? "").Split(',').Where(allGauges.Contains));
                page.State = new XElement("state", new XElement("gauges", shown));
                page.SaveState();
            }
            else
                page.LoadState();
            widgetId.Value = "widget" + page.TabControlID;
            hfShowGauges.Value = page.State == null ? "showAll" : widgetId.Value + "|" + (string)page.State.Element("gauges");

            DateTime now = DateTime.Now;
            foreach (DataRow ticket in DB.ExecuteDataset("SELECT agentid, resolvecalc, slainitial, slaresolved FROM htblticket WHERE ticketstateid <> 1 AND deleted = 0 AND spam = 0").Rows)
            {
                if (ticket["agentid"] == DBNull.Value) unassigned++;
                else assigned++;
                object deadline = Convert.ToBoolean(ticket["resolvecalc"]) ? ticket["slaresolved"] : ticket["slainitial"];
                if (deadline == DBNull.Value) continue;
                if (Convert.ToDateTime(deadline) < now) overtime++;
                else intime++;
            }
            angle = unassigned + assigned == 0 ? 0 : Math.Round(180 * unassigned / (unassigned + assigned), 1);
            angleChartTwo = intime + overtime == 0 ? 0 : Math.Round(180 * overtime / (intime + overtime), 1);
        }
    }
}
