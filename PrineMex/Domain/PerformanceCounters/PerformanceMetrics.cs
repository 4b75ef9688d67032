using System;

namespace PrineMex.Domain.PerformanceCounters
{
    /// <summary>
    /// The performance counters to scan, as flags (4095 is all of them).
    /// </summary>
    [Flags]
    public enum PerformanceMetrics : long
    {
        All = 4095
    }
}
