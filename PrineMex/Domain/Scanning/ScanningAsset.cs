using System;
using System.Collections.Generic;
using PrineMex.BL.DatabaseCache;
using PrineMex.Domain.Enums;
using PrineMex.Domain.PerformanceCounters;
using PrineMex.Utilities.BaseClasses;

namespace PrineMex.Domain.Scanning
{
    /// <summary>
    /// An asset on its way through the scan queues and the scanners.
    /// </summary>
    public partial class ScanningAsset : IScanningAsset
    {
        public string AssetName { get; set; }
        public string AssetUnique { get; set; }
        public string Domain { get; set; }
        public string IpAddress { get; set; }
        /// <summary>AssetID as a number (0 while the asset has none).</summary>
        public int AssetIdNumeric { get => int.TryParse(AssetID, out var id) ? id : 0; set => AssetID = value.ToString(); }
        public bool StopScanning { get; set; }
        public Dictionary<string, TsysWaitTimeCachedRow> TblWaitTime { get; set; } = new Dictionary<string, TsysWaitTimeCachedRow>();
        public Dictionary<int, SectionLastScan> SectionLastScannedTimes { get; set; }
        public ScanMethod ScanMethod { get; set; }
        public string ScanMethodDescription { get; set; }
        /// <summary>The counters that a performance counter scan (ScanMethod.PerformanceCounters) reads.</summary>
        public PerformanceMetrics PerformanceMetrics { get; set; }
        public DateTime LoggedOn { get; set; }
        public ScannedBy ScannedBy { get; set; }
        public bool ForceFullRescan { get; set; }

        public override string ToString()
        {
            return AssetUnique ?? AssetName;
        }
    }
}
