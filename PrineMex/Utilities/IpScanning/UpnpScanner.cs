using PrineMex.BL;
using PrineMex.Domain.Scanning;
using PrineMex.IBL;

namespace PrineMex.Utilities.IpScanning
{
    /// <summary>
    /// The UPnP scan of one device: an SSDP search sent to it alone (SsdpProbe).
    /// </summary>
    public static class UpnpScanner
    {
        public static void ScanUpnp(ScanningAsset asset, IScanConfig config, ISsdpDiscovery ssdpDiscovery, ref bool upnpFound)
        {
            upnpFound = new SsdpProbe(asset.IpAddress).Probe(asset, ssdpDiscovery);
        }
    }
}
