namespace LS.Enums
{
    /// <summary>The target kinds of the add-scanning-target form's list; the numbers are those of <see cref="ScanningTargetType"/>.</summary>
    public enum ScanningTarget
    {
        ActiveDirectoryDomain = 1,
        Workgroup = 2,
        IPRange = 3,
        AssetGroup = 4,
        AssetType = 5,
        Report = 6,
        WindowsComputer = 7,
        ActiveDirectoryComputerPath = 8,
        ActiveDirectoryUserGroupPath = 9,
        WindowsComputerEventLog = 10,
        ActiveDirectoryPathEventlog = 11,
        AWSRegion = 12,
        Azure = 14,
        AirWatch = 16,
        ChromeOS = 17,
        SCCM = 18,
        Office365V2 = 19,
        IntuneV2 = 20,
        AzureAd = 21
    }
}
