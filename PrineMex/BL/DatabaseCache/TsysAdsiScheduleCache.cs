/*
 * Reads this server's enabled directory-scan schedules into row objects. Every call opens a fresh
 * connection, so nothing is held between calls. GetData reads tsysAdsischedule. Read serves any
 * table with the same columns and builds the row subtype it is asked for.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PrineMex.DL.Infrastructure;
using PrineMex.Utilities;

namespace PrineMex.BL.DatabaseCache
{
    /// <summary>
    /// The directory-scan schedules of this server, read from tsysAdsischedule on each GetData.
    /// </summary>
    public class TsysAdsiScheduleCache
    {
        private readonly IScanConfig scanConfig;

        public TsysAdsiScheduleCache(IScanConfig scanConfig)
        {
            this.scanConfig = scanConfig;
        }

        public IEnumerable<TsysAdsiScheduleCachedRow> GetData()
        {
            return Read<TsysAdsiScheduleCachedRow>(scanConfig, "tsysAdsischedule");
        }

        /// <summary>
        /// The enabled rows of this server in a schedule table laid out as tsysAdsischedule (the web console's scanning
        /// targets switch them on and off).
        /// </summary>
        internal static List<T> Read<T>(IScanConfig scanConfig, string scheduleTable) where T : TsysAdsiScheduleCachedRow, new()
        {
            // Rows are filtered to this server's name and to Enabled = 1, so disabled schedules
            // never reach the caller.
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            using (DataTable table = DB.Instance.ExecuteDataset(connection, "SELECT ScheduleID, ScanTarget, NetbiosDomain, ScanType, ScanNow, LastScanned, IntervalMinutes FROM " + scheduleTable + " WHERE Servername = @servername AND Enabled = 1",
                       DB.Instance.NewDBParameter("@servername", scanConfig.ThisServer)))
            {
                // ToList runs inside the using blocks, so every row is read before the table and
                // connection are disposed. A null LastScanned or IntervalMinutes becomes null.
                // IsScheduledNow treats a null LastScanned as due and a null interval as never due
                // by time. IntervalMinutes 90 becomes a 90-minute TimeSpan.
                return table.Rows.Cast<DataRow>().Select(row => new T
                {
                    Id = Utils.FixDbNull<int>(row["ScheduleID"]),
                    ScanTarget = Utils.FixDbNull<string>(row["ScanTarget"]),
                    NetbiosDomain = Utils.FixDbNull<string>(row["NetbiosDomain"]),
                    ScanType = Utils.FixDbNull<int>(row["ScanType"]),
                    ScanNow = Utils.FixDbNull<bool>(row["ScanNow"]),
                    LastScanned = row["LastScanned"] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(row["LastScanned"]),
                    Interval = row["IntervalMinutes"] == DBNull.Value ? (TimeSpan?)null : TimeSpan.FromMinutes(Convert.ToInt32(row["IntervalMinutes"]))
                }).ToList();
            }
        }
    }
}
