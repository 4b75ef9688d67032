using System.Data;
using PrineMex.Domain.Scanning;

namespace PrineMex.IBL.Linux
{
    /// <summary>
    /// Saves the Linux data of a scanned asset.
    /// </summary>
    public interface ILinuxScanningManager
    {
        void SaveLinuxInfo(ScanningAsset asset, IDbConnection conn);
    }
}
