using PrineMex.Domain.Scanning;

namespace Ralvorix.Scanning
{
    /// <summary>
    /// Makes the assets that enter the scan queues.
    /// </summary>
    public class AssetFactory : IAssetFactory
    {
        public ScanningAsset Create()
        {
            return new ScanningAsset();
        }
    }
}
