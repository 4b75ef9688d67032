/*
 * Loads the ticket priorities into a dictionary keyed by priority number. The listing and the
 * single lookup both call GetPriorities, so each call runs the query again and builds a new
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LS.Models.Helpdesk;

namespace LS.Controllers.Helpdesk
{
    /// <summary>The ticket priorities (htblpriorities).</summary>
    public static class PriorityController
    {
        internal static Dictionary<int, Priority> GetPriorities()
        {
            return DB.ExecuteDataset("SELECT priority, name, color FROM htblpriorities ORDER BY priority").Rows.Cast<DataRow>()
                .Select(row => new Priority { PriorityID = Convert.ToInt32(row["priority"]), Name = row["name"].ToString(), Color = row["color"].ToString() })
                .ToDictionary(priority => priority.PriorityID);
        }

        public static Dictionary<int, Priority> GetClonedCachedPriorities()
        {
            return GetPriorities();
        }

        public static Priority GetCachedPriority(int priorityId)
        {
            Priority priority;
            // TryGetValue leaves priority null for an unknown id, so the caller gets null rather
            // than an exception; for example, id 9 with no such row returns null.
            GetPriorities().TryGetValue(priorityId, out priority);
            return priority;
        }
    }
}
