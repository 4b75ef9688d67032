using System;

namespace PrineMex.Domain.PerformanceCounters
{
    /// <summary>
    /// The performance counters to scan, as flags (4095 is all of them): each counter as the web console's charts number
    /// it (LS.Enums.PerformanceMetricType, tblPerformanceCountersScan.Metric), and the groups that a target chooses them by.
    /// </summary>
    [Flags]
    public enum PerformanceMetrics : long
    {
        PerformanceProcessorLoad = 1,
        PerformanceMemory = 2,
        PerformanceLogicalDiskPercent = 4,
        PerformanceLogicalTimeAccess = 8,
        PerformanceLogicalIO = 16,
        PerformanceLogicalFree = 32,
        Network_Error = 64,
        Network_Throughput = 128,
        Network_Link_Speed = 256,
        Cpu = 512,
        Disks = 1024,
        All = 4095
    }
}
