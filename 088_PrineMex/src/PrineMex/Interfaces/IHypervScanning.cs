/*
 * Scans a host through the caller's connection and reports success as a bool. UpdateAsset then
 * applies the guest VM list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using PrineMex.Domain.HyperV;
using PrineMex.Domain.Scanning;

namespace PrineMex.Interfaces
{
    public interface IHypervScanning
    {
        bool ScanHyperV(ScanningAsset myScanningAsset, IDbConnection dbConnection);
        /// <summary>
        /// The start time is nullable, so callers may pass null when no scan start is known.
        /// </summary>
        void UpdateAsset(ScanningAsset hostScanningAsset, IDbConnection dbConnection, List<HyperVVmInfo> hypervGuestVmsInfo, DateTime? startCurrentHyperScan);
    }
}
