/*
 * Reads the agents' teams, sorted by name, into a new dictionary keyed by team id on every call; a
 * NULL name or color becomes an empty string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LS.Models.Helpdesk;

namespace LS.Controllers.Helpdesk
{
    /// <summary>The agents' teams (htblteams).</summary>
    public static partial class TeamController
    {
        public static Dictionary<int, Team> GetClonedCachedTeams()
        {
            return DB.ExecuteDataset("SELECT teamid, teamname, color FROM htblteams ORDER BY teamname").Rows.Cast<DataRow>()
                .Select(row => new Team { TeamID = Convert.ToInt32(row["teamid"]), Name = row["teamname"].ToString(), Color = row["color"].ToString() })
                .ToDictionary(team => team.TeamID);
        }
    }
}
