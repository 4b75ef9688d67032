/*
 * Builds the helpdesk agents anew on each call. Agents are joined to their users, and each one
 * gets its teams from htblagentteam.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LS.Models.Helpdesk;

namespace LS.Controllers.Helpdesk
{
    /// <summary>The helpdesk's agents (htblagents) with their users.</summary>
    public static class AgentController
    {
        public static Dictionary<int, Agent> GetClonedCachedAgents()
        {
            // The join drops agents without a user. Rows are ordered by the user's name, and each
            // user is read with ClientController.Read. A duplicate agentid would make ToDictionary
            // throw.
            Dictionary<int, Agent> agents = DB.ExecuteDataset(@"SELECT htblagents.agentid, htblagents.active, htblusers.* FROM htblagents
                INNER JOIN htblusers ON htblusers.userid = htblagents.userid ORDER BY htblusers.name").Rows.Cast<DataRow>()
                .Select(row => new Agent { AgentID = Convert.ToInt32(row["agentid"]), Active = Convert.ToBoolean(row["active"]), Client = ClientController.Read(row) })
                .ToDictionary(agent => agent.AgentID);
            Dictionary<int, Team> teams = TeamController.GetClonedCachedTeams();
            foreach (DataRow row in DB.ExecuteDataset("SELECT agentid, teamid FROM htblagentteam").Rows)
            {
                Agent agent;
                Team team;
                // A link whose agent or team is not found is skipped. The indexer means a repeated
                // link overwrites the team instead of throwing.
                if (agents.TryGetValue(Convert.ToInt32(row["agentid"]), out agent) && teams.TryGetValue(Convert.ToInt32(row["teamid"]), out team))
                    agent.Teams[team.TeamID] = team;
            }
            return agents;
        }

        public static Agent GetCachedAgent(int agentId)
        {
            Agent agent;
            // This builds every agent to return one of them. An unknown id leaves agent null.
            GetClonedCachedAgents().TryGetValue(agentId, out agent);
            return agent;
        }
    }
}
