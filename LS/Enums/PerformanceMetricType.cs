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
        Network_Link_Speed = 256,
        // the groups of counters that a performance scanning target scans (tblPerformanceCounterTargets.Metrics; 4095 is all)
        [System.ComponentModel.Description("Network")] OverallNetworkInfo = Network_Error | Network_Throughput | Network_Link_Speed,
        [System.ComponentModel.Description("CPU and memory")] Cpu = 512,
        [System.ComponentModel.Description("CPU and memory")] Memory = 512,
        [System.ComponentModel.Description("Disks and event log")] Disks = 1024,
        [System.ComponentModel.Description("Disks and event log")] EventLog = 1024,
        [System.ComponentModel.Description("Hardware")] Hardware = 2048
    }

    public static class PerformanceMetricTypeExtensions
    {
        /// <summary>The icon under images/ of a group of counters.</summary>
        public static string GetIcon(this PerformanceMetricType type)
        {
            switch (type)
            {
                case PerformanceMetricType.Hardware: return "hardware16.png";
                case PerformanceMetricType.OverallNetworkInfo: return "network.gif";
                case PerformanceMetricType.Cpu: return "cpu16.png";
                default: return "disk16.png";
            }
        }
    }
}
