/*
 * Numbers the kinds of scanning credential, gives each a display name through its Description, and
 * maps a kind to its list icon and to its data-cy value on the add form. Many names are aliases
 * that share one number. Code that switches on a value or compares values sees only the number.
 * Code that turns a value back into a name gets one of that number's aliases.
 */
using System.ComponentModel;

namespace LS.Enums
{
    /// <summary>
    /// The kinds of scanning credential (tsysCredentials.Credtype). The pages name some kinds in more than one way
    /// (WindowsMachine and Windows, intune and Intune...): those names stand for the same number, so the lists of kinds skip repeats.
    /// </summary>
    public enum CredentialType
    {
        [Description("Windows")] WindowsMachine = 1,
        [Description("Windows")] Windows = WindowsMachine,
        [Description("SNMP")] Community = 2,
        [Description("SNMPv3")] SNMPv3 = 3,
        [Description("SSH")] SSH = 4,
        [Description("VMware")] VMware = 5,
        [Description("VMware")] Vmware = VMware,
        [Description("ESXi")] eSXi = 6,
        [Description("vCenter")] VCenter = 7,
        [Description("SQL Server")] SqlServer = 8,
        [Description("Oracle")] Oracle = 9,
        [Description("Citrix")] Citrix = 10,
        [Description("AWS")] AmazonAWS = 11,
        [Description("AWS")] Aws = AmazonAWS,
        [Description("Office 365")] Office365 = 12,
        /// <summary>
        /// This refers forward to microsoftcloudserviceV2, so although it sits among the low
        /// numbers, this name is 18 and not a kind of its own.
        /// </summary>
        [Description("Microsoft Cloud Service")] MicrosoftCloudService = microsoftcloudserviceV2,
        [Description("Azure")] AzureNetCloud = 13,
        [Description("Azure")] Azure = AzureNetCloud,
        [Description("Intune")] intune = 14,
        [Description("Intune")] Intune = intune,
        [Description("Intune")] IntuneAuditing = intune,
        [Description("VMware Workspace ONE UEM (AirWatch)")] Airwatch = 15,
        [Description("VMware Workspace ONE UEM (AirWatch)")] AirWatch = Airwatch,
        [Description("VMware Workspace ONE UEM (AirWatch)")] VMwareWorkspaceOneUEM = Airwatch,
        [Description("Chrome OS")] ChromeOS = 16,
        [Description("Chrome OS")] ChromeOs = ChromeOS,
        [Description("Chrome OS")] Chromebook = ChromeOS,
        [Description("Chrome OS")] GoogleWorkspace = ChromeOS,
        [Description("SCCM")] sccm = 17,
        [Description("SCCM")] SCCM = sccm,
        [Description("Microsoft Cloud Service")] microsoftcloudserviceV2 = 18,
        [Description("Microsoft Cloud Service")] MicrosoftCloudServiceV2 = microsoftcloudserviceV2,
        [Description("Microsoft Cloud Service")] MicrosoftCloudServices = microsoftcloudserviceV2,
        [Description("Microsoft Cloud Service")] MicrosoftAuditing = microsoftcloudserviceV2,
        [Description("Microsoft Entra ID (Azure AD)")] AzureAD = 19,
        [Description("LAPS")] LAPS = 20,
        [Description("LAPS")] Laps = LAPS,
        [Description("LAPS")] MS_LAPS = LAPS,
        [Description("Endpoint Central")] EndpointCentral = 21,
        /// <summary>
        /// Like Windows, these two names are 1 and share the Windows description, so a switch on 1
        /// cannot tell them apart from WindowsMachine.
        /// </summary>
        [Description("Windows")] InstalledSoftwareAuditing = WindowsMachine,
        [Description("Windows")] WorkgroupScanning = WindowsMachine
    }

    public static class CredentialTypeMethods
    {
        /// <summary>The icon under images/ of a credential of the kind.</summary>
        public static string GetIcon(CredentialType type)
        {
            // A switch on an enum matches its number, so each case names only one alias per number
            // (two names for one number would not compile). Any alias of a listed number gets the
            // same icon: Aws is 11, so it returns cloud_aws16.png.
            switch (type)
            {
                case CredentialType.Office365:
                case CredentialType.microsoftcloudserviceV2: return "office365_16.png";
                case CredentialType.intune: return "intune16.png";
                case CredentialType.sccm: return "sccm16.png";
                case CredentialType.AmazonAWS: return "cloud_aws16.png";
                case CredentialType.AzureNetCloud: return "azure16.png";
                case CredentialType.AzureAD: return "azureAd16.png";
                case CredentialType.ChromeOS: return "chrome16.png";
                case CredentialType.VMware:
                case CredentialType.eSXi:
                case CredentialType.VCenter: return "vmware16.png";
                case CredentialType.Community:
                case CredentialType.SNMPv3: return "network.png";
                case CredentialType.SSH: return "linux16.png";
                // This is reached by Windows (1), SQL Server (8), Oracle (9), Citrix (10),
                // AirWatch (15), LAPS (20) and Endpoint Central (21).
                default: return "key.png";
            }
        }

        /// <summary>The data-cy value of the kind in the type list of the add form.</summary>
        public static string GetDataCyValue(CredentialType type)
        {
            // ToString gives one name for the number. For a number with several names, such as 14
            // (intune, Intune, IntuneAuditing), .NET does not say which one it returns, so the
            // result follows the number rather than the alias the caller wrote.
            return type.ToString().ToLowerInvariant();
        }
    }
}
