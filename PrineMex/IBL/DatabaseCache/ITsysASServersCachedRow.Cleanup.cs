/*
 * Exposes one scanning server's cleanup settings as read-only getters: the boolean flags pick the
 * steps, and the integer day counts set each step's age limit.
 */
namespace PrineMex.IBL.DatabaseCache
{
    /// <summary>
    /// The database cleanup settings of a scanning server: which steps run (flags) and after how
    /// many days rows go (-1 for some steps: all of them; 0: the step is off).
    /// </summary>
    public partial interface ITsysASServersCachedRow
    {
        bool DELCOMP { get; }
        bool DELHIST { get; }
        bool DELSCCMCOMP { get; }
        bool NAADCOMP { get; }
        bool NACOMP { get; }
        bool NADICOMP { get; }
        bool REFRADCOMP { get; }
        bool RMADCOMP { get; }
        bool RMDICOMP { get; }
        bool NonActiveAssetRadarComp { get; }
        bool NonActiveAssetRadarCompUnknownOnly { get; }
        bool DelAssetRadarComp { get; }
        bool DelAssetRadarCompUnknownOnly { get; }
        bool REFRADUSERS { get; }
        bool RMADUSER { get; }
        bool RMDIUSER { get; }
        bool RemoveNotFoundAdGroups { get; }
        /// <summary>
        /// Five of these flags share their names with IAzureAdManager's methods, such as
        /// RefreshAzureAdDeviceDetails and RemoveNotFoundAzureAdGroups.
        /// </summary>
        bool RefreshAzureAdDeviceDetails { get; }
        bool RefreshAzureAdUserDetails { get; }
        bool RemoveDisabledAzureAdDevices { get; }
        bool RemoveDisabledAzureAdUsers { get; }
        bool RemoveNotFoundAzureAdDevices { get; }
        bool RemoveNotFoundAzureAdGroups { get; }
        bool RemoveNotFoundAzureAdUsers { get; }
        bool SetDisabledAzureAdDevicesToNonActive { get; }
        bool SetNotFoundAzureAdDevicesToNonActive { get; }
        /// <summary>
        /// Some day counts share a name with a flag above, as NACOMPDAYS does with NACOMP and
        /// DelAssetRadarCompUnknownOnlyDays with DelAssetRadarCompUnknownOnly.
        /// </summary>
        int DELCOMPDAYS { get; }
        int DELDEPLOYMENTLOGDAYS { get; }
        int DELEVENTDAYS { get; }
        /// <summary>
        /// For example, a value of 30 lets this step remove its rows once they are more than 30
        /// days old.
        /// </summary>
        int DELHISTDAYS { get; }
        int DELLOGONINFO { get; }
        int DELSYSLOGDAYS { get; }
        int DELUptimeDays { get; }
        int DelAssetRadarCompUnknownOnlyDays { get; }
        int DelAssetRadarDays { get; }
        int DelAssetRadarLogDays { get; }
        int DelConfigurationLogDays { get; }
        int DelHyperVLogsDays { get; }
        int DelLapsDays { get; }
        int DelLoginLogDays { get; }
        int DelPerformanceCounterDays { get; }
        int DelSccmDataDays { get; }
        int DelWindowsClusterLogsDays { get; }
        int NACOMPDAYS { get; }
        int NonActiveAssetRadarCompDays { get; }
        int NonActiveAssetRadarCompUnknownOnlyDays { get; }
        int ScanHistoryDays { get; }
        int UniTableCleanupDays { get; }
    }
}
