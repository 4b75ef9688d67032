/*
 * Code-behind for the tickets widget: on a save post it stores the chosen type in the widget's
 * state, otherwise it loads it. It then fills data with one row per ticket state for the markup to
 * show, and sets the title. Only the agent id is sent as a parameter. The ownership filter is one
 * of two fixed SQL texts chosen by type.
 */
using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using LS;

/// <summary>
/// Code-behind of the tickets widget (~/Widgets/Tickets.aspx, the precompiled ASP.widgets_tickets_aspx): the open
/// tickets of the agent (type 1) or of his teams (type 2) counted by state. The type is the widget's setting.
/// </summary>
public class Widgets_Tickets : BaseControl
{
    protected Button save;
    protected HtmlForm WidgetForm;
    public DataTable data;
    /// <summary>
    /// Default used when no state exists; any type other than "2" selects the agent's own tickets.
    /// </summary>
    public string type = "1";
    public string title;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckAgentRedirect();
        WidgetForm.Action = FormAction;
        save.Text = Tr.Do("Save Settings");
        if (IsSaveState())
        {
            // Anything but "2" is saved as "1"; for example, type=3 or a missing value becomes
            // "1".
            State = new XElement("state", new XElement("type", Request["type"] == "2" ? "2" : "1"));
            SaveState();
        }
        else
            LoadState();
        // If the state has no type element, the cast gives null, and null then takes the "1" path
        // in both choices below.
        if (State != null) type = (string)State.Element("type");
        title = Tr.Do(type == "2" ? "My teams' tickets" : "My assigned tickets");
        string mine = type == "2"
            ? "htblticket.ticketid IN (SELECT htblticketteam.ticketid FROM htblticketteam INNER JOIN htblagentteam ON htblagentteam.teamid = htblticketteam.teamid WHERE htblagentteam.agentid = @agent)"
            : "htblticket.agentid = @agent";
        // Inner join plus COUNT means states without matching tickets produce no row. Rows with
        // state 1, deleted or spam tickets are excluded. The color comes back as a ready inline
        // style, such as "background-color: red;".
        data = DB.ExecuteDataset(@"SELECT htblticketstates.ticketstateid, htblticketstates.statename, 'background-color: ' + htblticketstates.color + ';' AS color, COUNT(htblticket.ticketid) AS amount
            FROM htblticket INNER JOIN htblticketstates ON htblticketstates.ticketstateid = htblticket.ticketstateid
            WHERE htblticket.ticketstateid <> 1 AND htblticket.deleted = 0 AND htblticket.spam = 0 AND " + mine + @"
            GROUP BY htblticketstates.ticketstateid, htblticketstates.statename, htblticketstates.color ORDER BY htblticketstates.statename",
            DB.NewDBParameter("@agent", LS.User.Current().AgentId));
    }
}
