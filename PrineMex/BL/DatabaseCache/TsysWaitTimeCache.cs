/*
 * The scan intervals of tsysWaitTime by their config code, read again on Update.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain;
using PrineMex.Utilities;

namespace PrineMex.BL.DatabaseCache
{
    /// <summary>
    /// This class keeps its rows in memory between calls. Both getters return only what the last
    /// Update read, so each returns nothing until Update has run once.
    /// </summary>
    public class TsysWaitTimeCache
    {
        /// <summary>
        /// Update replaces the whole dictionary and never edits it, so a caller that took the old
        /// one keeps seeing it unchanged.
        /// </summary>
        private Dictionary<int, TsysWaitTimeCachedRow> rows = new Dictionary<int, TsysWaitTimeCachedRow>();

        public TsysWaitTimeCachedRow GetData(int id)
        {
            // An unknown config code gives null rather than an exception.
            return rows.TryGetValue(id, out var row) ? row : null;
        }

        public IEnumerable<TsysWaitTimeCachedRow> GetData()
        {
            return rows.Values;
        }

        public void Update(IDbConnection connection)
        {
            // Runs on the caller's connection and does not dispose it.
            using (DataTable table = DB.Instance.ExecuteDataset(connection, "SELECT CFGCode, CFGname, WaitDays, Mode, Trackchanges FROM tsysWaitTime"))
            {
                // ToDictionary throws on a repeated CFGCode. The field is assigned only after the
                // dictionary is built, so a failed Update leaves the old rows in place.
                // Trackchanges is tested for DBNull first, so a null stays null.
                rows = table.Rows.Cast<DataRow>().Select(row => new TsysWaitTimeCachedRow
                {
                    Id = Utils.FixDbNull<int>(row["CFGCode"]),
                    Name = Utils.FixDbNull<string>(row["CFGname"]),
                    WaitDays = Utils.FixDbNull<int>(row["WaitDays"]),
                    Mode = (ScanItemMode)Utils.FixDbNull<int>(row["Mode"]),
                    Trackchanges = row["Trackchanges"] is System.DBNull ? (bool?)null : Utils.FixDbNull<bool>(row["Trackchanges"])
                }).ToDictionary(row => row.Id);
            }
        }
    }
}
