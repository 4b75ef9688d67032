/*
 * Numbers the kinds of scanning target, gives most of them a display name through Description, and
 * maps each one to the icon shown in the scanning targets list. The numbers that ScanningTarget
 * also names (1 to 12, 14 and 16 to 21) mean the same kinds, so a value carries over between the
 * two unchanged; 13, 15 and the numbers from 22 on exist only here.
 */
using System.ComponentModel;

namespace LS.Enums
{
    /// <summary>
    /// The kind of a scanning target (the Targettype of the scanning targets list, the type of the target forms). The
    /// numbers are those the scanning pages' scripts compare with (7 and 10 name one computer, 8 its ScheduleID, ...).
    /// </summary>
    public enum ScanningTargetType
    {
        /// <summary>
        /// ScanAll has no Description and no icon case, so GetIcon returns blank.png for -1.
        /// </summary>
        ScanAll = -1,
        [Description("Active Directory Domain")] ActiveScanning = 1,
        [Description("Workgroup")] Workgroup = 2,
        [Description("IP Range")] IPRange = 3,
        [Description("Asset Group")] AssetGroup = 4,
        [Description("Asset Type")] AssetType = 5,
        [Description("Report")] AssetReport = 6,
        [Description("Windows Computer")] WindowsComputer = 7,
        [Description("Active Directory Computer Path")] ADComputerPath = 8,
        [Description("Active Directory User/Group Path")] ADUserPath = 9,
        /// <summary>
        /// Both eventlog-only kinds, 10 and 11, share event.png in GetIcon.
        /// </summary>
        [Description("Windows Computer (Eventlog only)")] EventlogComputer = 10,
        [Description("Active Directory Path (Eventlog only)")] EventlogADPath = 11,
        [Description("AWS Region")] AWS = 12,
        /// <summary>
        /// Office365, Intune and every kind from 22 on carry no Description, so code that reads the
        /// attribute finds none for them.
        /// </summary>
        Office365 = 13,
        [Description("Azure")] Azure = 14,
        Intune = 15,
        [Description("VMware Workspace One UEM (AirWatch)")] VMwareWorkspaceOneUEM = 16,
        [Description("Chrome OS")] ChromeOS = 17,
        [Description("SCCM")] SCCM = 18,
        Office365V2 = 19,
        [Description("Intune")] IntuneV2 = 20,
        [Description("Microsoft Entra ID (Azure Active Directory)")] AzureAD = 21,
        /// <summary>
        /// The kinds 22 to 30 have no case in GetIcon and fall through to blank.png.
        /// </summary>
        VirtualWindows = 22,
        AdminCredential = 23,
        VCenterServer = 24,
        KubernetesCluster = 25,
        HypervServer = 26,
        SnmpTarget = 27,
        ApplicationMonitoring = 28,
        CloudTarget = 29,
        VirtualSubTarget = 30
    }

    public static class ScanningTargetTypeMethods
    {
        /// <summary>The icon under images/ that the scanning targets list shows for the type.</summary>
        public static string GetIcon(ScanningTargetType type)
        {
            // The switch matches numbers, so an int cast to this type gets its icon in the same
            // way. The two versions of a kind share one icon: Office365 with Office365V2, and
            // Intune with IntuneV2.
            switch (type)
            {
                case ScanningTargetType.ActiveScanning: return "domain.gif";
                case ScanningTargetType.Workgroup: return "workgroup.png";
                case ScanningTargetType.IPRange: return "network.gif";
                case ScanningTargetType.AssetGroup: return "tag_green.png";
                case ScanningTargetType.AssetType: return "hub_16.png";
                case ScanningTargetType.AssetReport: return "report.png";
                case ScanningTargetType.WindowsComputer: return "cok.png";
                case ScanningTargetType.ADComputerPath: return "ou.gif";
                case ScanningTargetType.ADUserPath: return "user.png";
                case ScanningTargetType.EventlogComputer:
                case ScanningTargetType.EventlogADPath: return "event.png";
                case ScanningTargetType.AWS: return "aws16.png";
                case ScanningTargetType.Office365:
                case ScanningTargetType.Office365V2: return "office365_16.png";
                case ScanningTargetType.Azure: return "azure16.png";
                case ScanningTargetType.Intune:
                case ScanningTargetType.IntuneV2: return "intune16.png";
                case ScanningTargetType.VMwareWorkspaceOneUEM: return "VMwareWorkspaceOneUEM16.png";
                case ScanningTargetType.ChromeOS: return "ChromeOs16.png";
                case ScanningTargetType.SCCM: return "sccm16.png";
                case ScanningTargetType.AzureAD: return "azureAd16.png";
                // This is reached by ScanAll (-1), by 22 to 30, and by any number outside the
                // enum, such as (ScanningTargetType)99.
                default: return "blank.png";
            }
        }
    }
}
