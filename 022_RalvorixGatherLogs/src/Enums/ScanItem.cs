/*
 * Lists scan items as distinct powers of two, so several combine into one value with bitwise OR;
 * None (zero) selects nothing.
 */
namespace Ralvorix.GatherLogs.Enums
{
    internal enum ScanItem
    {
        None = 0,
        ServiceErrorLog = 1,
        WebsiteErrorLog = 2,
        SyncErrorLog = 4,
        LicenseInformation = 8,
        LargestTables = 16,
        LocalDbLogs = 32,
        InstallLogs = 64,
        EventViewerLogs = 128,
        ConfigurationInformation = 256,
        LsAgentLogs = 512,
        TestToolsLog = 1024,
        AutoUpdate = 2048
    }
}
