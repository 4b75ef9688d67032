using System.Data;
using PrineMex.Domain.Scanning;

namespace PrineMex.IBL
{
    /// <summary>
    /// The history of the scans of each asset.
    /// </summary>
    public interface IScanHistory
    {
        void LogScan(ScanningAsset scanningAsset, IDbConnection connection);
    }
}
