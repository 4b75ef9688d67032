using System;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Xml.Linq;

namespace LS.Widgets
{
    /// <summary>
    /// The follow up widget: the open tickets flagged for a follow up (htblticket.followup, with its date
    /// followupdate or none), of the agent's teams (report 1) or his own (report 2), the nearest first; fld is the
    /// number of days until the date. Its settings: the report, which to show as three flags ("111": dateless,
    /// overtime and today, in one day or more) and the height.
    /// </summary>
    public static class FollowUp
    {
        public static void Load(object sender, EventArgs e, ref HtmlForm WidgetForm, ref string title, ref string options, ref DataTable tickets, ref int height, ref int report)
        {
            var page = (BaseControl)sender;
            HttpRequest request = HttpContext.Current.Request;
            WidgetForm.Action = page.FormAction;
            if (page.IsSaveState())
            {
                page.State = new XElement("state", new XElement("report", request["whichfollowups"] == "2" ? 2 : 1),
                    new XElement("options", (request["show1"] != null ? "1" : "0") + (request["show2"] != null ? "1" : "0") + (request["show3"] != null ? "1" : "0")),
                    new XElement("height", request["followupheight"] ?? ""));
                page.SaveState();
            }
            else
                page.LoadState();
            options = "111";
            height = 200;
            if (page.State != null)
            {
                report = (int)page.State.Element("report");
                options = (string)page.State.Element("options");
                int saved;
                if (int.TryParse((string)page.State.Element("height"), out saved) && saved > 0) height = saved;
            }
            title = Tr.Do(report == 2 ? "My follow ups" : "Team follow ups");
            string whose = report == 2 ? "agentid = @agent"
                : "ticketid IN (SELECT htblticketteam.ticketid FROM htblticketteam INNER JOIN htblagentteam ON htblagentteam.teamid = htblticketteam.teamid WHERE htblagentteam.agentid = @agent)";
            DataTable flagged = DB.ExecuteDataset("SELECT ticketid, subject, followupdate FROM htblticket WHERE followup = 1 AND ticketstateid <> 1 AND deleted = 0 AND spam = 0 AND " + whose,
                DB.NewDBParameter("@agent", User.Current().AgentId));
            tickets = new DataTable();
            tickets.Columns.Add("ticketid", typeof(int));
            tickets.Columns.Add("subject");
            tickets.Columns.Add("flagcolor");
            tickets.Columns.Add("fld", typeof(int));
            tickets.Columns.Add("due", typeof(DateTime));
            foreach (DataRow row in flagged.Rows)
            {
                bool dateless = row["followupdate"] == DBNull.Value;
                int days = dateless ? 0 : (Convert.ToDateTime(row["followupdate"]).Date - DateTime.Today).Days;
                int kind = dateless ? 0 : days <= 0 ? 1 : 2;
                if (options[kind] != '1') continue;
                tickets.Rows.Add(row["ticketid"], row["subject"], dateless ? "blue" : days < 0 ? "red" : days == 0 ? "orange" : "green",
                    days, dateless ? DateTime.MaxValue : Convert.ToDateTime(row["followupdate"]));
            }
            tickets.DefaultView.Sort = "due, ticketid";
            tickets = tickets.DefaultView.ToTable();
        }
    }
}
