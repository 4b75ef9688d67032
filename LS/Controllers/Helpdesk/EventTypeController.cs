/*
 * Reads every event type row into a new EventType keyed by its type id, so each call queries the
 * table and returns objects no other caller holds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LS.Models.Helpdesk;

namespace LS.Controllers.Helpdesk
{
    /// <summary>The calendar's event types (htbleventtypes).</summary>
    public static class EventTypeController
    {
        public static Dictionary<int, EventType> GetClonedCachedEventTypes()
        {
            // Nothing is filtered or ordered, and ToDictionary throws if two rows share a typeid.
            return DB.ExecuteDataset("SELECT typeid, name, color, isdefault FROM htbleventtypes").Rows.Cast<DataRow>()
                .Select(row => new EventType
                {
                    EventTypeID = Convert.ToInt32(row["typeid"]),
                    Name = row["name"].ToString(),
                    Color = row["color"].ToString(),
                    IsDefault = Convert.ToBoolean(row["isdefault"])
                }).ToDictionary(type => type.EventTypeID);
        }
    }
}
