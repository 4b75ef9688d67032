/*
 * Maps the ticket states table to State objects keyed by state id. GetCachedState and
 * GetClonedCachedStates both go through GetCachedStates, which runs the query on every call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LS.Models.Helpdesk;

namespace LS.Controllers.Helpdesk
{
    /// <summary>The ticket states (htblticketstates).</summary>
    public static class StateController
    {
        public static Dictionary<int, State> GetCachedStates()
        {
            // isdefault and replacementid are converted without a NULL check, so a NULL in either
            // column throws; a NULL statename or color becomes an empty string.
            return DB.ExecuteDataset("SELECT ticketstateid, statename, color, isdefault, replacementid FROM htblticketstates ORDER BY ticketstateid")
                .Rows.Cast<DataRow>().Select(row => new State
                {
                    StateID = Convert.ToInt32(row["ticketstateid"]),
                    Name = row["statename"].ToString(),
                    Color = row["color"].ToString(),
                    IsDefault = Convert.ToBoolean(row["isdefault"]),
                    ReplacementID = Convert.ToInt32(row["replacementid"])
                }).ToDictionary(state => state.StateID);
        }

        public static State GetCachedState(int stateId)
        {
            State state;
            // An id not in the table leaves state null, and that null is returned.
            GetCachedStates().TryGetValue(stateId, out state);
            return state;
        }

        public static Dictionary<int, State> GetClonedCachedStates()
        {
            return GetCachedStates();
        }
    }
}
