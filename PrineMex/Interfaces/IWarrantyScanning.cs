using System.Data;
using PrineMex.Domain.Scanning;

namespace PrineMex.Interfaces
{
    /// <summary>
    /// The warranty lookup of assets by manufacturer and serial number.
    /// </summary>
    public interface IWarrantyScanning
    {
        void AddAssetIfNeeded(IScanningAsset asset, IDbConnection connection);
        void StartScanning();
    }
}
