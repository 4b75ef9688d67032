using System.Data;
using PrineMex.Domain.Scanning;

namespace PrineMex.IBL.Credentials
{
    /// <summary>
    /// Stores which credentials a scan tried and which worked.
    /// </summary>
    public interface IScannedCredentialsManager
    {
        void SaveScannedCredentials(ScanningAsset asset, IDbConnection conn);
        /// <summary>
        /// Records that the asset was scanned by what the type names (an agent or LsPush) instead
        /// of a stored credential.
        /// </summary>
        void SaveCustomScannedCredential(ScanningAsset asset, string type, IDbConnection conn);
    }
}
