namespace PrineMex.Utilities.BaseClasses
{
    /// <summary>
    /// How an asset came into the scan queue.
    /// </summary>
    public enum ScanMethod
    {
        Normal,
        Device,
        ActiveDirectory,
        ActiveDirectoryLogin,
        EventLogSchedule,
        RealTimeScanning,
        PassiveScan,
        LsPush,
        LsPushDiscoveryArp,
        LsAgent,
        WorkgroupScan,
        Package,
        AssetRadar,
        NoCredentialsScan,
        ChromeOS,
        EventStream,
        PerformanceCounters,
        /// <summary>An action asked of one asset (wake-on-LAN).</summary>
        LSSC
    }
}
