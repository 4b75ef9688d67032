/*
 * Finds, per asset, the latest scan in tblScanHistory made by the performance counters scan
 * method. Only assets in the given list are kept.
 */
using System;
using System.Collections.Generic;
using System.Data;
using PrineMex.IDL.PerformanceCounters;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.Data;

namespace PrineMex.DL.PerformanceCounters
{
    /// <summary>
    /// The performance counter scans in the scan history.
    /// </summary>
    public class PerformanceCountersScanRepository : IPerformanceCountersScanRepository
    {
        public Dictionary<int, DateTime> GetLastScanDateTimes(IList<int> assetIds, IDB db, IDbConnection connection)
        {
            // The HashSet makes each lookup cheap and collapses duplicate ids in the input.
            var ids = new HashSet<int>(assetIds);
            var result = new Dictionary<int, DateTime>();
            // The query groups every asset with such a scan, and the filter runs afterwards in
            // memory.
            using (DataTable table = db.ExecuteDataset(connection, "SELECT AssetID, MAX(ScanTime) AS Scanned FROM tblScanHistory WHERE ScanMethod = @method GROUP BY AssetID", db.NewDBParameter("@method", (int)ScanMethod.PerformanceCounters)))
            {
                foreach (DataRow row in table.Rows)
                {
                    int assetId = Convert.ToInt32(row["AssetID"]);
                    // Example: for ids 5, 5 and 9 with history rows for 5 and 7, the result holds
                    // only 5. An asset with no such scan is left out of the dictionary, not given
                    // a default date.
                    if (ids.Contains(assetId))
                    {
                        result[assetId] = Convert.ToDateTime(row["Scanned"]);
                    }
                }
            }

            return result;
        }
    }
}
