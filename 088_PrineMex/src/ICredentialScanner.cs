/*
 * Scans one asset by trying each supplied credential, using both a raw connection and a database
 * context, with flags for manual and forced scans.
 */
using System.Collections.Generic;
using System.Data;
using Ralvorix.EF.Toolkit;
using PrineMex.Domain.Scanning;
using PrineMex.Utilities.Credentials;

internal interface ICredentialScanner
{
    void ScanSnmp(ScanningAsset scanningAsset, IEnumerable<ICredential> credentials, IDbConnection connection, IDbContext dbContext, bool windowsCheck, bool alreadyScanned);
    void ScanWithCredentials(ScanningAsset scanningAsset, IEnumerable<ICredential> credentials, IDbConnection connection, IDbContext dbContext, bool manualScan, bool forceScan);
}
