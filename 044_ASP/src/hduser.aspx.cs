/*
 * Builds the helpdesk user page. After an access check, it loads the client named by the uid query
 * value, reads that user's description, and fills tickets with their non-spam tickets, newest
 * first. A ticket belongs to the user when they filed it or are linked to it through
 * htblticketuserrelation. Which of those tickets appear depends on who is viewing.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.DirectoryServices;
using System.Security.Cryptography;
using System.Web.SessionState;
using LS;
using LS.Models.Helpdesk;
using LS.Controllers.Helpdesk;

public partial class hduser : NoViewStatePage
{

    public DataTable tickets = new DataTable();
    public bool editing = false;
    public string Description = string.Empty;
    public Client HdUser;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckUserWebsiteAccess();
        // Only the exact value "1" turns on editing mode.
        if (Request["edit"] == "1")
        {
            editing = true;
        }
        if (!string.IsNullOrEmpty(Request["uid"]))
        {
            // A non-numeric uid makes int.Parse throw. Without a uid, HdUser stays null, and the
            // description and tickets stay empty.
            HdUser = ClientController.GetCachedClient(int.Parse(Request["uid"])).Clone();
        }
        if (HdUser != null)
        {
            Description = DB.ExecuteScalar("SELECT Description FROM htblusers WHERE userid = @userId", DB.NewDBParameter("@userId", HdUser.ClientID)).ToString();
           
            // A non-agent sees tickets only on their own record. Viewing anyone else's record
            // falls through to the empty table.
            if (!LS.User.Current().IsAgent() && HdUser.ClientID == LS.User.Current().UserId) //Customer portal
            {
                //Only show tickets that got filed by the user or that the user is related to
                tickets = DB.ExecuteDataset("SELECT * FROM htblticket WHERE (fromuserid = @userId OR htblticket.ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @userId)) AND spam <> 1 ORDER by date DESC", true, DB.NewDBParameter("@userId", HdUser.ClientID));
            }
            else if (LS.User.Current().IsAgent())
            {
                // Agents with ManageHelpdesk see every matching ticket. Other agents see a ticket
                // only if it is in one of their teams, assigned to them, filed by the current
                // user, or one they subscribe to.
                var filterTeams = !LS.User.Current().IsInRole(LS.Enums.Permission.ManageHelpdesk);
                tickets = DB.ExecuteDataset("SELECT htblticket.* FROM htblticket " + (filterTeams ? "INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid " : "") + "WHERE (htblticket.fromuserid = @userId OR htblticket.ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @userId)) AND htblticket.spam <> 1 " + (filterTeams ? "AND (htblticketteam.teamid IN(SELECT teamid FROM htblagentteam WHERE agentid = @aid) OR htblticket.agentid = @aid OR htblticket.fromuserid = @uid OR htblticket.ticketid IN (SELECT ticketid FROM htblticketsubscribers WHERE agentid = @aid)) " : "") + "ORDER by date DESC", true, DB.NewDBParameter("@userId", HdUser.ClientID), DB.NewDBParameter("@aid", LS.User.Current().AgentId), DB.NewDBParameter("@uid", LS.User.Current().UserId));
            }
            else
                tickets = new DataTable();
        }
    }

    
}
