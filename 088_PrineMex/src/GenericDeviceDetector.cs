/*
 * Flags an asset as an Apple mobile device when its manufacturer is blank or mentions apple, its
 * ping TTL is at most 64, and both port checks succeed.
 */
using System.Linq;
using PrineMex.Domain.Enums;
using PrineMex.Domain.Scanning;

internal sealed class GenericDeviceDetector
{
	public GenericDeviceDetector()
	{
	}

	public static bool IsAppleMobileDevice(IScanningAsset asset)
	{
		return (string.IsNullOrEmpty(asset.Manufacturer) || asset.Manufacturer.ToLowerInvariant().Contains("apple")) && ((asset.PingTTL <= 64 || asset.PingTTL == 0) && asset.PortScanner.CheckOpenPortTcp(62078) && asset.PortScanner.CheckOpenPortUdp(5353, 0));
	}
}
