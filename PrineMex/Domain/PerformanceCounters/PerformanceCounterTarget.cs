using System;
using System.Collections.Generic;
using System.Linq;

namespace PrineMex.Domain.PerformanceCounters
{
    /// <summary>
    /// A schedule of performance counter scans (tblPerformanceCounterTargets): the assets of a
    /// report, an asset group or a list, on the days of DaysOfWeek (bit 0 Sunday) from StartTime
    /// (minutes after midnight).
    /// </summary>
    public class PerformanceCounterTarget
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public TargetGroupType TargetGroupType { get; set; }
        public string ReportQuery { get; set; }
        public int? AssetGroupId { get; set; }
        public AssetGroup AssetGroup { get; set; }
        public long? Metrics { get; set; }
        public int DaysOfWeek { get; set; }
        public int StartTime { get; set; }
        public List<PerformanceCounterTargetAsset> PerformanceCounterTargetAssets { get; set; } = new List<PerformanceCounterTargetAsset>();
        public List<PerformanceCounterTargetScan> PerformanceCounterTargetScans { get; set; } = new List<PerformanceCounterTargetScan>();

        /// <summary>
        /// Due on a scheduled day once its start time has passed, unless the server ran it since.
        /// </summary>
        public bool IsScanNow(string scanServer, DateTime now)
        {
            DateTime start = now.Date.AddMinutes(StartTime);
            DateTime? lastScanned = PerformanceCounterTargetScans.FirstOrDefault(e => string.Equals(e.ScanServer, scanServer, StringComparison.InvariantCultureIgnoreCase))?.Lastscanned;
            return (DaysOfWeek & (1 << (int)now.DayOfWeek)) != 0 && now >= start && (!lastScanned.HasValue || lastScanned.Value < start);
        }
    }
}
