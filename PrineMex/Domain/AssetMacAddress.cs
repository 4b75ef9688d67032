using PrineMex.Domain.Enums;

namespace PrineMex.Domain
{
    /// <summary>
    /// A MAC address of an asset (tblassetMacAddress), and the scan types that last found it.
    /// </summary>
    public class AssetMacAddress
    {
        public int AssetID { get; set; }
        public string Mac { get; set; }
        public System.DateTime LastChanged { get; set; }
        public ScannedBy FoundByLastScanTypeBitmask { get; set; }
    }
}
