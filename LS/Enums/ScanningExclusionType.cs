using System.ComponentModel;

namespace LS.Enums
{
    /// <summary>
    /// The kinds of scanning exclusion that the exclusions list shows (its Type, the numbers of <see cref="ExclusionType"/>;
    /// an IP exclusion of a range, start-end, is an IP range).
    /// </summary>
    public enum ScanningExclusionType
    {
        [Description("Asset name")] AssetName = 1,
        [Description("Domain or workgroup")] Domain = 2,
        [Description("Asset type")] AssetType = 3,
        [Description("IP Address")] IPAddress = 4,
        [Description("Windows event")] Scanmethod = 5,
        [Description("IP Range")] IPRange = 6,
        [Description("MAC Address")] MACAddress = 7
    }

    public static class ScanningExclusionTypeMethods
    {
        /// <summary>The icon under images/ of the kind of exclusion.</summary>
        public static string GetIcon(ScanningExclusionType type)
        {
            switch (type)
            {
                case ScanningExclusionType.AssetName: return "cok.png";
                case ScanningExclusionType.Domain: return "domain.gif";
                case ScanningExclusionType.AssetType: return "hub_16.png";
                case ScanningExclusionType.IPAddress:
                case ScanningExclusionType.IPRange: return "network.gif";
                case ScanningExclusionType.MACAddress: return "nic.png";
                default: return "setup.png";
            }
        }
    }
}
