using PrineMex.Domain.Wmi;

namespace PrineMex.Domain.Scanning
{
    public partial class ScanningAsset
    {
        public string AssetID { get; set; }
        /// <summary>The name or address by which the asset is reached.</summary>
        public string ScanDestination { get; set; }
        public AssetWmiInfo WmiInfo { get; set; } = new AssetWmiInfo();
        public bool IsPreWindowsVista { get; set; }
    }
}
