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
    }
}
