/*
 * Helpdesk master page that gathers the shared helpdesk state for the request and exposes it as
 * public fields. On load it first runs the current user's website access check, then hands every
 * field by reference to HelpdeskMaster.Load, which assigns them. Afterwards it adjusts the access
 * flag and reads the ticket id from the request.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Collections.Concurrent;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using LS;
using LS.WS;
using LS.Models.Helpdesk;

public partial class helpdesk_helpdesk : System.Web.UI.MasterPage
{
    public Dictionary<int, string> opentabs;
    public int tabid;
    public Dictionary<int, Agent> agents;
    public Dictionary<int, Team> teams;
    public Dictionary<int, Priority> priorities;
    public Dictionary<int, State> ticketstates;
    public Dictionary<int, TicketType> tickettypes;
    public Dictionary<int, EventType> eventtypes;
    public Dictionary<int, KBCategory> kbcategories;
    public DataTable customticketfilters;
    public bool websiteaccess;
    public DataRow hdlook;
    public DataRow hdSettings;
    public DateTime whenloaded;
    public Dictionary<int, News> news;
    public Dictionary<int, HDCustomField> hdcustomfields;
    public bool askforemail;
    public Dictionary<int, DataRow> filtertabs;
    public int filterid;
    public bool isleader;
    public bool[] filteritems;
    public DataTable ticketssummary;
    public string[] singleticket;
    public Dictionary<int, HDSource> hdsource;
    public bool ticketExists;
    public ConcurrentDictionary<string, int> filtercache;
    public int TicketID;
    public bool hasdemotickets;
    public bool hasCloseRights;

    protected void Page_Load(object sender, EventArgs e)
    {
        User.Current().CheckUserWebsiteAccess();
        HelpdeskMaster.Load(sender, e, ref websiteaccess, ref opentabs, ref tabid, ref agents, ref teams, ref priorities, ref ticketstates, ref filteredtickettypes, ref tickettypes, ref eventtypes,
            ref kbcategories, ref customticketfilters, ref hdlook, ref hdSettings, ref usercomputer, ref whenloaded, ref news, ref hdcustomfields, ref askforemail, ref filtertabs, ref filterid, ref isleader, 
            ref filteritems, ref ticketssummary, ref singleticket, ref hdsource, ref ticketExists, ref filtercache, ref lasttickets, ref hasdemotickets, ref ticketData, ref hasCloseRights);
        // Needs hdlook to have been filled by Load. Access stays true if Load granted it, and is
        // also granted when customheader is false; bool.Parse accepts only "true" or "false" in
        // any letter case and throws on anything else.
        websiteaccess = websiteaccess || !bool.Parse(hdlook["customheader"].ToString());
        // Request["tid"] is looked up across query string, form, cookies and server variables; a
        // missing or non-numeric value such as "12a" leaves TicketID at 0.
        int.TryParse(Request["tid"], out TicketID);
    }

    /// <summary>
    /// These initializers run when the page is constructed, before Page_Load, so Load receives
    /// non-null starting objects by ref.
    /// </summary>
    public Dictionary<int, TicketType> filteredtickettypes = new Dictionary<int, TicketType>();
    public string usercomputer = "";
    public OrderedDictionary lasttickets = new OrderedDictionary();
    public DataTable ticketData = new DataTable();
}
