namespace PrineMex.Domain.Enums
{
    /// <summary>
    /// What queued the scan of an asset.
    /// </summary>
    public enum ScannedBy
    {
        Unknown = 0,
        None = 0,
        NotScanned = 0,
        ServiceItself = 1,
        Schedule = 2,
        /// <summary>Found by a scan of an IP range.</summary>
        SubnetScan = 4,
        /// <summary>Imported from SCCM, or found by the AirWatch, Intune or Chrome OS scans.</summary>
        SccmImport = 32,
        AirWatch = 64,
        Intune = 128,
        ChromeOs = 256,
        /// <summary>Found by the passive AssetRadar listener.</summary>
        AssetRadar = 8,
        /// <summary>Found through another asset's scan, as a Hyper-V host's guest.</summary>
        Indirect = 16,
        /// <summary>Found by a workgroup scan.</summary>
        WorkgroupScan = 512
    }
}
