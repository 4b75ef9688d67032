using System.ComponentModel;

namespace LS.Enums
{
    /// <summary>What scanned an asset (tblIndirectScan.ScannedById): an indirect scan reads a guest through its Hyper-V host; the values are the service's.</summary>
    public enum ScannedBy
    {
        Unknown = 0,
        ServiceItself = 1,
        Schedule = 2,
        SubnetScan = 4,
        AssetRadar = 8,
        [Description("Hyper-V")]
        Indirect = 16,
        HyperV = 16,
        Sccm = 32,
        VMwareWorkspaceOneUem = 64,
        Intune = 128,
        ChromeOs = 256,
        // the scans below write no tblIndirectScan row in this build
        VMware = 512,
        Aws = 1024,
        Azure = 2048,
        Citrix = 4096
    }
}
