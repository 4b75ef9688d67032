/*
 * Scans an asset either for one named section or across a list of monitors. Both calls take the
 * caller's open connection.
 */
using System.Collections.Generic;
using System.Data;
using PrineMex.Domain.Scanning;

internal interface IMonitorScanner
{
    void ScanSection(ScanningAsset scanningAsset, string section, IDbConnection connection);
    void ScanWithMonitors(List<PrineMex.Utilities.BaseClasses.Monitor> monitors, ScanningAsset scanningAsset, IDbConnection connection, bool manualScan, bool forceScan);
}
