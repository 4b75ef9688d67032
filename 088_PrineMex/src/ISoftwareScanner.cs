/*
 * Adds or removes one software entry on an asset, or gathers a read-only list of pushed software
 * into a result. Every call runs against the database connection the caller passes in.
 */
using System.Collections.Generic;
using System.Data;
using PrineMex.Domain.Scanning;
using PrineMex;

internal interface ISoftwareScanner
{
    void RemoveSoftware(IScanningAsset scanningAsset, string software, IDbConnection connection);
    void AddSoftware(IScanningAsset scanningAsset, string software, IDbConnection connection);
    HandleSoftwareResult CollectSoftwareResults(IScanningAsset scanningAsset, IReadOnlyCollection<PushScanningSoftware> softwareList, IDbConnection connection);
}
