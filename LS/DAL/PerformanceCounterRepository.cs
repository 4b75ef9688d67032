/*
 * Reads an asset's stored counter values for one metric and the chart interval per metric, and
 * saves that interval. Every query sends the metric enum as a long.
 */
using System;
using System.Data;
using LS.Enums;

namespace LS.DAL
{
    /// <summary>
    /// The performance counters that the scanning service stores for an asset (tblPerformanceCountersScan: one row per
    /// metric, counter instance and scan) and the interval each metric's chart shows (tsysPerformanceChartSettings).
    /// </summary>
    public class PerformanceCounterRepository
    {
        public DataTable GetScans(int assetId, PerformanceMetricType metric, DateTime from)
        {
            // Rows are sorted by Identifier then ScanDateTime, so each counter instance's values
            // come together in time order. Only scans at or after from are included.
            return DB.ExecuteDataset(@"SELECT Identifier, ScanDateTime, Value FROM tblPerformanceCountersScan
WHERE AssetId = @assetId AND Metric = @metric AND ScanDateTime >= @from ORDER BY Identifier, ScanDateTime",
                DB.NewDBParameter("@assetId", assetId), DB.NewDBParameter("@metric", (long)metric), DB.NewDBParameter("@from", from));
        }

        public DateTime? GetLastScan(int assetId, PerformanceMetricType metric)
        {
            object last = DB.ExecuteScalar("SELECT MAX(ScanDateTime) FROM tblPerformanceCountersScan WHERE AssetId = @assetId AND Metric = @metric",
                DB.NewDBParameter("@assetId", assetId), DB.NewDBParameter("@metric", (long)metric));
            // MAX over no rows gives NULL, so an asset with no scans of the metric gets null.
            return last == null || last == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(last);
        }

        public int? GetChartInterval(PerformanceMetricType metric)
        {
            object interval = DB.ExecuteScalar("SELECT ChartInterval FROM tsysPerformanceChartSettings WHERE Metric = @metric", DB.NewDBParameter("@metric", (long)metric));
            // A missing settings row and a NULL interval both give null.
            return interval == null || interval == DBNull.Value ? (int?)null : Convert.ToInt32(interval);
        }

        public void UpdateChartInterval(PerformanceMetricType metric, int interval)
        {
            IDbDataParameter[] parameters = { DB.NewDBParameter("@metric", (long)metric), DB.NewDBParameter("@interval", interval) };
            // Updates the metric's row and, when the update touched no row, inserts one with the
            // same values.
            if (DB.ExecuteNonQuery("UPDATE tsysPerformanceChartSettings SET ChartInterval = @interval WHERE Metric = @metric", parameters) == 0)
                DB.ExecuteNonQuery("INSERT INTO tsysPerformanceChartSettings (Metric, ChartInterval) VALUES (@metric, @interval)", parameters);
        }
    }
}
