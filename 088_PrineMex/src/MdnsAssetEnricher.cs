/*
 * Probes the asset's IP address for mDNS on port 5353 and, only when the probe succeeds, fills
 * asset fields from the reply. Existing non-empty name, manufacturer, serial number and model are
 * kept, while asset type, DNS-SD services and debug output are replaced.
 */
using System.Net;
using PrineMex.Utilities.BaseClasses;
using PrineMex.BaseClasses;
using PrineMex.Domain.Scanning;
using PrineMex.BL;

internal static class MdnsAssetEnricher
{
    public static void EnrichFromMdns(IScanningAsset asset, IScanConfig scanConfig)
    {
        // IPAddress.Parse throws if IpAddress is null or not an address, and nothing here catches
        // it.
        var mdns = new BonjourScanner(IPAddress.Parse(asset.IpAddress), 5353);

        if (!mdns.Scan(2, false, 1))
        {
            return;
        }

        // A Linux result never overwrites the asset type.
        if (mdns.GetResult().GetAssetType() != AssetTypes.Linux)
        {
            asset.AssetType = mdns.GetResult().GetAssetType();
        }

        asset.AssetName = GetValue(asset.AssetName, mdns.GetResult().GetHostname());
        asset.DnsSdServices = mdns.GetServices();
        asset.Manufacturer = GetValue(asset.Manufacturer, mdns.GetResult().GetManufacturer());
        asset.SerialNumber = GetValue(asset.SerialNumber, mdns.GetResult().GetSerialNumber());
        asset.Model = GetValue(asset.Model, mdns.GetResult().GetModel());
        foreach (string mdnsMacAddress in mdns.GetResult().GetMacAddresses())
        {
            asset.MacAddresses.AddLast(mdnsMacAddress);
        }

        if (mdns.GetResult().GetMacAddresses().Count > 0 && string.IsNullOrEmpty(asset.Manufacturer))
        {
            asset.Manufacturer = HardwareScanners.GetManufacturerByMacAddress(mdns.GetResult().GetMacAddresses()[0].ToUpperInvariant(), scanConfig);
        }

        asset.DebugInfo.CustDNSSDOutput = ExtraDebugInfoEx.SetDebugField(asset.DebugInfo.CustDNSSDOutput, mdns.GetOutput(), scanConfig);
    }

    /// <summary>
    /// Example: an empty AssetName with hostname printer1 becomes printer1, while PC1 stays PC1.
    /// </summary>
    private static string GetValue(string assetValue, string mdnsValue)
    {
        return string.IsNullOrEmpty(assetValue) ?
            mdnsValue
            : assetValue;
    }
}
