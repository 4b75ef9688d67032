using System.ComponentModel;

namespace LS.Enums
{
    /// <summary>What scanned an asset (tblIndirectScan.ScannedById): an indirect scan reads a guest through its Hyper-V host.</summary>
    public enum ScannedBy
    {
        Unknown = 0,
        ServiceItself = 1,
        Schedule = 2,
        SubnetScan = 4,
        AssetRadar = 8,
        [Description("Hyper-V")]
        Indirect = 16
    }
}
