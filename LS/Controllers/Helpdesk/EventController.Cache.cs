/*
 * Builds the calendar's undeleted events, keyed by id. It reads their ids in date order, loads
 * each through GetCachedEvent with its own query, and drops any that come back null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LS.Models.Helpdesk;

namespace LS.Controllers.Helpdesk
{
    public static partial class EventController
    {
        /// <summary>All calendar events that aren't deleted.</summary>
        public static Dictionary<int, Event> GetClonedCachedEvents()
        {
            return DB.ExecuteDataset("SELECT scheduleid FROM htblschedule WHERE deleted = 0 ORDER BY [date]").Rows.Cast<DataRow>()
                .Select(row => GetCachedEvent(Convert.ToInt32(row["scheduleid"]))).Where(ev => ev != null).ToDictionary(ev => ev.EventID);
        }
    }
}
