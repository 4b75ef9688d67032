using System;

namespace PrineMex.Domain.PerformanceCounters
{
    /// <summary>
    /// The last run of a performance counter target on one scanning server
    /// (tblPerformanceCounterTargetScans).
    /// </summary>
    public class PerformanceCounterTargetScan
    {
        public int PerformanceCounterTargetId { get; set; }
        public string ScanServer { get; set; }
        public string ErrorText { get; set; }
        public DateTime? Lastscanned { get; set; }
    }
}
