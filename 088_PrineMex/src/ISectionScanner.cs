/*
 * Scans one named section of an asset through the caller's connection.
 */
using System.Data;
using PrineMex.Domain.Scanning;

internal interface ISectionScanner
{
    void ScanSection(ScanningAsset scanningAsset, string section, IDbConnection connection);
}
