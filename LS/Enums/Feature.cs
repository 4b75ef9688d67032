/*
 * Numbers the licensed features a page passes to FeatureError.aspx. Several borrow
 * FeatureErrorType's numbers, so they share one notice: 12 serves UnlimitedTargets,
 * NetwIfaceIP4v6, FullReports and IPAM; 2 serves the two Citrix names; 20 serves the two Azure
 * names; 109 serves EchoAssets.
 */
namespace LS.Enums
{
    /// <summary>
    /// The licensed features that a page names when it shows FeatureError.aspx (its "feature" value).
    /// </summary>
    public enum Feature
    {
        UnlimitedTargets = 12,
        CpuSensorData = 23,
        DiskSensorData = 24,
        MemorySensorData = 25,
        Performance = 36,
        WindowsCluster = 40,
        PowershellCfg = 42,
        VMwareWorkspaceOneUEMData = 43,
        Exchange = FeatureErrorType.LicenseLimitExchange,
        CitrixPool = FeatureErrorType.WarningLicenseXenServer,
        ShowCitrixGuests = FeatureErrorType.WarningLicenseXenServer,
        EchoAssets = FeatureErrorType.LicenseLimitLsAgent,
        NetwIfaceIP4v6 = FeatureErrorType.NoFeatureLicense,
        FullReports = FeatureErrorType.NoFeatureLicense,
        AzureBasicData = FeatureErrorType.WarningLicenseAzure,
        AzureAd = FeatureErrorType.WarningLicenseAzure,
        IPAM = FeatureErrorType.NoFeatureLicense
    }
}
