using Ralvorix.EF.Toolkit;
using PrineMex.Domain.Scanning;
using PrineMex.Utilities.Credentials;

namespace PrineMex.IBL
{
    /// <summary>
    /// The XenServer management API scan of a Citrix pool.
    /// </summary>
    public interface ICitrixScanning
    {
        void ScanXenserver(IScanningAsset myDevice, KeyRing credentials);
        void SetPoolLastTried(string ipAddress, IDbContext dbContext);
    }
}
