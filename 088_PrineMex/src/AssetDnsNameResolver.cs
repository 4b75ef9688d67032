/*
 * Resolves an asset's DNS name from its IP address, skipping the scan server's own name.
 */
using PrineMex.Domain.Scanning;
using PrineMex.Utilities.IpAddresses;

internal static class AssetDnsNameResolver
{
	public static string GetDnsName(IScanningAsset asset)
	{
		if (asset.AlreadyCheckedDnsName)
		{
			return asset.DNSName;
		}

		string dnsName = IpTools.GetDnsNameForIpAddressExcludeScanServerName(asset.IpAddress, ServiceStart.ScanConfig.ThisServer);
		// Set only after the lookup returns, so a throwing lookup leaves the asset unchecked.
		asset.AlreadyCheckedDnsName = true;
		return dnsName;
	}
}
