/*
 * Fills in, for every helpdesk page, what the master page around it needs, all through ref
 * parameters. Most lists are cloned from controller caches or read from the database. Per-user
 * state (filter tabs, tab ticket counts, recently viewed tickets, open tabs) is copied from the
 * user object or kept in its session objects. The page's path then picks the active tab, and a
 * ticket page also loads the ticket, names its tab and moves it to the end of the recently viewed
 * list. OpenTabs creates the open tab dictionary once and returns the stored one after that, so
 * changes to it last across requests.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using LS.Controllers.Helpdesk;
using LS.Enums;
using LS.Models.Helpdesk;

namespace LS.WS
{
    /// <summary>
    /// Loads what helpdesk.master shows around every helpdesk page: the user's open tabs (dashboard -4, knowledge base -3,
    /// ticket list -2, calendar -1, a ticket by its id, a new ticket by a key of -5 or less) and ticket filter tabs, the
    /// helpdesk's lists (agents, teams, states, priorities, types, sources, custom fields, news) and settings.
    /// </summary>
    public static class HelpdeskMaster
    {
        /// <summary>The ticket filter tab id where the page is not the ticket list.</summary>
        public const int NoFilter = -99999;

        public static void Load(object sender, EventArgs e, ref bool websiteaccess, ref Dictionary<int, string> opentabs, ref int tabid,
            ref Dictionary<int, Agent> agents, ref Dictionary<int, Team> teams, ref Dictionary<int, Priority> priorities, ref Dictionary<int, State> ticketstates,
            ref Dictionary<int, TicketType> filteredtickettypes, ref Dictionary<int, TicketType> tickettypes, ref Dictionary<int, EventType> eventtypes,
            ref Dictionary<int, KBCategory> kbcategories, ref DataTable customticketfilters, ref DataRow hdlook, ref DataRow hdSettings, ref string usercomputer,
            ref DateTime whenloaded, ref Dictionary<int, News> news, ref Dictionary<int, HDCustomField> hdcustomfields, ref bool askforemail,
            ref Dictionary<int, DataRow> filtertabs, ref int filterid, ref bool isleader, ref bool[] filteritems, ref DataTable ticketssummary,
            ref string[] singleticket, ref Dictionary<int, HDSource> hdsource, ref bool ticketExists, ref ConcurrentDictionary<string, int> filtercache,
            ref OrderedDictionary lasttickets, ref bool hasdemotickets, ref DataTable ticketData, ref bool hasCloseRights)
        {
            HttpContext context = HttpContext.Current;
            User user = User.Current();
            // The path is lower-cased so the page comparisons below match whatever casing the
            // request used. The handler must be a Page, or the cast throws.
            string page = ((Page)context.Handler).AppRelativeVirtualPath.ToLowerInvariant();
            int ticketId;
            // A missing or non-numeric tid leaves ticketId at 0.
            int.TryParse(context.Request["tid"], out ticketId);

            websiteaccess = user.IsInRole(Permission.ViewHelpdeskServices);
            hdlook = ((DataTable)context.Application["hdlook"]).Rows[0];
            hdSettings = ((DataTable)context.Application["hdsetup"]).Rows[0];
            whenloaded = DateTime.Now;

            agents = AgentController.GetClonedCachedAgents();
            teams = TeamController.GetClonedCachedTeams();
            priorities = PriorityController.GetPriorities();
            ticketstates = StateController.GetClonedCachedStates();
            tickettypes = TicketTypeController.GetClonedCachedTicketTypes();
            filteredtickettypes = tickettypes.Where(type => type.Value.Enabled).ToDictionary(type => type.Key, type => type.Value);
            eventtypes = EventTypeController.GetClonedCachedEventTypes();
            kbcategories = KBCategoryController.GetClonedCachedKbCategories();
            news = NewsController.GetClonedCachedNews();
            hdcustomfields = HDCustomFieldController.GetClonedCachedCustomFields();
            hdsource = DB.ExecuteDataset("SELECT sourceid, name, icon FROM htblsource ORDER BY name").Rows.Cast<DataRow>()
                .Select(row => new HDSource { SourceID = Convert.ToInt32(row["sourceid"]), Name = row["name"].ToString(), Icon = row["icon"].ToString() })
                .ToDictionary(source => source.SourceID);
            customticketfilters = DB.ExecuteDataset("SELECT filterid, userid, title FROM htblcustomticketfilters WHERE userid = @userId ORDER BY title",
                DB.NewDBParameter("@userId", user.UserId));
            // A team role of webroleid 2 marks a leader here, as it does in the users list's team
            // names.
            isleader = Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM htblagentteam WHERE agentid = @agentId AND webroleid = 2",
                DB.NewDBParameter("@agentId", user.AgentId))) > 0;
            // Only non-agents other than the built-in admin are asked. Convert.ToString turns a
            // null result into an empty string, so a user with no row is asked as well.
            askforemail = !user.IsAgent() && !user.IsBuiltInAdmin
                && Convert.ToString(DB.ExecuteScalar("SELECT email FROM htblusers WHERE userid = @userId", DB.NewDBParameter("@userId", user.UserId))) == "";
            // Demo tickets are offered only with both permissions and at least one user whose name
            // contains (DEMO).
            hasdemotickets = user.IsInRole(Permission.ViewHelpdeskServices) && user.IsInRole(Permission.RemoteControl)
                && DB.ExecuteDataset("SELECT userid FROM htblusers WHERE name LIKE '%(DEMO)%'").Rows.Count > 0;
            // Closing is allowed either by the TicketChange permission or, for everyone, by the
            // clientclose setting. The cast needs that column to hold a non-null bool.
            hasCloseRights = user.IsInRole(Permission.TicketChange) || (bool)hdSettings["clientclose"];

            // The tabs are copied while holding the user's lock, so this page works on a snapshot
            // that other requests can't change halfway through.
            lock (user.TabsLock) filtertabs = new Dictionary<int, DataRow>(user.Tabs);
            filtercache = new ConcurrentDictionary<string, int>(user.Cache.TabTicketCount);
            // NoFilter remains unless the page turns out to be the ticket list.
            filterid = NoFilter;
            filteritems = new bool[11];
            singleticket = new[] { "", "" };
            ticketssummary = new DataTable();
            ticketData = new DataTable();
            object viewed;
            // The first request creates the recently viewed list in the user's session objects.
            // Later requests get the same instance back, so the changes made below persist.
            if (!user.SessionObjects.TryGetValue("lasttickets", out viewed)) user.SessionObjects["lasttickets"] = viewed = new OrderedDictionary();
            lasttickets = (OrderedDictionary)viewed;

            opentabs = OpenTabs(user);
            // Only these paths set tabid; on any other page it keeps the value passed in.
            if (page == "~/calendar/default.aspx") tabid = -1;
            else if (page == "~/helpdesk/tickets.aspx")
            {
                tabid = -2;
                // fid defaults to 0 when absent, and a non-numeric fid makes int.Parse throw.
                filterid = int.Parse(context.Request["fid"] ?? "0");
            }
            else if (page == "~/knowledgebase/default.aspx") tabid = -3;
            else if (page == "~/helpdesk/default.aspx") tabid = -4;
            else if (page == "~/helpdesk/newticket.aspx" || page == "~/helpdesk/ticket.aspx")
            {
                // Both the new ticket page and the ticket page use tid as the tab id. A new
                // ticket's key of -5 or less finds no row, so ticketExists is false for it.
                tabid = ticketId;
                ticketData = DB.ExecuteDataset(@"SELECT htblticket.ticketid, htblticket.subject, htblticket.spam, htblticket.followup, htblticket.followupdate,
                    htblticket.slaname, htblticket.resolvecalc, htblticket.slainitial, htblticket.slaresolved, htbltickettypes.icon FROM htblticket
                    LEFT JOIN htbltickettypes ON htbltickettypes.tickettypeid = htblticket.tickettypeid WHERE htblticket.ticketid = @ticketId", DB.NewDBParameter("@ticketId", ticketId));
                ticketExists = ticketData.Rows.Count > 0;
                if (ticketExists)
                {
                    // Writing into the session-held dictionary keeps this ticket's tab open on
                    // later requests, and the tab follows the subject if it changes.
                    opentabs[ticketId] = ticketData.Rows[0]["subject"].ToString();
                    singleticket[0] = HelpdeskActions.FollowUpFlag(ticketData.Rows[0]);
                    singleticket[1] = HelpdeskActions.SlaStatus(ticketData.Rows[0]);
                    // the tickets viewed last, the newest at the end
                    lasttickets.Remove(ticketId);
                    // Removing and then adding again moves a revisited ticket to the end. Each
                    // entry holds the type's icon and the subject.
                    lasttickets.Add(ticketId, new[] { ticketData.Rows[0]["icon"].ToString(), ticketData.Rows[0]["subject"].ToString() });
                    // At most 10 are kept: the eleventh distinct ticket pushes out the oldest, at
                    // index 0.
                    if (lasttickets.Count > 10) lasttickets.RemoveAt(0);
                }
                else if (ticketId <= -5) opentabs[ticketId] = Tr.Do("New Ticket");
            }

            usercomputer = "";
        }

        /// <summary>
        /// The user's open tabs, kept in his session: the fixed ones (dashboard, calendar, knowledge base; the ticket list's are its filter tabs) first,
        /// then the tickets and new tickets he opened and has not closed.
        /// </summary>
        internal static Dictionary<int, string> OpenTabs(User user)
        {
            object tabs;
            // Created once per user session with the three fixed tabs under keys -4, -1 and -3.
            // Callers get the stored instance, so the ticket tabs Load adds remain there.
            if (!user.SessionObjects.TryGetValue("opentabs", out tabs))
                user.SessionObjects["opentabs"] = tabs = new Dictionary<int, string> { { -4, "Dashboard" }, { -1, "Calendar" }, { -3, "Knowledgebase" } };
            return (Dictionary<int, string>)tabs;
        }
    }
}
