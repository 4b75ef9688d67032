using System;

namespace LS.Enums
{
    /// <summary>
    /// The performance counters of an asset that the performance pages chart (tblPerformanceCountersScan.Metric).
    /// </summary>
    [Flags]
    public enum PerformanceMetricType : long
    {
        Unknown = 0,
        PerformanceProcessorLoad = 1,
        PerformanceMemory = 2,
        PerformanceLogicalDiskPercent = 4,
        PerformanceLogicalTimeAccess = 8,
        PerformanceLogicalIO = 16,
        PerformanceLogicalFree = 32,
        Network_Error = 64,
        Network_Throughput = 128,
        Network_Link_Speed = 256
    }
}
