using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;

namespace LS.WS
{
    /// <summary>
    /// The ticket content page (configuration/TicketContent/Default.aspx): the teams with their ticket types, the ticket
    /// types, states and priorities in their order, the icons a type can have (~/helpdesk/icons), the agents, the defaults
    /// (htblhdsetup) and the template categories.
    /// </summary>
    public static class TicketContent
    {
        public static void Load(ref DataTable DsTypes, ref DataTable DsStates, ref DataTable DsPriorities, ref List<string> icons, ref DataTable DsAgents,
            ref DataTable DsSetup, ref DataTable DsTeams, ref DataTable DsTemplateCategories)
        {
            DsTypes = DB.ExecuteDataset(@"SELECT tickettypeid, typename, icon, enabled, replacementid, initialdescription, initialpriority, addccusers, extraticketoptions,
                agentid, teamid, ignoredefaultstate, notetype, timeworked FROM htbltickettypes ORDER BY typename");
            DsStates = DB.ExecuteDataset(@"SELECT ticketstateid, statename, color, description, isdefault AS [default], clientreplies, trackaswork, replacementid, sortorder
                FROM htblticketstates ORDER BY sortorder, ticketstateid");
            DsPriorities = DB.ExecuteDataset("SELECT priority, name, color, sortorder FROM htblpriorities ORDER BY sortorder, priority");
            icons = Icons();
            DsAgents = DB.ExecuteDataset("SELECT htblagents.agentid, htblusers.name, htblagents.active FROM htblagents INNER JOIN htblusers ON htblusers.userid = htblagents.userid ORDER BY htblusers.name");
            DsSetup = DB.ExecuteDataset("SELECT defaulttickettype, defaultpriority, defaultsourceid FROM htblhdsetup");
            DsTeams = HelpdeskUsers.TeamsWithTypes();
            DsTemplateCategories = DB.ExecuteDataset("SELECT categoryid, name FROM htbltemplatecategories ORDER BY name");
        }

        /// <summary>The icon files in ~/helpdesk/icons.</summary>
        public static List<string> Icons()
        {
            string folder = HttpContext.Current.Server.MapPath("~/helpdesk/icons");
            return Directory.Exists(folder) ? Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(name => name).ToList() : new List<string>();
        }

        /// <summary>The file name of a stored icon (which may hold its folder).</summary>
        public static string getFileName(string icon)
        {
            return Path.GetFileName(icon.Replace('\\', '/'));
        }
    }
}
