/*
 * Looks up a helpdesk user by username plus domain, or by email, and then loads that user's
 * non-spam tickets, newest first, unless the helpdesk is disabled in the application's setup
 * table. A non-agent gets tickets only for their own record. An agent without the view-all
 * permission sees only tickets tied to their teams, their assignments, their subscriptions or
 * their own submissions.
 */
using System;
using System.Data;

public partial class User_Tabs_Helpdesk_General : LS.NoViewStatePage
{
    public bool Editing = false;

    public DataTable HdUserData = new DataTable();
    public DataTable Tickets = new DataTable();

    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        string userName = Request["username"];
        string userdomain = Request["userdomain"];
        string email = Request["email"];

        // Editing is true only when the edit parameter is exactly "1".
        Editing = Request["edit"] == "1";

        // Because && binds tighter than ||, either a complete username-and-domain pair or an email
        // on its own is enough to run the lookup.
        if (!String.IsNullOrEmpty(userdomain) && !String.IsNullOrEmpty(userName) || !String.IsNullOrEmpty(email))
        {
            // @hasemailparam turns the email branch off when no email was given. The supplied
            // email is compared with LOWER(email) as passed, without being lowered here.
            HdUserData = LS.DB.ExecuteDataset(@"SELECT htblusers.* FROM htblusers WHERE (username = @username AND userdomain = @userdomain) 
                                OR (@hasemailparam = 1 AND LOWER(email) = @email)", true
                , LS.DB.NewDBParameter("@username",  userName)
                , LS.DB.NewDBParameter("@userdomain", userdomain)
                , LS.DB.NewDBParameter("@hasemailparam", !String.IsNullOrEmpty(email))
                , LS.DB.NewDBParameter("@email", email ?? ""));

            // Only the first matching user row is used. The hdsetup table in application state
            // must hold at least one row.
            if (HdUserData.Rows.Count > 0 && !Convert.ToBoolean(((System.Data.DataTable)Application["hdsetup"]).Rows[0]["disablehelpdesk"]))
            {
                // When the current user is not an agent and the matched record is not theirs,
                // Tickets stays empty.
                if (!LS.User.Current().IsAgent() && HdUserData.Rows[0]["userid"].ToString() == LS.User.Current().UserId.ToString())
                {
                    Tickets = LS.DB.ExecuteDataset(@"SELECT * FROM htblticket WHERE (fromuserid = @userId OR htblticket.ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @userId)) AND spam <> 1 ORDER by date DESC", true
                    , LS.DB.NewDBParameter("@userId", HdUserData.Rows[0]["userid"]));
                }
                else if (LS.User.Current().IsAgent())
                {
                    // Without ViewAllTickets, a team join and a visibility filter are added to the
                    // SQL. With it, all of the matched user's tickets are returned.
                    bool noAccessAllTickets = !LS.User.Current().IsInRole(LS.Enums.Permission.ViewAllTickets);
                    Tickets = LS.DB.ExecuteDataset(@"SELECT htblticket.* FROM htblticket " +
                        (noAccessAllTickets ? "INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid " : "") +
                        "WHERE (htblticket.fromuserid = @fromUserId OR htblticket.ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @fromUserId)) AND htblticket.spam <> 1 " + 
                        (noAccessAllTickets ? "AND (htblticketteam.teamid IN (SELECT teamid FROM htblagentteam WHERE agentid = @agentId) OR htblticket.agentid = @agentId OR htblticket.fromuserid = @userId OR htblticket.ticketid IN (SELECT ticketid FROM htblticketsubscribers WHERE agentid = @agentId)) " : "") + 
                        "ORDER by date DESC", true
                        , LS.DB.NewDBParameter("@fromUserId", HdUserData.Rows[0]["userid"])
                        , LS.DB.NewDBParameter("@agentId", LS.User.Current().AgentId)
                        , LS.DB.NewDBParameter("@userId", LS.User.Current().UserId));
                }
            }
        }
    }
}
