/*
 * Reads every ticket source, in source id order, into a new HDSource keyed by its id, so each call
 * queries the table and returns objects no other caller holds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LS.Models.Helpdesk;

namespace LS.Controllers.Helpdesk
{
    /// <summary>Where tickets come from (htblsource).</summary>
    public static class HDSourceController
    {
        public static Dictionary<int, HDSource> GetClonedCachedSources()
        {
            // ToString on the text columns turns a null name, icon or description into an empty
            // string.
            return DB.ExecuteDataset("SELECT sourceid, name, icon, description FROM htblsource ORDER BY sourceid").Rows.Cast<DataRow>()
                .Select(row => new HDSource { SourceID = Convert.ToInt32(row["sourceid"]), Name = row["name"].ToString(), Icon = row["icon"].ToString(), Description = row["description"].ToString() })
                .ToDictionary(source => source.SourceID);
        }
    }
}
