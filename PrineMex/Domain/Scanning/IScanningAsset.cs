using System;
using System.Collections.Generic;
using PrineMex.BL.DatabaseCache;
namespace PrineMex.Domain.Scanning
{
    /// <summary>
    /// An asset as a scanner sees it.
    /// </summary>
    public partial interface IScanningAsset
    {
        string AssetName { get; set; }
        string AssetUnique { get; set; }
        string Domain { get; set; }
        string IpAddress { get; set; }
        int AssetIdNumeric { get; set; }
        bool StopScanning { get; set; }
        Dictionary<string, TsysWaitTimeCachedRow> TblWaitTime { get; }
        Dictionary<int, SectionLastScan> SectionLastScannedTimes { get; }
        /// <summary>When the scanned user logged on, as the scan reports it.</summary>
        DateTime LoggedOn { get; set; }
    }
}
