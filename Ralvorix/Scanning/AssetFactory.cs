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

        public T Create<T>() where T : ScanningAsset, new()
        {
            return new T();
        }
    }
}
