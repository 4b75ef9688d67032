/*
 * Names the kinds of credential mapping with their display texts and maps each kind to an icon
 * file. Several names are aliases of one number. An aliased value's ToString may give any of its
 * names, so each alias carries the same Description to keep the shown text the same.
 */
using System.ComponentModel;

namespace LS.Enums
{
    /// <summary>
    /// What a credential is mapped to (tsysCredentialMappings.MappingType): a domain or workgroup, a Windows computer, an IP
    /// address or range, a cloud scanning target... The pages name some kinds in more than one way; those names stand for
    /// the same number, so the list of kinds skips repeats.
    /// </summary>
    public enum CredentialMappingType
    {
        [Description("Domain or workgroup")] WorkgroupOrDomain = 1,
        /// <summary>
        /// Up_Domain is the same value as WorkgroupOrDomain, so comparing or switching on either
        /// one matches both.
        /// </summary>
        [Description("Domain or workgroup")] Up_Domain = WorkgroupOrDomain,
        [Description("Workgroup")] Workgroup = 2,
        [Description("Windows computer")] WindowsComputer = 3,
        [Description("Windows computer")] Win_Local = WindowsComputer,
        [Description("IP address")] IpAddress = 4,
        [Description("IP range")] IpRange = 5,
        [Description("IP range")] IPRange = IpRange,
        [Description("AWS region")] AwsRegion = 6,
        [Description("AWS region")] Aws = AwsRegion,
        [Description("AWS region")] Amazon = AwsRegion,
        [Description("AWS account")] AwsIndividual = 7,
        [Description("AWS account (Microsoft credential)")] AwsIndividualMicsoftCredential = 8,
        [Description("Office 365")] Office365 = 9,
        [Description("Azure")] Azure = 10,
        [Description("Azure subscription")] AzureIndividual = 11,
        [Description("Azure (Microsoft credential)")] AzureMicrosoft = 12,
        [Description("Intune")] Intune = 13,
        [Description("SCCM")] SCCM = 14,
        /// <summary>
        /// In GetIcon, the V2 kinds get the same icons as Office365 and Intune.
        /// </summary>
        [Description("Office 365 (Microsoft Cloud Services)")] Office365V2 = 15,
        [Description("Intune (Microsoft Cloud Services)")] IntuneV2 = 16,
        [Description("Microsoft Entra ID (Azure AD)")] AzureAd = 17,
        [Description("Microsoft Entra ID (Azure AD)")] AzureAD = AzureAd,
        [Description("Microsoft Entra ID (Azure AD)")] AzureActiveDirectory = AzureAd,
        [Description("Jamf")] EnterpriseJamf = 18,
        [Description("iDRAC")] iDrac = 19,
        [Description("File")] File = 20,
        [Description("File based credential mapping")] FileBasedCredentialMapping = 21,
        [Description("Unknown services accounts")] UnknownServicesAccounts = 22,
        [Description("File extensions")] FileExtensions = 23,
        [Description("File path rule")] FilePathRule = 24,
        [Description("File MD5")] FileMd5 = 25
    }

    /// <summary>
    /// GetIcon is an extension method, so callers write type.GetIcon(). It returns only a file
    /// name, not a path.
    /// </summary>
    public static class CredentialMappingTypeMethods
    {
        /// <summary>The icon under images/ of a mapping of the kind.</summary>
        public static string GetIcon(this CredentialMappingType type)
        {
            // C# allows one case label per value, so each case also covers that value's aliases:
            // Win_Local gives evsuccess.png and AzureActiveDirectory gives azureAd16.png. Kinds 18
            // to 25 (Jamf, iDRAC, the file kinds and UnknownServicesAccounts) and any undefined
            // number fall to the default key.png.
            switch (type)
            {
                case CredentialMappingType.WorkgroupOrDomain:
                case CredentialMappingType.Workgroup: return "domain.png";
                case CredentialMappingType.WindowsComputer: return "evsuccess.png";
                case CredentialMappingType.IpAddress: return "network.png";
                // IpRange uses the .gif image, unlike the .png used for IpAddress.
                case CredentialMappingType.IpRange: return "network.gif";
                case CredentialMappingType.AwsRegion:
                case CredentialMappingType.AwsIndividual:
                // All three AWS kinds share one icon, including the Amazon and Aws aliases.
                case CredentialMappingType.AwsIndividualMicsoftCredential: return "cloud_aws16.png";
                case CredentialMappingType.Azure:
                case CredentialMappingType.AzureIndividual:
                case CredentialMappingType.AzureMicrosoft: return "azure16.png";
                case CredentialMappingType.Office365:
                case CredentialMappingType.Office365V2: return "office365_16.png";
                case CredentialMappingType.Intune:
                case CredentialMappingType.IntuneV2: return "intune16.png";
                case CredentialMappingType.SCCM: return "sccm16.png";
                case CredentialMappingType.AzureAd: return "azureAd16.png";
                default: return "key.png";
            }
        }
    }
}
