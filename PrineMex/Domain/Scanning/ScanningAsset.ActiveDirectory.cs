using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.Credentials;

namespace PrineMex.Domain.Scanning
{
    public partial class ScanningAsset
    {
        public AssetTypes AssetType { get; set; }
        /// <summary>The credentials to scan the asset with, in the order they are tried.</summary>
        public KeyRing Credentials { get; } = new KeyRing();
        public string FQDN { get; set; }
        /// <summary>The directory container (OU=...,DC=...) of the asset's computer object.</summary>
        public string OU { get; set; }
    }
}
