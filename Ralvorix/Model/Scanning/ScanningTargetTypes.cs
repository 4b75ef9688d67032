namespace Ralvorix.Model.Scanning
{
    /// <summary>
    /// The target kinds as the add-scanning-target form's script switches on them; the numbers are those of the web
    /// console's LS.Enums.ScanningTargetType (ADWindows the domain, NetworkRange the workgroup, ...).
    /// </summary>
    public enum ScanningTargetTypes
    {
        ADWindows = 1,
        NetworkRange = 2,
        IPAddressVCheck = 3,
        AssetGroup = 4,
        AssetType = 5,
        Report = 6,
        IPAddressRange = 7,
        ADWindowsVulnerabilityCheck = 8,
        EntraID = 9,
        NetworkRangeVCheck = 10,
        ADVulnerabilityCheck = 11,
        Aws = 12,
        Office365 = 13,
        AzureResource = 14,
        Intune = 15,
        WorkspaceOne = 16,
        ChromeOS = 17,
        SCCM = 18,
        Office365V2 = 19,
        IntuneV2 = 20,
        EntraIDMicrosoftGraph = 21
    }
}
