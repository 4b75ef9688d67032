using System.Collections.Generic;
using System.Data;
using System.Web;
using LS.Controllers.Helpdesk;
using LS.Models.Helpdesk;

namespace LS.WS
{
    /// <summary>
    /// Loads the helpdesk's general settings page (configuration/HelpdeskSetup/): the settings (htblhdsetup), what automatic
    /// assigning leaves out (htblassignexclusions: agents, and teams, types, states and priorities by name), the calendar's
    /// event types, the ticket types, the asset relations shown to clients and the SLAs.
    /// </summary>
    public static class HelpdeskSetup
    {
        public static void Load(out DataTable DsPriorities, out DataRow DsSetup, out DataTable DsAgentExclusions, out DataTable DsOtherExclusions,
            out Dictionary<int, EventType> DicEventTypes, out DataTable DsTicketTypes, out DataTable DsShownClientRelations, out DataTable DsSLAs,
            out DataRow businesshours)
        {
            DsPriorities = DB.ExecuteDataset("SELECT priority, name, color, sortorder FROM htblpriorities ORDER BY sortorder, priority");
            DsSetup = DB.ExecuteDataset("SELECT * FROM htblhdsetup").Rows[0];
            DsAgentExclusions = DB.ExecuteDataset(@"SELECT htblassignexclusions.typeid AS agentid, htblusers.name FROM htblassignexclusions
                INNER JOIN htblagents ON htblagents.agentid = htblassignexclusions.typeid INNER JOIN htblusers ON htblusers.userid = htblagents.userid
                WHERE htblassignexclusions.type = 1 ORDER BY htblusers.name");
            DsOtherExclusions = DB.ExecuteDataset(@"SELECT htblassignexclusions.type, htblassignexclusions.typeid,
                COALESCE(htblteams.teamname, htbltickettypes.typename, htblticketstates.statename, htblpriorities.name) AS name
                FROM htblassignexclusions LEFT JOIN htblteams ON htblassignexclusions.type = 2 AND htblteams.teamid = htblassignexclusions.typeid
                LEFT JOIN htbltickettypes ON htblassignexclusions.type = 3 AND htbltickettypes.tickettypeid = htblassignexclusions.typeid
                LEFT JOIN htblticketstates ON htblassignexclusions.type = 4 AND htblticketstates.ticketstateid = htblassignexclusions.typeid
                LEFT JOIN htblpriorities ON htblassignexclusions.type = 5 AND htblpriorities.priority = htblassignexclusions.typeid
                WHERE htblassignexclusions.type <> 1 ORDER BY htblassignexclusions.type");
            DicEventTypes = EventTypeController.GetClonedCachedEventTypes();
            DsTicketTypes = DB.ExecuteDataset("SELECT tickettypeid, typename, icon, color FROM htbltickettypes ORDER BY typename");
            DsShownClientRelations = DB.ExecuteDataset(@"SELECT tsysAssetRelationTypes.RelationTypeID, tsysAssetRelationTypes.Name, tsysAssetRelationTypes.RelationTypeIcon16 AS icon
                FROM htblshownclientrelations INNER JOIN tsysAssetRelationTypes ON tsysAssetRelationTypes.RelationTypeID = htblshownclientrelations.RelationTypeID
                ORDER BY tsysAssetRelationTypes.Name");
            DsSLAs = DB.ExecuteDataset("SELECT * FROM htblsla ORDER BY name");
            // the business hours are kept nowhere in the first commit (ShowDays.aspx draws its week and saves none)
            businesshours = null;
        }
    }
}
