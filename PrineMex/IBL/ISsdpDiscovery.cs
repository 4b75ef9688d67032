using PrineMex.Domain;
using PrineMex.Domain.Scanning;

namespace PrineMex.IBL
{
    /// <summary>
    /// The SSDP (UPnP) discovery of devices on the network.
    /// </summary>
    public interface ISsdpDiscovery
    {
        bool FirstSsdpRun { get; set; }
        void DiscoverOnce(int timeoutSeconds);
        void WaitForFirstDiscovery();
        void CheckSsdp(IScanningAsset asset);
        void GetAssetInfo(IScanningAsset asset, SsdpDevice device);
    }
}
