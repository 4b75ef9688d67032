using System;
using System.Collections.Generic;
using System.Linq;

namespace PrineMex.Domain.PerformanceCounters
{
    /// <summary>
    /// A schedule of performance counter scans (tblPerformanceCounterTargets): the assets of a
    /// report, an asset group or a list, scanned while Enabled, every Interval minutes (as the web console sets them).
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
        public int Interval { get; set; }
        public bool Enabled { get; set; }
        public List<PerformanceCounterTargetAsset> PerformanceCounterTargetAssets { get; set; } = new List<PerformanceCounterTargetAsset>();
        public List<PerformanceCounterTargetScan> PerformanceCounterTargetScans { get; set; } = new List<PerformanceCounterTargetScan>();

        /// <summary>
        /// Due while enabled once its interval has passed since the server last ran it.
        /// </summary>
        public bool IsScanNow(string scanServer, DateTime now)
        {
            DateTime? lastScanned = PerformanceCounterTargetScans.FirstOrDefault(e => string.Equals(e.ScanServer, scanServer, StringComparison.InvariantCultureIgnoreCase))?.Lastscanned;
            return Enabled && (!lastScanned.HasValue || now >= lastScanned.Value.AddMinutes(Interval));
        }
    }
}
