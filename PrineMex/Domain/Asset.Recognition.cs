/*
 * Adds Asset's recognition fields: a MAC address list that starts empty rather than null, plus the
 * OS code, version and build number.
 */
using System.Collections.Generic;

namespace PrineMex.Domain
{
    public partial class Asset
    {
        public List<AssetMacAddress> AssetMacAddresses { get; set; } = new List<AssetMacAddress>();
        public string OScode { get; set; }
        public string Version { get; set; }
        public string BuildNumber { get; set; }
    }
}
