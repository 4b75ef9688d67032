/*
 * Backs the ticket detail page. Pre-init and load check website access, and load hands nearly all
 * public fields by reference to a shared loader that can fill the ticket, notes, files, events,
 * users and permission flags. Load-complete runs after that loader and narrows the two note flags
 * using the loaded ticket row, the subscription type and the current user's roles.
 */
using ASP;
using LS;
using LS.CF;
using LS.Models.Helpdesk;
using LS.Permissions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.Profile;

public partial class helpdesk_ticket : NoViewStatePage
{
    protected new DefaultProfile Profile => (DefaultProfile)Context.Profile;
    protected new global_asax ApplicationInstance => (global_asax)Context.ApplicationInstance;
    public new helpdesk_helpdesk_master Master => (helpdesk_helpdesk_master)base.Master;

    public DataTable ticketdetails = new DataTable();
    public DataTable userdetails;
    public DataTable customfields;
    public int independantCFCount;
    public List<Event> events = new List<Event>();
    public DataTable users;
    public List<string[]> assets;
    public DataTable files;
    public DataTable notes;
    public int lastnoteid;
    public int lastfile;
    public int lastschedule;
    public int historycnt;
    public DataTable asset;
    public DataTable ticketsFromUser;
    public bool spam;
    public int sendstatus = 1;
    public bool mayaddnote = true;
    public bool abletoadd = true;
    /// <summary>
    /// This field is not passed to the loader, so it stays 50 in this code.
    /// </summary>
    public int maxnotesperpage = 50;
    public string deadlineimg;
    public List<Client> ccusers;
    public bool interfacelinks;
    public bool isleader;
    public DataTable subscribed;
    public int subtype;
    public bool showpriority;
    public DataTable agents;
    public bool rendercustomheader;
    public bool systemnotes;
    public bool requiredFields = true;
    public bool descriptionaltered;
    public bool HasEditRights;
    public bool ticketDeleted;
    public bool mayChangeState;
    public string timeworkedon = "";
    public string descriptionedit = "";
    public string agentimg = "";
    public int editRestriction;
    public string editingUsers = "";

    protected void Page_PreInit(object sender, EventArgs e)
    {
        LS.User.Current().CheckUserWebsiteAccess();
        LS.WS.HelpdeskActions2.HdPagePreInit(this);
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckUserWebsiteAccess();

        LS.WS.Ticket.Load(sender, e, ref userdetails, ref ticketdetails, ref customfields, ref independantCFCount, ref events, ref users, ref assets, ref files, ref notes, ref lastnoteid, ref lastfile, ref lastschedule, ref historycnt, ref asset, ref ticketsFromUser, ref spam, ref sendstatus, ref deadlineimg, ref ccusers, ref interfacelinks, ref isleader, ref subscribed, ref subtype, ref showpriority, ref agents, ref requiredFields, ref rendercustomheader, ref systemnotes, ref descriptionaltered, ref timeworkedon, ref HasEditRights, ref descriptionedit, ref agentimg, ref ticketDeleted, ref mayChangeState, ref editingUsers, ref editRestriction);
    }
    /// <summary>
    /// Both note flags start true; if the loader produced no ticket row, they stay true.
    /// </summary>
    protected void Page_LoadComplete(object sender, EventArgs e)
    {
        if (ticketdetails.Rows.Count > 0)
        {
            // Subtype 3 clears both flags and returns early, skipping the sender and state checks
            // below.
            if (subtype == 3) //Not permitted to add note
            {
                mayaddnote = false;
                abletoadd = false;
                return;
            }

            // An agent who did not send the ticket and holds neither state-change permission loses
            // both flags; a non-agent or the sender keeps them. The fromuserid cell must hold a
            // boxed int, so a DBNull there would throw.
            if ((int)ticketdetails.Rows[0]["fromuserid"] != LS.User.Current().UserId && LS.User.Current().IsAgent() && !LS.User.Current().IsInRole(LS.Enums.Permission.ChangeAllTicketStates) && !LS.User.Current().IsInRole(LS.Enums.Permission.ChangeMyDepartmentTicketState))
            {
                mayaddnote = false;
                abletoadd = false;
            }
            // The state is compared as text, so the check does not depend on the column's numeric
            // type. State 1 blocks only mayaddnote and leaves abletoadd as it was.
            if (ticketdetails.Rows[0]["ticketstateid"].ToString() == "1")
                mayaddnote = false;

        }
    }
}
