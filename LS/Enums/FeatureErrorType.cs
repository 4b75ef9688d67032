namespace LS.Enums
{
    /// <summary>
    /// The notices of FeatureError.aspx (its "feature" value): a licence that leaves a feature out, or an asset limit
    /// that is near or reached. 12 is the one that the scanning pages ask for (Feature.UnlimitedTargets).
    /// </summary>
    public enum FeatureErrorType
    {
        AncxCloudText = 45, // the cloud link page's notice (configuration/LinkWithCloudSite asks for 45)
        LicenseLimit = 101,
        LicenseLimitAgent = 102,
        LicenseLimitAmazon = 103,
        LicenseLimitCustomOid = 104,
        LicenseLimitECI = 105,
        LicenseLimitExchange = 106,
        LicenseLimitImported = 107,
        LicenseLimitIntune = 108,
        LicenseLimitLsAgent = 109,
        LicenseLimitMicrosoftCloud = 110,
        LicenseLimitOffice365 = 111,
        NoAdditionalLicense = 112,
        NoAutoupdate = 113,
        NoAutoupdateTime = 114,
        NoFeatureLicense = 12,
        NoFolders = 115,
        WarningAssetsExceeded = 116,
        WarningAssetsNear90 = 117,
        WarningAssetsReached = 118,
        WarningLicenseAirwatch = 119,
        WarningLicenseAmazon = 120,
        WarningLicenseAssetsNear90 = 121,
        WarningLicenseAzure = 20, // the Azure overview widget asks for 20
        WarningLicenseChromeOs = 123,
        WarningLicenseCredentialFreeIp = 124,
        WarningLicenseCustomOid = 125,
        WarningLicenseIntune = 126,
        WarningLicenseLinuxPerformance = 127,
        WarningLicenseMicrosoftCloud = 128,
        WarningLicenseMicrosoftCluster = 129,
        WarningLicenseNearCloud = 130,
        WarningLicenseNearImported = 131,
        WarningLicenseNearIntune = 132,
        WarningLicenseNearMicrosoftCloud = 133,
        WarningLicenseNearOffice365 = 134,
        WarningLicenseOffice365 = 135,
        WarningLicenseSccm = 136,
        WarningLicenseServerInformation = 137,
        WarningLicenseSqlCluster = 138,
        WarningLicenseVCenter = 139,
        WarningLicenseVirtualMachine = 140,
        WarningLicenseWindowsPerformance = 141,
        WarningLicenseXenServer = 2, // the Citrix overview widget asks for 2
        // the asset page's notices for an asset that no scan could reach fully (Asset/AssetPageFeatureError.aspx)
        vmwareremote = 143,
        xenServer = 144,
        firewallscripting = 145,
        idscpanel = 146,
        chromevr_nonversion = 147,
        asset_never_scanned_overwrite_hint = 148
    }

    public static class FeatureErrorTypeMethods
    {
        /// <summary>The notice's icon under images/.</summary>
        public static string GetIcon(FeatureErrorType type)
        {
            return type.ToString().StartsWith("Warning") ? "Warning16.png" : "lock16.png";
        }
    }
}
