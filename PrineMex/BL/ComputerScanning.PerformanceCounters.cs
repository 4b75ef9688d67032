/*
 * The performance counter scan of a queued computer (ScanMethod.PerformanceCounters): the counters of
 * the metrics that its target chose, read from Windows' formatted performance classes through the
 * computer's WMI connection, in the units that the web console's charts show.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Management;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain.PerformanceCounters;
using PrineMex.Domain.Scanning;
using PrineMex.Utilities;

namespace PrineMex.BL
{
    public partial class ComputerScanning
    {
        private const string Processor = "Win32_PerfFormattedData_PerfOS_Processor", Memory = "Win32_PerfFormattedData_PerfOS_Memory",
            LogicalDisk = "Win32_PerfFormattedData_PerfDisk_LogicalDisk", NetworkInterface = "Win32_PerfFormattedData_Tcpip_NetworkInterface";

        /// <summary>
        /// Each counter: its metric, the group that chooses it besides its own flag, its class and its value in the
        /// chart's unit (%, ms, IO/s, errors, Mbps).
        /// </summary>
        private static readonly (PerformanceMetrics Metric, PerformanceMetrics Group, string WmiClass, Func<IDictionary<string, object>, double> Value)[] Counters =
        {
            (PerformanceMetrics.PerformanceProcessorLoad, PerformanceMetrics.Cpu, Processor, i => Counter(i, "PercentProcessorTime")),
            (PerformanceMetrics.PerformanceMemory, PerformanceMetrics.Cpu, Memory, i => Counter(i, "PercentCommittedBytesInUse")),
            (PerformanceMetrics.PerformanceLogicalDiskPercent, PerformanceMetrics.Disks, LogicalDisk, i => Counter(i, "PercentDiskTime")),
            (PerformanceMetrics.PerformanceLogicalTimeAccess, PerformanceMetrics.Disks, LogicalDisk, i => Counter(i, "AvgDisksecPerTransfer") * 1000),
            (PerformanceMetrics.PerformanceLogicalIO, PerformanceMetrics.Disks, LogicalDisk, i => Counter(i, "DiskTransfersPersec")),
            (PerformanceMetrics.PerformanceLogicalFree, PerformanceMetrics.Disks, LogicalDisk, i => Counter(i, "PercentFreeSpace")),
            (PerformanceMetrics.Network_Error, 0, NetworkInterface, i => Counter(i, "PacketsReceivedErrors") + Counter(i, "PacketsOutboundErrors")),
            (PerformanceMetrics.Network_Throughput, 0, NetworkInterface, i => Counter(i, "BytesTotalPersec") * 8 / 1000000),
            (PerformanceMetrics.Network_Link_Speed, 0, NetworkInterface, i => Counter(i, "CurrentBandwidth") / 1000000)
        };

        private static double Counter(IDictionary<string, object> instance, string name) => Convert.ToDouble(instance[name], CultureInfo.InvariantCulture);

        /// <summary>
        /// Reads the chosen counters from the classes of the asset's connected WMI scope.
        /// </summary>
        public void ScanPerformanceCounters(ScanningAsset asset, IDbConnection conn)
        {
            using (var wmiObjects = new ManagementObjectDisposer())
            {
                WritePerformanceCounters(asset, wmiClass => wmiObjects.Get("SELECT * FROM " + wmiClass, asset.WmiInfo.OmsWMI)
                    .Select(o => o.Properties.Cast<PropertyData>().ToDictionary(p => p.Name, p => p.Value)).ToList(), conn);
            }
        }

        /// <summary>
        /// Writes a row of tblPerformanceCountersScan for each chosen counter and each instance of its class (the
        /// instance's Name, empty for a class of one), then stamps the asset's performance counter scan.
        /// </summary>
        public void WritePerformanceCounters(ScanningAsset asset, Func<string, IEnumerable<IDictionary<string, object>>> instancesOf, IDbConnection conn)
        {
            DateTime now = dateTimeService.GetDatabaseDateTime();
            foreach (var wmiClass in Counters.Where(c => (asset.PerformanceMetrics & (c.Metric | c.Group)) != 0).GroupBy(c => c.WmiClass))
            {
                foreach (IDictionary<string, object> instance in instancesOf(wmiClass.Key))
                {
                    foreach (var counter in wmiClass)
                    {
                        DB.Instance.ExecuteNonQuery(conn, "INSERT INTO tblPerformanceCountersScan (AssetId, Metric, Identifier, Value, ScanDateTime) VALUES (@assetid, @metric, @identifier, @value, @now)",
                            DB.Instance.NewDBParameter("@assetid", asset.AssetIdNumeric), DB.Instance.NewDBParameter("@metric", (long)counter.Metric),
                            DB.Instance.NewDBParameter("@identifier", Convert.ToString(instance.TryGetValue("Name", out object name) ? name : null)),
                            DB.Instance.NewDBParameter("@value", counter.Value(instance)), DB.Instance.NewDBParameter("@now", now));
                    }
                }
            }

            WriteLastPerformanceScan(asset, conn);
        }
    }
}
