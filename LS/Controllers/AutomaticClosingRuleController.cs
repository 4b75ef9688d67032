/*
 * Builds a new dictionary of automatic closing rules keyed by rule id on each call, from three
 * queries: first the rules ordered by name, then the ticket type ids linked to them, then the
 * ticket state ids linked to them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LS.Models.Helpdesk;

namespace LS.Controllers
{
    /// <summary>The rules that close tickets by themselves (htblautomaticclose) with their ticket types and states.</summary>
    public static class AutomaticClosingRuleController
    {
        public static Dictionary<int, AutomaticClosingRule> GetClonedCachedAutomaticClosingRules()
        {
            // ToDictionary throws if two rows share an autocloseid.
            Dictionary<int, AutomaticClosingRule> rules = DB.ExecuteDataset("SELECT autocloseid, name FROM htblautomaticclose ORDER BY name").Rows.Cast<DataRow>()
                .Select(row => new AutomaticClosingRule { AutoCloseID = Convert.ToInt32(row["autocloseid"]), Name = row["name"].ToString() })
                .ToDictionary(rule => rule.AutoCloseID);
            // Link rows whose rule id is not among the rules read are skipped. Only Add is called
            // on TicketTypes and TicketStates, so this relies on AutomaticClosingRule creating
            // those lists.
            foreach (DataRow row in DB.ExecuteDataset("SELECT autocloseid, tickettypeid FROM htblautomaticclosetickettypes").Rows)
                if (rules.ContainsKey(Convert.ToInt32(row["autocloseid"]))) rules[Convert.ToInt32(row["autocloseid"])].TicketTypes.Add(Convert.ToInt32(row["tickettypeid"]));
            foreach (DataRow row in DB.ExecuteDataset("SELECT autocloseid, ticketstateid FROM htblautomaticcloseticketstates").Rows)
                if (rules.ContainsKey(Convert.ToInt32(row["autocloseid"]))) rules[Convert.ToInt32(row["autocloseid"])].TicketStates.Add(Convert.ToInt32(row["ticketstateid"]));
            return rules;
        }
    }
}
