/*
 * Runs an endless loop of nightly cleanup cycles on one database connection per cycle. Each cycle
 * reloads the cleanup status cache, rebuilds the table of directory domains to skip, and starts
 * the AD user and group cleanups on background threads. It then calls a fixed sequence of steps
 * that delete or set to non-active this server's assets, or prune old rows from log, history and
 * notification tables. Each step marks its own entry in ThisServerCachedConfiguration as
 * InProgress and then Idle or Failed, and catches its own errors so later steps still run. Every
 * full asset deletion goes through DeleteAssetList, which clears dependent rows before the
 * tblAssets rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading;
using Ralvorix.EF.Toolkit;
using Ralvorix.FeatureToggles;
using Ralvorix.Scanning;
using PrineMex.BL;
using PrineMex.BL.Credentials;
using PrineMex.DL.Repositories.Azure;
using PrineMex.DL.Toolkit;
using PrineMex.Domain;
using PrineMex.Domain.AzureAd;
using PrineMex.Domain.Enums;
using PrineMex.Domain.HyperV;
using PrineMex.Domain.WindowsCluster;
using PrineMex.IBL;
using PrineMex.IBL.ActiveDirectory;
using PrineMex.IBL.AzureAd;
using PrineMex.IBL.Configuration;
using PrineMex.IBL.DatabaseCache;
using PrineMex.IBL.ExtendedDisplay;
using PrineMex.IBL.HyperV;
using PrineMex.IBL.Recognition;
using PrineMex.IBL.UniTables;
using PrineMex.IBL.WindowsCluster;
using PrineMex.IDL.AssetChangeLog;
using PrineMex.IDL.Linux;
using PrineMex.IDL.Mac;
using PrineMex.IDL.Recognition;
using PrineMex.Logging;
using PrineMex.Utilities;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.Data;
using PrineMex.Utilities.ELinq;
using PrineMex.Utilities.Strings;
using PrineMex.AdCleanup;
using PrineMex.Interfaces;

/// <summary>
/// All dependencies come in through the constructor. CleanUp loops forever, so a call to it blocks
/// its thread for as long as the process runs.
/// </summary>
internal sealed class DatabaseCleanup : ICleanup
{
    private static readonly string SQL_AUTO_CLEANUP_NADICOMP =
        $@"SELECT tblAssets.AssetID, tblAssets.AssetName FROM tblAssets 
                            INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
                            LEFT OUTER JOIN tblAirWatchDevice ON tblAirWatchDevice.AssetId = tblAssets.AssetID
                            LEFT OUTER JOIN tblIntuneDevice ON tblIntuneDevice.AssetId = tblAssets.AssetID
                            LEFT OUTER JOIN tblAzureResourceGroup ON tblAzureResourceGroup.AssetId = tblAssets.AssetID
                            LEFT OUTER JOIN tblAWSContainer ON tblAWSContainer.AssetId = tblAssets.AssetID
                            LEFT OUTER JOIN tblAWSInstance ON tblAWSInstance.AssetId = tblAssets.AssetID
                            LEFT OUTER JOIN tblChromeOs ON tblChromeOs.AssetId = tblAssets.AssetID
                            LEFT OUTER JOIN (SELECT MAX(LastChanged) AS LastChanged, AssetId FROM tblIndirectScan GROUP BY AssetId) IndirectScan ON IndirectScan.AssetId = tblAssets.AssetID
                            WHERE 
                            (
                                (tblAirWatchDevice.AirWatchDeviceId IS NOT NULL OR tblAssets.ScannedBy = {(int)ScannedBy.AirWatch}) OR
                                (tblIntuneDevice.Id IS NOT NULL OR tblAssets.ScannedBy = {(int)ScannedBy.Intune}) OR
                                (tblChromeOs.ChromeOsId IS NOT NULL OR tblAssets.ScannedBy = {(int)ScannedBy.ChromeOs}) OR
                                tblAssets.AssetType = {(int)AssetTypes.Web} OR
                                (
                                    (tblAssets.AssetUnique NOT LIKE '________-____-____-____-____________') AND 
                                    (
                                        tblAssets.AssetType IN ({(int)AssetTypes.Laptop}, {(int)AssetTypes.Desktop}, {(int)AssetTypes.Server}) OR
                                        tblAzureResourceGroup.Id IS NOT NULL OR 
                                        tblAWSContainer.AWSContainerId IS NOT NULL OR 
                                        tblAWSInstance.AWSInstanceId IS NOT NULL OR 
                                        tblAssets.ipAddress IS NOT NULL
                                    )
                                ) OR 
	                            (
                                    tblAzureResourceGroup.Id IS NULL AND 
                                    (
                                        tblAssets.AssetType = {(int)AssetTypes.AzureResourceGroup} OR 
                                        tblAssets.AssetType = {(int)AssetTypes.AWSContainer}
                                    )
                                )
                            )
                            AND (tblAssets.Firstseen IS NULL OR tblAssets.Firstseen < @LASTHOUR)
                            AND (tblAssets.Lastseen IS NULL OR tblAssets.Lastseen < @DATE)
                            AND (tblAssets.LastActiveScan IS NULL OR tblAssets.LastActiveScan < @DATE)
                            AND (tblAssets.LastIPScan IS NULL OR tblAssets.LastIPScan < @DATE)
                            AND (tblAssetCustom.PreventCleanup = 0 OR tblAssetCustom.PreventCleanup IS NULL)
                            AND (IndirectScan.LastChanged IS NULL OR IndirectScan.LastChanged < @DATE)
                            AND tblAssets.Scanserver = @Scanserver";

    /// <summary>
    /// Each pass of the outer loop runs one full cleanup cycle and then polls the schedule until
    /// the next run is due. Exceptions from a cycle are logged and the loop carries on, so a
    /// database that cannot be reached only delays the next attempt rather than ending the loop.
    /// </summary>
    public void CleanUp()
    {
        // Keys are lower-cased names of domains that the AD machine steps must skip. The same
        // object is reused across cycles and is handed to both background AD threads as well as to
        // the synchronous AD steps.
        var hashtable = new Hashtable();
        // Nothing breaks out of this loop, so only the end of the process stops it.
        while (true)
        {
            Logger.LogSection(LogSection.Logic,
                LogLevel.
                    Info, "Starting cleanup",
                LoggingType.AppendSeperator);

            try
            {
                // One connection carries every synchronous step of the cycle. The using block
                // disposes it when the cycle ends, whether the steps finished or an exception
                // escaped.
                using (var conn = _db.NewDbConnection(180))
                {
                    _db.OpenConn(conn);
                    // Every per-server switch and day count used below (RMADCOMP, NACOMPDAYS,
                    // DELEVENTDAYS and the rest) is read from this cached row.
                    var currentServer = _scanConfig.TsysAsServersCache.ThisServer;

                    // Must come before any step, because every step writes its status into
                    // ThisServerCachedConfiguration, which this refresh loads for the database's
                    // current time.
                    _scanConfig.CleanupConfigurationCache.RefreshCache(_dateTimeService.GetDatabaseDateTime(), conn);

                    // Rebuilds the skip table before any AD-based step or thread can read it, so
                    // this cycle works from this cycle's reachability results.
                    SetUnavailableDomains(hashtable, conn);

                    // An exception that escapes any step below lands in the inner catch. The
                    // remaining steps, the thread joins and the status save for this cycle are
                    // then all skipped.
                    try
                    {
                        // Wait in milliseconds between directory lookups (Thread.Sleep takes
                        // milliseconds). The same value goes to both threads and to every AD
                        // machine step, so the directory sees one throttle throughout.
                        var refreshMachineAdInformationWaitTime =
                            ConfigurationReader.GetIntSetting("AdCleanupThrottleTimeMs");

                        // AD user cleanup runs in parallel with the machine steps below.
                        // IsBackground lets the process exit without waiting for this thread.
                        var adUserThread = new Thread(new AdUserCleanup(
                                _db,
                                currentServer,
                                _activeDirectory,
                                _adUserManager,
                                _assetUserRelationManager,
                                hashtable, _scanConfig, refreshMachineAdInformationWaitTime)
                            .Cleanup) { IsBackground = true };
                        adUserThread.Start();

                        // AD group cleanup follows the same pattern. Both threads are joined only
                        // after the last synchronous step.
                        var adGroupThread = new Thread(new AdGroupCleanup(
                                _db,
                                currentServer,
                                _activeDirectory,
                                _adGroupManager,
                                hashtable,
                                _scanConfig,
                                refreshMachineAdInformationWaitTime)
                            .Cleanup)
                        {
                            IsBackground = true
                        };
                        adGroupThread.Start();

                        // Runs before the AD machine steps, so the queries that join
                        // tblADComputers see at most one row per asset of this server.
                        DeleteDuplicateAdComputers(conn);

                        // The AD machine steps run in this order: remove missing, refresh details,
                        // inactivate missing, inactivate unused, remove disabled, then inactivate
                        // disabled. An asset removed by an earlier step no longer appears in the
                        // queries of a later one.
                        RemoveMachinesNotInAd(conn, hashtable, currentServer.RMADCOMP,
                            refreshMachineAdInformationWaitTime);

                        RefreshMachineAdInformation(conn, hashtable,
                            currentServer.REFRADCOMP, refreshMachineAdInformationWaitTime);

                        InactivateMachinesNotInAd(conn, hashtable, currentServer.NAADCOMP,
                            refreshMachineAdInformationWaitTime);

                        // Gated on NACOMPDAYS > 0. The day count itself is read again inside the
                        // step from the cached server row.
                        InactivateUnusedMachines(conn, currentServer.NACOMP, currentServer.NACOMPDAYS > 0);

                        RemoveMachinesDisabledInAd(conn, hashtable, currentServer.RMDICOMP,
                            refreshMachineAdInformationWaitTime);

                        InactivateMachinesDisabledInAd(conn, hashtable, currentServer.NADICOMP,
                            refreshMachineAdInformationWaitTime);

                        RemoveOldHistory(currentServer, conn);

                        // DELDEPLOYMENTLOGDAYS is both the age limit and, through the > 0 test,
                        // the on/off switch. Most log steps below follow the same pattern with
                        // their own day count.
                        RemoveOldEventLogs(currentServer.DELDEPLOYMENTLOGDAYS, conn,
                            currentServer.DELDEPLOYMENTLOGDAYS > 0);

                        // The SCCM cutoff is the current UTC time minus DelSccmDataDays; for
                        // example, 90 gives the UTC time 90 days back. Most other age checks in
                        // this class use the database clock instead.
                        DeleteAssetsNotRecentlyScanned(
                            conn,
                            _dateTimeService.GetUtcDateTime().AddDays(-currentServer.DelSccmDataDays),
                            currentServer.DELSCCMCOMP,
                            currentServer.DelSccmDataDays > 0);

                        // The step reads DELCOMP and DELCOMPDAYS itself and returns when either
                        // one turns it off.
                        RemoveMachinesNotSeenForLong(conn, currentServer);

                        RemoveOldEvents(currentServer.DELEVENTDAYS, conn, currentServer.DELEVENTDAYS > 0);

                        // Must stay after RemoveOldEvents. If the two were swapped, the messages
                        // of events deleted in this cycle would stay until the next cycle.
                        RemoveRedundantNtLogMessages(conn);

                        RemoveOldSystemLogs(currentServer.DELSYSLOGDAYS, conn, currentServer.DELSYSLOGDAYS > 0);

                        RemoveUserLogonHistory(currentServer.DELLOGONINFO, conn,
                            currentServer.DELLOGONINFO > 0);


                        RemoveOldUptime(currentServer.DELUptimeDays, conn, currentServer.DELUptimeDays > 0);

                        RemoveOldConfigurationLogs(currentServer.DelConfigurationLogDays, conn,
                            currentServer.DelConfigurationLogDays > 0);

                        RemoveOldLoginLogs(currentServer.DelLoginLogDays, conn,
                            currentServer.DelLoginLogDays > 0);

                        // _scanConfig.ThisServer, the server name used in SQL filters, is passed
                        // alongside currentServer, which is the cached configuration row.
                        RemoveOldPerformanceCounters(currentServer.DelPerformanceCounterDays,
                            _scanConfig.ThisServer, conn,
                            currentServer.DelPerformanceCounterDays > 0);

                        RemoveWindowsClusterLogs(currentServer.DelWindowsClusterLogsDays, conn, currentServer.DelWindowsClusterLogsDays > 0);

                        RemoveHyperVLogs(currentServer.DelHyperVLogsDays, conn, currentServer.DelHyperVLogsDays > 0);

                        DeleteAssetRadarLogs(currentServer.DelAssetRadarLogDays, _scanConfig.ThisServer, conn, currentServer.DelAssetRadarLogDays > 0);

                        CleanupUniTableHistory(currentServer.UniTableCleanupDays, conn, currentServer.UniTableCleanupDays > 0);

                        // Asset Radar has its own switches and day counts on currentServer, and
                        // they are checked inside this step.
                        CleanupAssetRadar(currentServer,
                            conn);

                        DeleteExpiredLaps(currentServer.DelLapsDays, conn, currentServer.DelLapsDays > 0);

                        // Runs after all the bulk deletes above. Inside, it checks the database
                        // engine, a configuration flag and the recovery model before doing
                        // anything.
                        CleanupSqlServer(conn);

                        // Returns early inside when the MS Graph toggle is off or any scan target
                        // is still scanning.
                        CleanupAzureAd(currentServer, conn);

                        RemoveOldAssetChangeLogs(conn);

                        RemoveOldScanHistory(currentServer, conn);

                        RemoveCheckedNotifications(conn);

                        RemoveCheckedEvents(conn);

                        RemoveOldNotifications(conn);

                        RemoveOldRecognitionData(conn);

                        RemoveOldLocalInstallationNotifications(conn);

                        RemoveOldCloudReferenceData(conn);

                        CleanUpExtendedDisplays(conn);

                        // Waits for both AD threads before the statuses are saved. Because of
                        // these joins, a new cycle never starts while this cycle's threads are
                        // still running.
                        adUserThread.Join();
                        adGroupThread.Join();

                        // Persists the statuses collected in ThisServerCachedConfiguration during
                        // this cycle. It is reached only if no exception escaped the steps above.
                        _cleanupConfigurationManager.UpdateAndSaveCleanupConfiguration(_scanConfig.
                            CleanupConfigurationCache.ThisServerCachedConfiguration);
                    }
                    catch (Exception ex)
                    {
                        // The steps after the one that threw wait for the next cycle. The
                        // background threads are not joined on this path.
                        Logger.Info(ex, "CLEANUP ");
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures in opening the connection, refreshing the cache or building the
                // skip table. The cycle then ends, and the loop still waits for the next schedule.
                Logger.Info(ex, "CLEANUP");
            }
            
            Logger.LogSection(LogSection.Logic,
                LogLevel.
                    Info,
                "Finishing cleanup operations",
                LoggingType.AppendSeperator);

            // The cached cleanup configuration is dropped after every cycle, whether it succeeded
            // or failed.
            _scanConfig.CleanupConfigurationCache.ForceCacheRefresh();

            // Collection is forced once all of the cycle's DataTables, contexts and the connection
            // have been released.
            _memoryHelper.ForceGarbageCollector();
            Logger.LogSection(LogSection.Logic,
                LogLevel.
                    Info,
                "Cleanup complete",
                LoggingType.AppendSeperator);

            // Database clock ticks at the end of this cycle. The schedule is always asked relative
            // to this fixed value, not to the time of each poll.
            var currentTimeTicks = _dateTimeService.GetDatabaseDateTime().Ticks;
            long nextScheduledTime;

            // The loop sleeps before its first check, so two cycles are always at least five
            // minutes apart. If the next scheduled time is T, the loop exits at the first poll
            // whose database time is past T, so a cycle starts up to five minutes after T.
            do
            {
                Thread.Sleep(5 * 60000); //5 minuten slapen, daarna de schedule opnieuw controleren
                nextScheduledTime = _schedule.GetNextSchedule(currentTimeTicks);
            } while (_dateTimeService.GetDatabaseDateTime().Ticks <= nextScheduledTime);
        }
    }

    /// <summary>
    /// Built once in the constructor and only read by CleanUp to find the next run time.
    /// </summary>
    private readonly Schedule _schedule;

    private readonly IMemoryHelper _memoryHelper;
    private readonly IScanConfig _scanConfig;
    private readonly IDB _db;
    private readonly IActiveDirectory _activeDirectory;
    private readonly IWindowsClusterLogManager _windowsClusterLogManager;
    private readonly IHyperVLogManager _hyperVLogManager;
    private readonly IWindowsClusterManager _windowsClusterManager;
    private readonly IWindowsClusterNodeManager _windowsClusterNodeManager;
    private readonly IAssetManager _assetManager;
    private readonly IAssetCustomManager _assetCustomManager;
    private readonly IHyperVGuestManager _hyperVGuestManager;
    private readonly IAssetUserRelationManager _assetUserRelationManager;
    private readonly IAdUserManager _adUserManager;
    private readonly IAdGroupManager _adGroupManager;
    private readonly IAssetRadarManager _assetRadarManager;
    private readonly IDbContextFactory _dbContextFactory;
    private readonly IDateTimeService _dateTimeService;
    private readonly IDeviceFingerPrintRepository _deviceFingerPrintRepository;
    private readonly IDeviceRecognitionRepository _deviceRecognitionRepository;
    private readonly ISystemRecognitionQueueRepository _systemRecognitionQueueRepository;
    private readonly IAzureAdManager _azureAdManager;
    private readonly IAssetChangeLogRepository _assetChangeLogRepository;
    private readonly ILocalInstallationNotificationManager _localInstallationNotificationManager;
    private readonly IExtendedDisplayManager _extendedDisplayManager;
    private readonly ILapsCredentialManager _lapsCredentialManager;
    private readonly IUniTableManager _uniTableManager;
    private readonly ICleanupConfigurationManager _cleanupConfigurationManager;
    private readonly IMacOsInfoRepository _macOsInfoRepository;
    private readonly ILinuxSystemRepository _linuxSystemRepository;

    /// <summary>
    /// Every dependency is required. A null argument throws ArgumentNullException naming that
    /// parameter before the schedule is built.
    /// </summary>
    public DatabaseCleanup(
        IMemoryHelper memoryHelper,
        IScanConfig scanConfig,
        IDB db,
        IActiveDirectory activeDirectory,
        IWindowsClusterLogManager windowsClusterLogManager,
        IHyperVLogManager hyperVLogManager,
        IWindowsClusterManager windowsClusterManager,
        IWindowsClusterNodeManager windowsClusterNodeManager,
        IAssetManager assetManager,
        IHyperVGuestManager hyperVGuestManager,
        IAssetUserRelationManager assetUserRelationManager,
        IAdUserManager adUserManager,
        IAdGroupManager adGroupManager,
        IAssetRadarManager assetRadarManager,
        IDbContextFactory dbContextFactory,
        IDateTimeService dateTimeService,
        IAssetCustomManager assetCustomManager,
        IDeviceFingerPrintRepository deviceFingerPrintRepository, 
        IDeviceRecognitionRepository deviceRecognitionRepository,
        ISystemRecognitionQueueRepository systemRecognitionQueueRepository,
        IAzureAdManager azureAdManager, 
        IAssetChangeLogRepository assetChangeLogRepository,
        ILocalInstallationNotificationManager localInstallationNotificationManager, 
        IExtendedDisplayManager extendedDisplayManager, 
        ILapsCredentialManager lapsCredentialManager,
        IUniTableManager uniTableManager,
        ICleanupConfigurationManager cleanupConfigurationManager,
        IMacOsInfoRepository macOsInfoRepository,
        ILinuxSystemRepository linuxSystemRepository)
    {
        _memoryHelper = memoryHelper ?? throw new ArgumentNullException(nameof(memoryHelper));
        _scanConfig = scanConfig ?? throw new ArgumentNullException(nameof(scanConfig));
        _db = db ?? throw new ArgumentNullException(nameof(db));
        _activeDirectory = activeDirectory ?? throw new ArgumentNullException(nameof(activeDirectory));
        _windowsClusterLogManager = windowsClusterLogManager ?? throw new ArgumentNullException(nameof(windowsClusterLogManager));
        _hyperVLogManager = hyperVLogManager ?? throw new ArgumentNullException(nameof(hyperVLogManager));
        _windowsClusterManager = windowsClusterManager ?? throw new ArgumentNullException(nameof(windowsClusterManager));
        _windowsClusterNodeManager = windowsClusterNodeManager ?? throw new ArgumentNullException(nameof(windowsClusterNodeManager));
        _assetManager = assetManager ?? throw new ArgumentNullException(nameof(assetManager));
        _hyperVGuestManager = hyperVGuestManager ?? throw new ArgumentNullException(nameof(hyperVGuestManager));
        _assetUserRelationManager = assetUserRelationManager ?? throw new ArgumentNullException(nameof(assetUserRelationManager));
        _adUserManager = adUserManager ?? throw new ArgumentNullException(nameof(adUserManager));
        _adGroupManager = adGroupManager ?? throw new ArgumentNullException(nameof(adGroupManager));
        _assetRadarManager = assetRadarManager ?? throw new ArgumentNullException(nameof(assetRadarManager));
        _dbContextFactory = dbContextFactory ?? throw new ArgumentNullException(nameof(dbContextFactory));
        _dateTimeService = dateTimeService ?? throw new ArgumentNullException(nameof(dateTimeService));
        _assetCustomManager = assetCustomManager ?? throw new ArgumentNullException(nameof(assetCustomManager));
        _deviceFingerPrintRepository = deviceFingerPrintRepository ?? throw new ArgumentNullException(nameof(deviceFingerPrintRepository));
        _deviceRecognitionRepository = deviceRecognitionRepository ?? throw new ArgumentNullException(nameof(deviceRecognitionRepository));
        _systemRecognitionQueueRepository = systemRecognitionQueueRepository ?? throw new ArgumentNullException(nameof(systemRecognitionQueueRepository));
        _azureAdManager = azureAdManager ?? throw new ArgumentNullException(nameof(azureAdManager));
        _assetChangeLogRepository = assetChangeLogRepository ?? throw new ArgumentNullException(nameof(assetChangeLogRepository));
        _localInstallationNotificationManager = localInstallationNotificationManager ?? throw new ArgumentNullException(nameof(localInstallationNotificationManager));
        _extendedDisplayManager = extendedDisplayManager ?? throw new ArgumentNullException(nameof(extendedDisplayManager));
        _lapsCredentialManager = lapsCredentialManager ?? throw new ArgumentNullException(nameof(lapsCredentialManager));
        _uniTableManager = uniTableManager ?? throw new ArgumentNullException(nameof(uniTableManager));
        _cleanupConfigurationManager = cleanupConfigurationManager ?? throw new ArgumentNullException(nameof(cleanupConfigurationManager));
        _macOsInfoRepository = macOsInfoRepository ?? throw new ArgumentNullException(nameof(macOsInfoRepository));
        _linuxSystemRepository = linuxSystemRepository ?? throw new ArgumentNullException(nameof(linuxSystemRepository));

        // The interval is 24 hours expressed in ticks. The start is the database clock at the
        // moment this object is constructed, not the local machine clock.
        _schedule = Schedule.CreateSchedule(
            _dateTimeService.GetDatabaseDateTime().Ticks,
            new TimeSpan(24, 0, 0).Ticks,
            0,
            0
        );
    }

    /// <summary>
    /// Doubles every single quote so a value can sit inside a '...' SQL literal; for example, a
    /// server named ab'c becomes ab''c. A null input returns null.
    /// </summary>
    private static string EscapeSqlLiteral(string value)
    {
        return value?.Replace("'", "''");
    }

    /// <summary>
    /// Runs at most one deactivation pass and at most one deletion pass. In each pair, the
    /// all-types switch wins over the unknown-only switch. For example, with
    /// NonActiveAssetRadarComp on at 30 days and the unknown-only switch on at 10 days, only the
    /// 30-day all-types deactivation runs. A switch whose day count is 0 or less counts as off.
    /// </summary>
    private void CleanupAssetRadar(ITsysASServersCachedRow currentServer, IDbConnection conn)
    {
        try
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.AssetRadar = CleanupStatus.InProgress;

            if (currentServer.NonActiveAssetRadarComp && currentServer.NonActiveAssetRadarCompDays > 0)
            {
                DeactivateAssetRadarAssets(currentServer.NonActiveAssetRadarCompDays, false, conn);
            }
            else if (currentServer.NonActiveAssetRadarCompUnknownOnly && currentServer.NonActiveAssetRadarCompUnknownOnlyDays > 0)
            {
                DeactivateAssetRadarAssets(currentServer.NonActiveAssetRadarCompUnknownOnlyDays, true, conn);
            }

            // Deletion is decided independently of deactivation, so both may run in the same
            // cycle. Deactivation always runs first.
            if (currentServer.DelAssetRadarComp && currentServer.DelAssetRadarDays > 0)
            {
                DeleteAssetRadarAssets(currentServer.DelAssetRadarDays, false, conn);
            }
            else if (currentServer.DelAssetRadarCompUnknownOnly && currentServer.DelAssetRadarCompUnknownOnlyDays > 0)
            {
                DeleteAssetRadarAssets(currentServer.DelAssetRadarCompUnknownOnlyDays, true, conn);
            }

            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.AssetRadar = CleanupStatus.Idle;
        }
        catch (Exception exc)
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.AssetRadar = CleanupStatus.Failed;
            Logger.Info(exc, "CLEANUP AssetRadar");
        }
    }

    /// <summary>
    /// Removes all extended display data, but only while the productivity displays toggle is on and
    /// extended display scanning is off. In every other case it returns without changing the
    /// status.
    /// </summary>
    private void CleanUpExtendedDisplays(IDbConnection conn)
    {
        if (!FeatureTogglesProvider.IsProductivityDisplaysEnabled || _scanConfig.TsysConfig.Config.IsExtendedDisplayScanningEnabled)
        {
            return;
        }

        _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.ExtendedDisplays = CleanupStatus.InProgress;

        try
        {
            using var dbContext = new DbContextFactory().Create(conn);
            _extendedDisplayManager.RemoveAllExtendedDisplayData(dbContext);

            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.ExtendedDisplays = CleanupStatus.Idle;
        }
        catch (Exception)
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.ExtendedDisplays = CleanupStatus.Failed;
        }
    }

    /// <summary>
    /// Rebuilds the table of domains the AD steps skip. The "workgroup" key is always added, so
    /// assets in that domain are never looked up. Each user domain whose lower-cased name is not
    /// yet a key is passed, with the table, to GetDomainCanBeContacted, which receives the table
    /// and can add to it.
    /// </summary>
    private void SetUnavailableDomains(Hashtable hashtable, IDbConnection conn)
    {
        // Cleared first because the same object is reused every cycle. A domain that was
        // unreachable in the last cycle therefore gets checked again.
        hashtable.Clear();
        hashtable.Add("workgroup", string.Empty);

        using var dbContext = _dbContextFactory.Create(conn);
        var domains = _adUserManager.GetAllUserDomains(dbContext);

        foreach (var userDomain in domains)
        {
            if (hashtable.ContainsKey(userDomain.ToLowerInvariant()))
            {
                continue;
            }

            _activeDirectory.GetDomainCanBeContacted(userDomain, hashtable, LogSection.Logic);
        }
    }

    /// <summary>
    /// Runs only when the DeleteDuplicateAdComputers app setting equals 1; any other value turns it
    /// off. For each asset of this server with more than one tblADComputers row, the newest row by
    /// Lastchanged is kept and the others are deleted. For example, three rows changed on days 1, 5
    /// and 3 leave only the day-5 row.
    /// </summary>
    private void DeleteDuplicateAdComputers(IDbConnection conn)
    {
        if (ConfigurationReader.GetIntSetting("DeleteDuplicateAdComputers") != 1)
        {
            return;
        }

        try
        {
            Logger.LogSection(LogSection.Logic, LogLevel.Info, "Cleanup DeleteDuplicateAdComputers",
                LoggingType.AppendSeperator);
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.DuplicateAdComputers =
                CleanupStatus.InProgress;

            var dt = _db.ExecuteDataset(conn,
                @"SELECT COUNT(tblADComputers.AdcomputerID) cnt, tblADComputers.AssetID FROM tblADComputers 
                    INNER JOIN tblAssets ON tblAssets.AssetID = tblADComputers.AssetID
                    WHERE tblAssets.Scanserver = @Scanserver
                    GROUP BY tblADComputers.AssetID
                    HAVING COUNT(tblADComputers.AdcomputerID) > 1", _db.NewDBParameter("@Scanserver", _scanConfig.ThisServer));

            try
            {
                Logger.LogSection(LogSection.Logic, LogLevel.Info,
                    $"Cleanup DeleteDuplicateAdComputers - duplicate entries found for {dt.Rows.Count} assets", LoggingType.AppendSeperator);

                foreach (DataRow row in dt.Rows)
                {
                    // The TOP 1 subquery picks the newest AdcomputerID of the asset, and NOT IN
                    // removes every other row. Each asset gets its own statement, so an error
                    // stops the loop at that asset and reaches the outer catch.
                    _db.ExecuteNonQuery(conn, @"DELETE FROM tblADComputers WHERE AssetID = @AssetId AND AdcomputerID NOT IN 
                                                       (SELECT TOP 1 AdcomputerID FROM tblADComputers WHERE AssetID = @AssetId order by Lastchanged DESC)",
                        _db.NewDBParameter("@AssetId", row["AssetID"]));
                }

                _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.DuplicateAdComputers =
                    CleanupStatus.Idle;
            }
            finally
            {
                // The DataTable is disposed even when a delete throws; the exception then
                // continues to the outer catch.
                dt.Dispose();
            }
        }
        catch (Exception exc)
        {
            if (_scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration != null)
            {
                _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.DuplicateAdComputers =
                    CleanupStatus.Failed;
            }

            Logger.Info(exc, "CLEANUP DeleteDuplicateAdComputers ");
        }
    }

    /// <summary>
    /// Prunes recognition data through one shared context. Fingerprints, device recognitions and
    /// queue items that are old and unlinked go first, then old HUA rows. A failure in any call
    /// skips the rest and marks the step Failed without logging the exception.
    /// </summary>
    private void RemoveOldRecognitionData(IDbConnection conn)
    {
        _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveOldRecognitionData =
            CleanupStatus.InProgress;

        try
        {
            using var dbContext = _dbContextFactory.Create(conn);
            RemoveOldAndUnlinked("fingerprints", _deviceFingerPrintRepository, dbContext);
            RemoveOldAndUnlinked("device recognitions", _deviceRecognitionRepository, dbContext);
            RemoveOldAndUnlinked("queue items", _systemRecognitionQueueRepository, dbContext);
            RemoveOldHua(dbContext);

            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveOldRecognitionData =
                CleanupStatus.Idle;
        }
        catch (Exception)
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveOldRecognitionData =
                CleanupStatus.Failed;
        }
    }

    /// <summary>
    /// Deletes old and unlinked items from the recognition processes if needed
    /// </summary>
    private void RemoveOldAndUnlinked(string name, ICanRemoveOldAndUnlinked repository,
        IDbContext dbContext)
    {
        // The cutoff is the database time minus 14 days. What counts as unlinked is decided by
        // each repository, and only a positive count is logged.
        var numRemoved = repository.RemoveOldAndUnlinked(_dateTimeService.GetDatabaseDateTime().AddDays(-14), dbContext);
        if (numRemoved > 0)
        {
            Logger.LogSection(LogSection.CleanUp, LogLevel.Info, $"Deleting {numRemoved} old & unlinked {name} from DB", LoggingType.AppendSeperator);
        }
    }

    /// <summary>
    /// Deletes old HUAs from DB
    /// </summary>
    private void RemoveOldHua(IDbContext dbContext)
    {
        var numRemoved = _deviceFingerPrintRepository.RemoveOldHua(dbContext);
        if (numRemoved > 0)
        {
            Logger.LogSection(LogSection.CleanUp, LogLevel.Info, $"Deleting {numRemoved} old HUA's from DB", LoggingType.AppendSeperator);
        }
    }

    /// <summary>
    /// A positive day count removes this server's Windows cluster logs older than that many days. A
    /// value of -1 removes all of this server's cluster logs. Any other value removes nothing and
    /// still ends as Idle. SaveChanges runs after either branch, within the same context.
    /// </summary>
    private void RemoveWindowsClusterLogs(int windowsClusterCleanupDays, IDbConnection conn, bool isCleanupConfigurationEnabled)
    {
        if (!isCleanupConfigurationEnabled)
            return;

        try
        {
            Logger.LogSection(LogSection.Logic, LogLevel.Info, $"Cleanup Windows cluster logs.", LoggingType.AppendSeperator);
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveWindowsClusterLogs = CleanupStatus.InProgress;

            using (var dbContext = _dbContextFactory.Create(conn))
            {
                if (windowsClusterCleanupDays > 0)
                {
                    _windowsClusterLogManager.RemoveOlderThanAndSave(windowsClusterCleanupDays, _scanConfig.ThisServer, dbContext);
                }
                else if (windowsClusterCleanupDays == -1)
                {
                    _windowsClusterLogManager.RemoveAllAndSave(_scanConfig.ThisServer, dbContext);
                }
                dbContext.SaveChanges();

                _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveWindowsClusterLogs = CleanupStatus.Idle;
            }
        }
        catch (Exception ex)
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveWindowsClusterLogs = CleanupStatus.Failed;
            Logger.Info(ex, $"Cleanup Windows cluster logs.");
        }
    }

    /// <summary>
    /// Follows the same day-count rule as RemoveWindowsClusterLogs, applied to Hyper-V logs through
    /// _hyperVLogManager.
    /// </summary>
    private void RemoveHyperVLogs(int hypervCleanupDays, IDbConnection conn, bool isCleanupConfigurationEnabled)
    {
        if (!isCleanupConfigurationEnabled)
            return;

        try
        {
            Logger.LogSection(LogSection.Logic, LogLevel.Info, $"Cleanup Hyper-V logs.", LoggingType.AppendSeperator);
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveHyperVLogs = CleanupStatus.InProgress;

            using (var dbContext = _dbContextFactory.Create(conn))
            {
                if (hypervCleanupDays > 0)
                {
                    _hyperVLogManager.RemoveOlderThanAndSave(hypervCleanupDays, _scanConfig.ThisServer, dbContext);
                }
                else if (hypervCleanupDays == -1)
                {
                    _hyperVLogManager.RemoveAllAndSave(_scanConfig.ThisServer, dbContext);
                }
                dbContext.SaveChanges();

                _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveHyperVLogs = CleanupStatus.Idle;
            }
        }
        catch (Exception ex)
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveHyperVLogs = CleanupStatus.Failed;
            Logger.Info(ex, $"Cleanup Hyper-V logs.");
        }
    }

    /// <summary>
    /// Runs every cycle with no switch. It deletes htbleventinfochecks rows whose datechanged is
    /// more than 14 days before the current date, with htblscheduleinfo joined on InfoID.
    /// </summary>
    private void RemoveCheckedEvents(IDbConnection conn)
    {
        try
        {
            Logger.LogSection(LogSection.Logic, LogLevel.Info, "Cleanup Checked events", LoggingType.AppendSeperator);
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveCheckedEvents = CleanupStatus.InProgress;

            _db.ExecuteDelete("htbleventinfochecks", "EventCheckID",
                "datechanged < " + _scanConfig.SqlRepository.GetCurrentDateCondition(-14), conn,
                new JoinTable("htblscheduleinfo", "InfoID", null));

            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveCheckedEvents = CleanupStatus.Idle;
        }
        catch (Exception exc)
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveCheckedEvents = CleanupStatus.Failed;
            Logger.Info(exc, "CLEANUP CHECKED EVENTS");
        }
    }

    /// <summary>
    /// No setting controls this step. Notifications whose ExpirationDate lies before the current
    /// date, offset 0, are deleted every cycle.
    /// </summary>
    private void RemoveOldNotifications(IDbConnection conn)
    {
        try
        {
            Logger.LogSection(LogSection.Logic, LogLevel.Info, "Cleanup old notifications", LoggingType.AppendSeperator);
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveOldNotifications = CleanupStatus.InProgress;

            _db.ExecuteNonQuery(conn, "DELETE FROM tblNotification WHERE ExpirationDate < " + _scanConfig.SqlRepository.GetCurrentDateCondition(0));

            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveOldNotifications = CleanupStatus.Idle;
        }
        catch (Exception exc)
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveOldNotifications = CleanupStatus.Failed;
            Logger.Info(exc, "CLEANUP NOTIFICATIONS");
        }
    }

    /// <summary>
    /// Follows the same rule as the checked events: htblnotificationschecked rows dated more than
    /// 14 days back are deleted, with htblhistory joined on histid.
    /// </summary>
    private void RemoveCheckedNotifications(IDbConnection conn)
    {
        try
        {
            Logger.LogSection(LogSection.Logic, LogLevel.Info, "Cleanup Checked notifications", LoggingType.AppendSeperator);
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveCheckedNotifications = CleanupStatus.InProgress;

            _db.ExecuteDelete("htblnotificationschecked", "checkid",
                "date < " + _scanConfig.SqlRepository.GetCurrentDateCondition(-14), conn,
                new JoinTable("htblhistory", "histid", null));

            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveCheckedNotifications = CleanupStatus.Idle;
        }
        catch (Exception exc)
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveCheckedNotifications = CleanupStatus.Failed;
            Logger.Info(exc, "CLEANUP CHECKED NOTIFICATIONS");
        }
    }

    /// <summary>
    /// ScanHistoryDays chooses the scope for this server's tblScanHistory rows. A value of 30
    /// removes rows with ScanTime more than 30 days old. A value of -1 removes every row of this
    /// server's assets. A value of 0 or any other value removes nothing. The join to tblAssets on
    /// AssetId is what lets the filter use tblAssets.Scanserver.
    /// </summary>
    private void RemoveOldScanHistory(ITsysASServersCachedRow currentServer, IDbConnection conn)
    {
        try
        {
            Logger.LogSection(LogSection.Logic, LogLevel.Info, "Cleanup Scan history", LoggingType.AppendSeperator);
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveOldScanHistory = CleanupStatus.InProgress;

            var scanHistoryDays = currentServer.ScanHistoryDays;
            if (scanHistoryDays > 0)
            {
                _db.ExecuteDelete("tblScanHistory", " ScanHistoryId",
                    "tblAssets.Scanserver='" + EscapeSqlLiteral(_scanConfig.ThisServer) + "' AND ScanTime < " +
                    _scanConfig.SqlRepository.GetCurrentDateCondition(-currentServer.ScanHistoryDays), conn,
                    new JoinTable("tblAssets", "AssetId", "AssetID"));
            }
            else if (scanHistoryDays == -1)
            {
                _db.ExecuteDelete("tblScanHistory", " ScanHistoryId",
                    "tblAssets.Scanserver='" + EscapeSqlLiteral(_scanConfig.ThisServer) + "'", conn,
                    new JoinTable("tblAssets", "AssetId", "AssetID"));
            }

            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveOldScanHistory = CleanupStatus.Idle;
        }
        catch (Exception exc)
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveOldScanHistory = CleanupStatus.Failed;
            Logger.Info(exc, "CLEANUP SCANHISTORY");
        }
    }

    /// <summary>
    /// Delegates fully to DeleteLocalInstallationNotifications, which decides which rows count as
    /// old.
    /// </summary>
    private void RemoveOldLocalInstallationNotifications(IDbConnection conn)
    {
        try
        {
            Logger.LogSection(LogSection.Logic, LogLevel.Info, "Cleanup old local installation notifications", LoggingType.AppendSeperator);
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveOldLocalInstallationNotifications = CleanupStatus.InProgress;

            using (var dbContext = _dbContextFactory.Create(conn))
            {
                _localInstallationNotificationManager.DeleteLocalInstallationNotifications(dbContext);

                _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveOldLocalInstallationNotifications = CleanupStatus.Idle;
            }
        }
        catch (Exception exc)
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveOldLocalInstallationNotifications = CleanupStatus.Failed;
            Logger.Info(exc, "CLEANUP OLD UPDATE LINKS TO ASSERVER");
        }
    }

    /// <summary>
    /// Removes cloud reference rows that no data uses any more, in the order states, asset types,
    /// relation types. Each helper catches and logs its own error, so one failing delete does not
    /// stop the other two.
    /// </summary>
    private void RemoveOldCloudReferenceData(IDbConnection conn)
    {
        _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveOldCloudReferenceData = CleanupStatus.InProgress;

        try
        {
            RemoveUnusedCloudAssetStates(conn);
            RemoveUnusedCloudAssetTypes(conn);
            RemoveUnusedCloudAssetRelationTypes(conn);

            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveOldCloudReferenceData = CleanupStatus.Idle;
        }
        catch (Exception)
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveOldCloudReferenceData = CleanupStatus.Failed;
        }
    }

    /// <summary>
    /// Only cloud-sourced states (CloudId set) that no tblAssetCustom row uses are deleted. States
    /// without a CloudId are never touched.
    /// </summary>
    private void RemoveUnusedCloudAssetStates(IDbConnection conn)
    {
        try
        {
            var numberOfRowsAffected = _db.ExecuteNonQuery(conn,
                "DELETE FROM tblState WHERE CloudId IS NOT NULL AND NOT EXISTS(SELECT 1 FROM tblAssetCustom ac WHERE ac.[State] = tblState.[State])");
            if (numberOfRowsAffected > 0)
            {
                Logger.LogSection(LogSection.Logic, LogLevel.Info, $"Deleted {numberOfRowsAffected} unused cloud asset states", LoggingType.AppendSeperator);
            }
        }
        catch (Exception exc)
        {
            Logger.Info(exc, "CLEANUP UNUSED CLOUD ASSET STATES");
        }
    }

    /// <summary>
    /// A cloud relation type is kept while either an asset relation or an asset-user relation still
    /// uses its RelationTypeID.
    /// </summary>
    private void RemoveUnusedCloudAssetRelationTypes(IDbConnection conn)
    {
        try
        {
            var numberOfRowsAffected = _db.ExecuteNonQuery(conn, @"DELETE FROM tsysAssetRelationTypes 
                                WHERE CloudId IS NOT NULL
                                    AND NOT EXISTS(SELECT 1 FROM tblAssetRelations ar WHERE ar.[Type] = tsysAssetRelationTypes.RelationTypeID) 
                                    AND NOT EXISTS(SELECT 1 FROM tblAssetUserRelations aur WHERE aur.[Type] = tsysAssetRelationTypes.RelationTypeID)");
            if (numberOfRowsAffected > 0)
            {
                Logger.LogSection(LogSection.Logic, LogLevel.Info, $"Deleted {numberOfRowsAffected} unused cloud asset relation types", LoggingType.AppendSeperator);
            }
        }
        catch (Exception exc)
        {
            Logger.Info(exc, "CLEANUP UNUSED CLOUD ASSET RELATION TYPES");
        }
    }

    /// <summary>
    /// A cloud asset type is deleted only when no asset, no tsysAssetTypeExclude entry and no
    /// device recognition refers to it. If any one of the three still does, the type stays.
    /// </summary>
    private void RemoveUnusedCloudAssetTypes(IDbConnection conn)
    {
        try
        {
            var numberOfRowsAffected = _db.ExecuteNonQuery(conn, @"DELETE FROM tsysAssetTypes 
	                            WHERE CloudId IS NOT NULL 
	                            AND NOT EXISTS(SELECT 1 FROM tblAssets a WHERE a.Assettype = tsysAssetTypes.AssetType) 
	                            AND NOT EXISTS(SELECT 1 FROM tsysAssetTypeExclude e WHERE e.AssetType = tsysAssetTypes.AssetType) 
	                            AND NOT EXISTS(SELECT 1 FROM tblDeviceRecognition dr WHERE dr.[Type] = tsysAssetTypes.AssetType)");
            if (numberOfRowsAffected > 0)
            {
                Logger.LogSection(LogSection.Logic, LogLevel.Info, $"Deleted {numberOfRowsAffected} unused cloud asset types", LoggingType.AppendSeperator);
            }
        }
        catch (Exception exc)
        {
            Logger.Info(exc, "CLEANUP UNUSED CLOUD ASSET TYPES");
        }
    }

    /// <summary>
    /// Shrinks the transaction log files of the current database. This happens only on SQL Server,
    /// only when DoNotShrinkLogFiles is off, and only under the simple recovery model. A checkpoint
    /// runs first so the inactive part of the log can be freed. Then each sysfiles entry whose name
    /// contains LOG is shrunk with a DBCC SHRINKFILE target of 50 MB.
    /// </summary>
    private void CleanupSqlServer(IDbConnection conn)
    {
        if (!_scanConfig.IsSqlServer)
        {
            return;
        }

        if (_scanConfig.TsysConfig.Config.DoNotShrinkLogFiles)
        {
            return;
        }

        Logger.LogSection(LogSection.Logic, LogLevel.Info, "Cleanup SQL Server", LoggingType.AppendSeperator);
        _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.SqlServer = CleanupStatus.InProgress;

        try
        {
            // databasepropertyex with 'Recovery' returns the model name. The comparison is done
            // lower-cased, so SIMPLE also matches.
            var isSimpleRecovery = false;
            using (var recoveryTable = _db.ExecuteDataset(conn,
                       "SELECT name, databasepropertyex (name,'Recovery') AS rc FROM master..sysdatabases WHERE name = db_name()"))
            {
                foreach (DataRow row in recoveryTable.Rows)
                {
                    if (MyStrings.LCase(row["rc"].ToString()) == "simple")
                    {
                        isSimpleRecovery = true;
                    }
                }
            }

            if (!isSimpleRecovery)
            {
                return;
            }

            // Under the simple recovery model, a checkpoint lets SQL Server mark the log space
            // before it as reusable, so the shrink below has room to give back.
            _db.ExecuteNonQuery("checkpoint");

            using (var logFilesTable = _db.ExecuteDataset(conn, "SELECT Name FROM sysfiles WHERE name LIKE '%LOG%'"))
            {
                foreach (DataRow row in logFilesTable.Rows)
                {
                    // Closing brackets in the file name are doubled so the name stays inside its [
                    // ] quoting; for example, a file named x]y becomes [x]]y].
                    _db.ExecuteNonQuery("DBCC SHRINKFILE ([" + row["Name"]?.ToString().Replace("]", "]]") + "],50)");
                }
            }

            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.SqlServer = CleanupStatus.Idle;
        }
        catch (Exception exc)
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.SqlServer = CleanupStatus.Failed;
            Logger.Info(exc, "CLEANUP SHRINK");
        }
    }

    /// <summary>
    /// Deletes tblLoginLog rows whose Date is more than delLoginLogDays back; for example, 60
    /// builds the date condition at -60 days. No Scanserver filter is applied to this table.
    /// </summary>
    private void RemoveOldLoginLogs(int delLoginLogDays, IDbConnection conn, bool isCleanupConfigurationEnabled)
    {
        if (!isCleanupConfigurationEnabled)
            return;

        try
        {
            Logger.LogSection(LogSection.Logic, LogLevel.Info, "Cleanup Delloginlogdays", LoggingType.AppendSeperator);
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveLoginLogs = CleanupStatus.InProgress;

            _db.ExecuteDelete("tblLoginLog", "LogID", "Date < " + _scanConfig.SqlRepository.GetCurrentDateCondition(-delLoginLogDays), conn);

            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveLoginLogs = CleanupStatus.Idle;
        }
        catch (Exception exc)
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveLoginLogs = CleanupStatus.Failed;
            Logger.Info(exc, "CLEANUP DelLoginLogDays ");
        }
    }

    /// <summary>
    /// Config logs reach tblAssets through tblUsers. tblConfigLog joins tblUsers on UserID, and
    /// tblUsers joins tblAssets on AssetId. That chain is what lets the filter keep to this server.
    /// </summary>
    private void RemoveOldConfigurationLogs(int delconfiglogdays, IDbConnection conn, bool isCleanupConfigurationEnabled)
    {
        if (!isCleanupConfigurationEnabled)
            return;

        try
        {
            Logger.LogSection(LogSection.Logic, LogLevel.Info, "Cleanup DelConfigurationLogDays", LoggingType.AppendSeperator);
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveConfigLogs = CleanupStatus.InProgress;

            _db.ExecuteDelete("tblConfigLog", "LogID", "tblAssets.Scanserver='" + EscapeSqlLiteral(_scanConfig.ThisServer) + "' AND Date < " + _scanConfig.SqlRepository.GetCurrentDateCondition(-delconfiglogdays), conn,
                new JoinTable("tblUsers", "UserID", "UserID"), new JoinTable("tblAssets", "AssetId", "AssetID", "tblUsers"));

            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveConfigLogs = CleanupStatus.Idle;
        }
        catch (Exception exc)
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveConfigLogs = CleanupStatus.Failed;
            Logger.Info(exc, "CLEANUP DelConfigurationLogDays ");
        }
    }

    /// <summary>
    /// Removes tblUptime rows of this server's assets whose EventTime is older than deluptimedays.
    /// </summary>
    private void RemoveOldUptime(int deluptimedays, IDbConnection conn, bool isCleanupConfigurationEnabled)
    {
        if (!isCleanupConfigurationEnabled)
            return;

        try
        {
            Logger.LogSection(LogSection.Logic, LogLevel.Info, "Cleanup DELUptimeDays", LoggingType.AppendSeperator);
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveUpTimeHistory = CleanupStatus.InProgress;

            _db.ExecuteDelete("tblUptime", "UptimeID", "tblAssets.Scanserver='" + EscapeSqlLiteral(_scanConfig.ThisServer) + "' AND EventTime < " + _scanConfig.SqlRepository.GetCurrentDateCondition(-deluptimedays), conn,
                    new JoinTable("tblAssets", "AssetId", "AssetID"));

            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveUpTimeHistory = CleanupStatus.Idle;
        }
        catch (Exception exc)
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveUpTimeHistory = CleanupStatus.Failed;
            Logger.Info(exc, "CLEANUP DELUptimeDays ");
        }
    }

    /// <summary>
    /// Clears logon history in two tables using the same cutoff. Windows rows in tblCPlogoninfo
    /// join tblAssets directly, and Linux rows in tblLinuxUserLogon are joined through tblLinuxUser
    /// to reach the asset. If the first delete throws, the Linux rows stay until the next cycle.
    /// </summary>
    private void RemoveUserLogonHistory(int delloginfodays, IDbConnection conn, bool isCleanupConfigurationEnabled)
    {
        if (!isCleanupConfigurationEnabled)
            return;

        try
        {
            Logger.LogSection(LogSection.Logic, LogLevel.Info, "Cleanup DELLOGONINFO", LoggingType.AppendSeperator);
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveUserLogonHistory =
                CleanupStatus.InProgress;

            _db.ExecuteDelete("tblCPlogoninfo", "ID",
                    "tblAssets.Scanserver='" + EscapeSqlLiteral(_scanConfig.ThisServer) + "' AND logontime < " +
                    _scanConfig.SqlRepository.GetCurrentDateCondition(-delloginfodays), conn,
                    new JoinTable("tblAssets", "AssetId", "AssetID"));

            _db.ExecuteDelete("tblLinuxUserLogon", "Id",
                    "tblAssets.Scanserver='" + EscapeSqlLiteral(_scanConfig.ThisServer) + "' AND logontime < " +
                    _scanConfig.SqlRepository.GetCurrentDateCondition(-delloginfodays), conn,
                    new JoinTable("tblLinuxUser", "Id", "Id"),
                    new JoinTable("tblAssets", "AssetId", "AssetID", "tblLinuxUser"));

            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveUserLogonHistory =
                CleanupStatus.Idle;
        }
        catch (Exception exc)
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveUserLogonHistory =
                CleanupStatus.Failed;
            Logger.Info(exc, "CLEANUP DELLOGONINFO ");
        }
    }

    /// <summary>
    /// tsyserrors rows carry their own Scanserver column, so no join is needed. Rows whose Added
    /// date is older than delsyslogdays are removed.
    /// </summary>
    private void RemoveOldSystemLogs(int delsyslogdays, IDbConnection conn, bool isCleanupConfigurationEnabled)
    {
        if (!isCleanupConfigurationEnabled)
            return;

        try
        {
            Logger.LogSection(LogSection.Logic, LogLevel.Info, "Cleanup DELSYSLOGDAYS", LoggingType.AppendSeperator);
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveOldErrors =
                CleanupStatus.InProgress;

            _db.ExecuteDelete("tsyserrors", "Errorid",
                $"Added < {_scanConfig.SqlRepository.GetCurrentDateCondition(-delsyslogdays)} AND Scanserver = '{EscapeSqlLiteral(_scanConfig.ThisServer)}'", conn);

            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveOldErrors = CleanupStatus.Idle;
        }
        catch (Exception arg)
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveOldErrors =
                CleanupStatus.Failed;
            Logger.Info(arg, "CLEANUP DELSYSLOGDAYS ");
        }
    }

    /// <summary>
    /// Runs only when GetNumberOfServers reports exactly one server; with two or more it returns
    /// before setting any status. It deletes tblNtlogMessage rows that no tblNtlog,
    /// tblWindowsClusterLog or tblHyperVLog row references, 100 at a time, until a pass deletes
    /// none. For example, 250 orphans take passes of 100, 100 and 50, then a final pass of 0.
    /// </summary>
    private void RemoveRedundantNtLogMessages(IDbConnection conn)
    {
        try
        {
            var numberOfServers = _scanConfig.SqlRepository.GetNumberOfServers(_db, conn);

            if (numberOfServers != 1)
            {
                return;
            }

            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveRedundantNtLogMessages =
            CleanupStatus.InProgress;

            //onnodig om asservers actief te laten zoeken naar ntlog dupes als slechts 1 asserver
            int numberOfDeletedMessages;
            do
            {
                // The three LEFT JOINs with IS NULL checks select message ids that no log table
                // points to. TOP (100) caps the rows removed per statement.
                numberOfDeletedMessages = _db.ExecuteNonQuery(conn, @"DELETE FROM tblNtlogMessage WHERE MessageID IN (
                            SELECT TOP (100) tblNtlogMessage.MessageID FROM tblNtlogMessage 
                            LEFT OUTER JOIN tblNtlog ON tblNtlogMessage.MessageID = tblNtlog.MessageID 
                            LEFT OUTER JOIN tblWindowsClusterLog ON tblNtlogMessage.MessageID = tblWindowsClusterLog.EventMessageId   
                            LEFT OUTER JOIN tblHyperVLog ON tblNtlogMessage.MessageID = tblHyperVLog.EventMessageId      
                            WHERE (tblNtlog.MessageID IS NULL AND tblWindowsClusterLog.EventMessageId IS NULL AND tblHyperVLog.EventMessageId IS NULL)
                        )");
            } while (numberOfDeletedMessages > 0); //failsafe om te vermijden dat de cleanup oneindig lijkt te lopen

            // The in-memory message table is emptied only after the database rows are gone. This
            // is done under LockNTLogMessageTable, so no other holder of that lock sees the table
            // while it is being cleared.
            lock (_scanConfig.LockNTLogMessageTable)
            {
                _scanConfig.NTLogMessageTable.Clear();
            }

            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveRedundantNtLogMessages =
               CleanupStatus.Idle;
        }
        catch (Exception exc)
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveRedundantNtLogMessages =
                CleanupStatus.Failed;
            Logger.Info(exc, "CLEANUP tblntlogmessage ");
        }
    }

    /// <summary>
    /// Removes this server's tblntlog rows older than deleventdays. Rows whose message is also used
    /// by a Windows cluster log or a Hyper-V log are kept.
    /// </summary>
    private void RemoveOldEvents(int deleventdays, IDbConnection conn, bool isCleanupConfigurationEnabled)
    {
        if (!isCleanupConfigurationEnabled)
            return;

        try
        {
            Logger.LogSection(LogSection.Logic, LogLevel.Info, "Cleanup DELEVENTDAYS", LoggingType.AppendSeperator);
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveOldEvents =
               CleanupStatus.InProgress;

            // delete all logs of servers scanned by this server that have a timegenerated      older than x   and that are not linked to a cluster or hypervlog (event)
            // *NOTE* first relations with event messages are destroyed (done when an event is removed with the same messageid), after that the event messages are removed using the RemoveRedundantNtLogMessages method
            try
            {
                _db.ExecuteDelete("tblntlog", "EventlogID", $@"tblAssets.Scanserver='{EscapeSqlLiteral(_scanConfig.ThisServer)}' AND timegenerated < {_scanConfig.SqlRepository.GetCurrentDateCondition(-deleventdays)} 
                    AND EventLogId NOT IN (
                    SELECT EventlogID FROM tblNtlog LEFT OUTER JOIN tblNtlogMessage ON tblNtlogMessage.MessageID = tblNtlog.MessageID
                    INNER JOIN tblWindowsClusterLog ON tblWindowsClusterLog.EventMessageId = tblNtlogMessage.MessageID)
                    AND EventLogId NOT IN (
                    SELECT EventlogID FROM tblNtlog LEFT OUTER JOIN tblNtlogMessage ON tblNtlogMessage.MessageID = tblNtlog.MessageID 
                    INNER JOIN tblHyperVLog ON tblHyperVLog.EventMessageId = tblNtlogMessage.MessageID)",
                    conn, new JoinTable("tblAssets", "AssetId", "AssetID"));
            }
            catch (Exception err)
            {
                Logger.Info(err, "DELEVENTDAYS");
            }


            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveOldEvents =
               CleanupStatus.Idle;
        }
        catch (Exception exc)
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveOldEvents =
               CleanupStatus.Failed;
            Logger.Info(exc, "CLEANUP DELEVENTDAYS ");
        }
    }

    /// <summary>
    /// Removes deployment logs (tsysPackageLogs) of assets of this server that are older than the configured number of days.
    /// </summary>
    private void RemoveOldEventLogs(int deploymentlogdays, IDbConnection conn, bool isCleanupConfigurationEnabled)
    {
        if (!isCleanupConfigurationEnabled)
            return;

        try
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveOldEventLogs =
                CleanupStatus.InProgress;

            try
            {
                // The join to tblAssets on AssetId keeps the delete to package logs of this
                // server's assets.
                _db.ExecuteDelete("tsysPackageLogs", "PackageLogID",
                    "tblAssets.Scanserver='" + EscapeSqlLiteral(_scanConfig.ThisServer) + "' AND Added < " +
                    _scanConfig.SqlRepository.GetCurrentDateCondition(-deploymentlogdays), conn,
                    new JoinTable("tblAssets", "AssetId", "AssetID"));
            }
            catch (Exception arg)
            {
                Logger.Info(arg, "Error deleting package log during remove old event logs");
            }

            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveOldEventLogs =
                CleanupStatus.Idle;
        }
        catch (DbException exc)
        {
            Logger.Info(exc, "CLEANUP DELDEPLOYMENTLOGDATS");
        }
        catch (Exception exc2)
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveOldEventLogs =
                CleanupStatus.Failed;
            Logger.Info(exc2, "CLEANUP DELDEPLOYMENTLOGDAYS");
        }
    }

    /// <summary>
    /// Remove old assets
    /// </summary>
    private void RemoveMachinesNotSeenForLong(IDbConnection conn, ITsysASServersCachedRow currentServer)
    {
        // The step needs both DELCOMP on and DELCOMPDAYS above zero.
        if (!currentServer.DELCOMP || currentServer.DELCOMPDAYS <= 0)
            return;

        try
        {
            Logger.LogSection(LogSection.Logic, LogLevel.Info, "Cleanup DELCOMP", LoggingType.AppendSeperator);

            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveMachinesNotSeenForLong =
                CleanupStatus.InProgress;

            // For example, with DELCOMPDAYS 60 and a database time of noon today, @DATE is noon 60
            // days ago and @LASTHOUR is 11:00 today. An asset first seen 30 minutes ago is then
            // spared even if all its scan dates are empty.
            var firstSeenAndLastSeenCutoffDateTime = _dateTimeService.GetDatabaseDateTime().AddDays(-(currentServer.DELCOMPDAYS));

            var lastScansCutoffDateTime = _dateTimeService.GetDatabaseDateTime().AddHours(-1);

            // ORDER BY is appended to the shared query, whose WHERE ends in plain AND clauses. All
            // ids are read into a list before any delete runs.
            var assetsToDelete = _db
                .ExecuteDataset(conn, SQL_AUTO_CLEANUP_NADICOMP + " ORDER BY tblAssets.AssetID",
                    _db.NewDBParameter("@DATE", firstSeenAndLastSeenCutoffDateTime),
                    _db.NewDBParameter("@LASTHOUR", lastScansCutoffDateTime),
                    _db.NewDBParameter("@Scanserver", _scanConfig.ThisServer))
                .AsEnumerable()
                .Select(row => Utils.FixDbNullInt(row.Field<int>("AssetID")))
                .ToList();

            using (var dbContext = _dbContextFactory.Create(conn))
            {
                // Slice(100) hands out batches of at most 100 ids; for example, 250 ids become
                // batches of 100, 100 and 50. A failing batch is logged and the next one still
                // runs, all through the same context.
                foreach (var assetList in assetsToDelete.Slice(100))
                {
                    try
                    {
                        DeleteAssetList(conn, dbContext, assetList.ToList());
                    }
                    catch (Exception ex)
                    {
                        Logger.Info(ex, "DELCOMP");
                    }
                }
                _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveMachinesNotSeenForLong =
                    CleanupStatus.Idle;
            }
        }
        catch (Exception exc)
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveMachinesNotSeenForLong =
                CleanupStatus.Failed;
            Logger.Info(exc, "CLEANUP DELCOMP ");
        }
    }

    /// <summary>
    /// Deletes every asset whose AssetUnique equals the given value, returning 0 at once when none
    /// match. Errors in the lookup and in the deletion are logged and never thrown to the caller.
    /// </summary>
    public int DeleteByAssetUnique(IDbConnection conn, string assetUnique)
    {
        var assetsDeleted = 0;

        try
        {
            List<int> assets;
            // Ids are copied into a list before the DataTable is disposed, so no reader is open
            // while the deletes run.
            using (var assetUniqueTable = _db.ExecuteDataset(conn, "SELECT AssetID FROM tblAssets WHERE AssetUnique = @AssetUnique",
                       _db.NewDBParameter("@AssetUnique", assetUnique)))
            {
                if (assetUniqueTable.Rows.Count == 0)
                    return 0;

                assets = assetUniqueTable
                    .AsEnumerable()
                    .Select(row => Utils.FixDbNullInt(row.Field<int>("AssetID"))).ToList();
            }

            using (var dbContext = _dbContextFactory.Create(conn))
            {
                foreach (var assetList in assets.Slice(100))
                {
                    try
                    {
                        DeleteAssetList(conn, dbContext, assetList.ToList());
                        assetsDeleted++;
                    }
                    catch (Exception exc)
                    {
                        Logger.Info(exc, "DeleteByAssetUnique");
                    }
                }
            }
        }
        catch (Exception exc2)
        {
            Logger.Info(exc2, "CLEANUP DeleteByAssetUnique ");
        }

        return assetsDeleted;
    }

    /// <summary>
    /// Deletes each given asset together with its dependent rows. The helpers put the ids into IN
    /// (...) lists; for example, 3, 7 and 9 give IN(3,7,9). Azure VMs go before resource groups,
    /// because a group is deleted only once none of its VMs remain. Azure AD devices are removed
    /// only under the MS Graph toggle. An exception from any helper ends the call, leaving the
    /// tblAssets rows for a later run.
    /// </summary>
    public void DeleteAssetList(IDbConnection conn, IDbContext dbContext, List<int> assets)
    {
        DeleteOldVmwareGuests(conn, assets);
        DeleteOldVmwareEntries(conn, assets);
        DeleteVmwareCenters(conn, assets);
        DeleteAzureVirtualMachines(conn, assets);
        DeleteAzureResourceGroups(conn, assets);
        if (FeatureTogglesProvider.IsMsGraphAzureAdScanningEnabled)
        {
            DeleteAzureAdDevices(assets);
        }
        DeleteIntuneDevices(conn, assets);
        DirectDeleteAwsInstances(conn, assets);
        DirectDeleteAwsContainers(conn, assets);
        DirectDeleteChromeOsDevices(conn, assets);

        // Hyper-V and Windows cluster data go through the entity context rather than raw SQL, and
        // the Hyper-V guest assets are removed there too.
        DeleteHyperVGuests(dbContext, assets);

        DeleteAirWatchDevices(conn, assets);
        DirectDeleteDeviceFingerPrints(conn, assets);
        DeleteMacOsInfo(conn, assets);
        DeleteLinuxSystem(conn, assets);

        // DirectDeleteAssets should happen at the very end here
        DirectDeleteAssets(conn, assets);
    }

    private void DeleteAzureAdDevices(List<int> assetIds)
    {
        _azureAdManager.DeleteAzureAdDevices(assetIds);
    }

    /// <summary>
    /// Deletes each AirWatch device row of the given assets, together with its tblAssets row, right
    /// away. It then prunes AirWatch users that no device references, and organization groups that
    /// neither a device nor a user references. Both pruning queries cover the whole table, not just
    /// the given assets, so they also catch orphans left by earlier runs.
    /// </summary>
    private void DeleteAirWatchDevices(IDbConnection conn, List<int> assetIds)
    {
        var deviceQuery = $@"SELECT AirWatchDeviceId AS AirWatchDeviceId, AssetID AS AssetId FROM tblAirWatchDevice WHERE AssetID IN({string.Join(",", assetIds)})";
        using (var deviceRows = _db.ExecuteDataset(conn, deviceQuery))
        {
            if (deviceRows.Rows.Count > 0)
            {
                foreach (DataRow row in deviceRows.Rows)
                {
                    var awDeviceId = row["AirWatchDeviceId"];
                    var assetId = row["AssetId"];
                    Logger.LogSection(LogSection.Logic, LogLevel.Info, $"Delete AirWatch Device with AirWatchDeviceId {awDeviceId} (AssetId {assetId})", LoggingType.AppendSeperator);

                    _db.ExecuteDelete("tblAirWatchDevice", "AirWatchDeviceId", $"AirWatchDeviceId = {awDeviceId}", conn);

                    _db.ExecuteDelete("tblAssets", "AssetID", $"AssetID={assetId}", conn);
                }
            }
        }

        // Users are pruned before organization groups, because a group still referenced by a user
        // is kept. Removing the orphan users first frees their groups in the same call.
        using (var awRows = _db.ExecuteDataset(conn, @"SELECT AirWatchUserId
                                                FROM tblAirWatchUser
                                                WHERE 
                                                AirWatchUserId NOT IN (SELECT tblAirWatchDevice.AirWatchUserId 
                                                FROM tblAirWatchDevice Where tblAirWatchDevice.AirWatchUserId IS NOT NULL)"))
        {
            if (awRows.Rows.Count > 0)
            {
                foreach (var row in awRows.Rows)
                {
                    var awUserId = ((DataRow)row)["AirWatchUserId"];
                    Logger.LogSection(LogSection.Logic, LogLevel.Info, $"Delete unlinked AirWatch User with AirWatchUserId {awUserId}", LoggingType.AppendSeperator);

                    _db.ExecuteDelete("tblAirWatchUser", "AirWatchUserId", $"AirWatchUserId = {awUserId}", conn);
                }
            }
        }

        using (var awOrgGroupRows = _db
                   .ExecuteDataset(conn, @"SELECT AirWatchOrganizationGroupId
                                                            FROM tblAirWatchOrganizationGroup
                                                            WHERE 
                                                            AirWatchOrganizationGroupId NOT IN 
                                                            (SELECT tblAirWatchDevice.AirWatchOrganizationGroupId 
                                                            FROM tblAirWatchDevice Where tblAirWatchDevice.AirWatchOrganizationGroupId IS NOT NULL)
                                                            AND AirWatchOrganizationGroupId NOT IN 
                                                            (SELECT tblAirWatchUser.AirWatchOrganizationGroupId 
                                                            FROM tblAirWatchUser Where tblAirWatchUser.AirWatchOrganizationGroupId IS NOT NULL)"))
        {
            if (awOrgGroupRows.Rows.Count <= 0)
                return;

            foreach (var row in awOrgGroupRows.Rows)
            {
                var awOrganizationGroupId = ((DataRow)row)["AirWatchOrganizationGroupId"];
                Logger.LogSection(LogSection.Logic, LogLevel.Info, $"Delete unlinked AirWatch Organization Group with AirWatchOrganizationGroupId {awOrganizationGroupId}", LoggingType.AppendSeperator);

                _db.ExecuteDelete("tblAirWatchOrganizationGroup", "AirWatchOrganizationGroupId", $"AirWatchOrganizationGroupId = {awOrganizationGroupId}", conn);
            }
        }
    }

    /// <summary>
    /// Collects the Hyper-V guests whose guest asset is in the list as (AssetId, HyperVGuestId)
    /// pairs. It then clears cluster and Hyper-V logs for both the assets and those guests, unlinks
    /// the assets' cluster nodes, and drops clusters left without a linked node. Finally it deletes
    /// the guests and their assets. A null result from the manager gives a null pair list, which
    /// each callee treats as empty.
    /// </summary>
    private void DeleteHyperVGuests(IDbContext dbContext, List<int> assets)
    {
        var hyperVGuestByAssetIds = _hyperVGuestManager.GetHyperVGuestByGuestAssetId(assets, dbContext);
        // Key holds the guest's AssetId and Value its HyperVGuestId; the log lines later print
        // them in that pairing.
        var toHyperVGuestList = hyperVGuestByAssetIds?.Select(e => new KeyValuePair<int, int>(e.AssetId, e.Id)).ToList();

        DeleteWindowsClusterLogs(assets, toHyperVGuestList, dbContext);
        DeleteHyperVLog(assets, toHyperVGuestList, dbContext);

        UnlinkWindowsClusterNodes(assets, dbContext);

        DeleteUnAssignedClusters(dbContext);

        DeleteHyperVGuests(toHyperVGuestList, dbContext);
    }

    /// <summary>
    /// First removes the logs of cluster nodes whose AssetId is in the list. Then each guest in the
    /// pair list has the cluster logs tied to its HyperVGuestId cleaned up, one guest at a time.
    /// </summary>
    private void DeleteWindowsClusterLogs(List<int> assets, 
        IEnumerable<KeyValuePair<int, int>> guestList,
        IDbContext dbContext)
    {
        Logger.LogSection(LogSection.Logic, LogLevel.Info, $"Delete Windows Cluster Logs (excepted Hyper-V Guests)", LoggingType.AppendSeperator);

        if (!assets.IsNullOrEmpty()) 
        {
            var windowsClusterNodeIds = _windowsClusterNodeManager.GetWindowsClusterNodeIdsByAssetIds(assets);
            _windowsClusterLogManager.RemoveAndCleanupWindowsClusterLogsForWindowsClusterNodeIds(windowsClusterNodeIds, dbContext);
        }

        var guestAssets = (guestList ?? new List<KeyValuePair<int, int>>()).ToList();
        if (guestAssets.IsNullOrEmpty()) 
            return;

        foreach (var item in guestAssets)
        {
            Logger.LogSection(LogSection.Logic, LogLevel.Info,
                $"Delete Windows Cluster Log with HyperVGuestID {item.Value} (AssetId {item.Key})", LoggingType.AppendSeperator);
            _windowsClusterLogManager.CleanupWindowsClusterLogForHyperVGuestId(item.Value, dbContext);
        }
    }

    /// <summary>
    /// Makes the same two passes as DeleteWindowsClusterLogs, but against Hyper-V logs: first by
    /// asset id, then by HyperVGuestId.
    /// </summary>
    private void DeleteHyperVLog(List<int> assets,
        IEnumerable<KeyValuePair<int, int>> guestList,
        IDbContext dbContext)
    {
        Logger.LogSection(LogSection.Logic, LogLevel.Info, $"Delete Hyper-V Logs (excepted Hyper-V Guests)", LoggingType.AppendSeperator);

        if (!assets.IsNullOrEmpty())
        {
            _hyperVLogManager.RemoveAndCleanupHyperVLogForAssetIds(assets, dbContext);
        }

        var guestAssets = (guestList ?? new List<KeyValuePair<int, int>>()).ToList();
        if (guestAssets.IsNullOrEmpty())
            return;

        foreach (var item in guestAssets)
        {
            Logger.LogSection(LogSection.Logic, LogLevel.Info,
                $"Delete Hyper-V Log with HyperVGuestID {item.Value} (AssetId {item.Key})", LoggingType.AppendSeperator);
            _hyperVLogManager.CleanupHyperVLogForHyperVGuestId(item.Value, dbContext);
        }
    }

    /// <summary>
    /// Delegates to CleanOlderDevices with maxDays and this server's name; what counts as older is
    /// decided there.
    /// </summary>
    private void DeleteAssetRadarLogs(int maxDays, string thisServer, IDbConnection conn, bool isCleanupConfigurationEnabled)
    {
        if (!isCleanupConfigurationEnabled)
            return;

        try
        {
            Logger.LogSection(LogSection.Logic, LogLevel.Info, $"Cleanup Asset Radar Logs", LoggingType.AppendSeperator);
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.DeleteAssetRadarLogs = CleanupStatus.InProgress;
            
            using (var dbContext = _dbContextFactory.Create(conn))
            {
                _assetRadarManager.CleanOlderDevices(maxDays, thisServer, dbContext);

                _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.DeleteAssetRadarLogs = CleanupStatus.Idle;
            }
        }
        catch (Exception ex)
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.DeleteAssetRadarLogs = CleanupStatus.Failed;
            Logger.Info(ex, $"Error during cleanup Asset Radar Logs");
        }
    }

    /// <summary>
    /// Returns only when the LAPS toggle is off and the configured days are not above zero. If
    /// either condition holds, CleanupExpired runs with delLapsDays as given.
    /// </summary>
    private void DeleteExpiredLaps(int delLapsDays, IDbConnection conn, bool isCleanupConfigurationEnabled)
    {
        if (!FeatureTogglesProvider.IsLapsEnabled && !isCleanupConfigurationEnabled)
        {
            return;
        }

        Logger.LogSection(LogSection.Logic, LogLevel.Info, $"Cleanup expired LAPS credentials", LoggingType.AppendSeperator);

        try
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.DeleteExpiredLaps = CleanupStatus.InProgress;
            
            using (var dbContext = _dbContextFactory.Create(conn))
            {
                _lapsCredentialManager.CleanupExpired(delLapsDays, dbContext);

                _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.DeleteExpiredLaps = CleanupStatus.Idle;
            }
        }
        catch (Exception ex)
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.DeleteExpiredLaps = CleanupStatus.Failed;
            Logger.Info(ex, $"Error during cleanup expired LAPS credentials");
        }
    }

    /// <summary>
    /// Passes uniTableCleanupDays straight to CleanUpUniTables, which decides what to prune.
    /// </summary>
    private void CleanupUniTableHistory(int uniTableCleanupDays, IDbConnection conn, bool isCleanupConfigurationEnabled)
    {
        if (!isCleanupConfigurationEnabled)
        {
            return;
        }

        try
        {
            Logger.LogSection(LogSection.Logic, LogLevel.Info, $"Uni table cleanup", LoggingType.AppendSeperator);
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.UniTableHistory = CleanupStatus.InProgress;
         
            using (var dbContext = _dbContextFactory.Create(conn))
            {
                _uniTableManager.CleanUpUniTables(uniTableCleanupDays, dbContext);

                _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.UniTableHistory = CleanupStatus.Idle;
            }
        }
        catch (Exception ex)
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.UniTableHistory = CleanupStatus.Failed;
            Logger.Info(ex, $"Error during Uni table cleanup");
        }
    }

    /// <summary>
    /// Looks up the MAC addresses of the given assets and asks GetInvalidMacAddresses which of them
    /// may go. It then deletes the tblDeviceFingerPrint rows for each address it returns. Every
    /// address gets its own try, so one failure only skips that address.
    /// </summary>
    private void DirectDeleteDeviceFingerPrints(IDbConnection conn, List<int> assetIds)
    {
        var validMacAddresses = GetAssetMacAddresses(conn, assetIds);

        foreach (var invalidAddress in GetInvalidMacAddresses(conn, validMacAddresses))
        {
            try
            {
                Logger.LogSection(LogSection.Logic, LogLevel.Info, $"Delete fingerprints with MAC address '{invalidAddress}'", LoggingType.AppendSeperator);
                var invalidMacAddressParam = _db.NewDBParameter("@p1", $"'{invalidAddress}'");
                _db.ExecuteNonQuery(conn, "DELETE FROM tblDeviceFingerPrint WHERE MacAddress = @p1", invalidMacAddressParam);
            }
            catch (Exception exc)
            {
                Logger.LogSection(LogSection.Logic, LogLevel.Info, $"Error deleting fingerprints with MAC address '{invalidAddress}': {exc.Message}", LoggingType.AppendSeperator);
            }
        }
    }

    /// <summary>
    /// Reads MAC addresses from both tblAssets.Mac and tblAssetMacAddress for the given ids, and
    /// UNION drops duplicate pairs. The result is a lookup from MAC to asset ids.
    /// </summary>
    private ILookup<string, int> GetAssetMacAddresses(IDbConnection conn, List<int> assetIds)
    {
        var macAdressesToUpdate = new List<Tuple<string, int>>();

        var macAdressByAssetIdsQuery =
            $"SELECT AssetID, Mac FROM tblAssets WHERE Mac IS NOT NULL AND AssetID IN({string.Join(",", assetIds)}) UNION SELECT AssetId, Mac FROM tblAssetMacAddress WHERE AssetId IN({string.Join(",", assetIds)})";

        using (var macAddressRows = _db.ExecuteDataset(conn, macAdressByAssetIdsQuery))
        {
            if (macAddressRows.Rows.Count > 0)
            {
                var row = macAddressRows.Rows[0];
                var assetId = Utils.FixDbNullInt(row["AssetID"]);
                var macAdress = Utils.FixDbNull<string>(row["Mac"]);
                macAdressesToUpdate.Add(new Tuple<string, int>(macAdress, assetId));
            }
        }

        return macAdressesToUpdate.ToLookup(t => t.Item1, t => t.Item2);
    }

    /// <summary>
    /// Every asset gets its own try, so one failing delete is logged and the rest continue. The
    /// context here is separate from the one DeleteAssetList receives.
    /// </summary>
    private void DeleteMacOsInfo(IDbConnection conn, List<int> assetIds)
    {
        using var dbContext = _dbContextFactory.Create(conn);
        foreach (var assetId in assetIds)
        {
            try
            {
                _macOsInfoRepository.DeleteByAssetId(assetId, dbContext);
            }
            catch (Exception exc)
            {
                Logger.LogSection(LogSection.Logic, LogLevel.Info, $"Error deleting mac os info for asset id '{assetId}': {exc.Message}", LoggingType.AppendSeperator);
            }
        }
    }

    /// <summary>
    /// Follows the same per-asset pattern as DeleteMacOsInfo, applied to Linux system rows.
    /// </summary>
    private void DeleteLinuxSystem(IDbConnection conn, List<int> assetIds)
    {
        using var dbContext = _dbContextFactory.Create(conn);
        foreach (var assetId in assetIds)
        {
            try
            {
                _linuxSystemRepository.DeleteByAssetId(assetId, dbContext);
            }
            catch (Exception exc)
            {
                Logger.LogSection(LogSection.Logic, LogLevel.Info, $"Error deleting linux system for asset id '{assetId}': {exc.Message}", LoggingType.AppendSeperator);
            }
        }
    }

    /// <summary>
    /// A MAC is kept out of the result if any queried row pairs it with an asset id that the lookup
    /// does not list for it, or if a tblAssetRadarDevice row holds it. All other MACs of the lookup
    /// are returned, and those are the ones whose fingerprints get deleted.
    /// </summary>
    private IEnumerable<string> GetInvalidMacAddresses(IDbConnection conn, ILookup<string, int> validMacAddresses)
    {

        var macAddresses = new List<string>();

        using (var dt = _db.ExecuteDataset(conn,
                   @"SELECT AssetID, Mac FROM tblAssets WHERE Mac IN(@p1) UNION SELECT AssetId, Mac FROM tblAssetMacAddress WHERE Mac IN(@p1)",
                   _db.NewDBParameter("@p1", string.Join(",", validMacAddresses.Select(t => $"'{t.Key}'")))))
        {
            foreach (DataRow row in dt.Rows)
            {
                var assetId = Utils.FixDbNullInt(row["AssetID"]);
                var macAddress = Utils.FixDbNull<string>(row["Mac"]);

                // For example, with lookup {M1: [5]}, a row (5, M1) leaves M1 eligible, while a
                // row (8, M1) marks it as still used by asset 8.
                if (validMacAddresses.Contains(macAddress) && !validMacAddresses[macAddress].Contains(assetId))
                {
                    macAddresses.Add(macAddress);
                }
            }
        }

        using (var dt = _db.ExecuteDataset(conn,
                   @"SELECT MacAddress FROM tblAssetRadarDevice WHERE MacAddress IN(@p1)",
                   _db.NewDBParameter("@p1", string.Join(",", validMacAddresses.Select(t => $"'{t.Key}'")))))
        {
            foreach (var row in dt.Rows)
            {
                var macAddress = Utils.FixDbNull<string>(((DataRow)row)["MacAddress"]);
                if (validMacAddresses.Contains(macAddress))
                {
                    macAddresses.Add(macAddress);
                }
            }
        }

        // This is evaluated when the caller enumerates it. It reads only the lookup and the list
        // built above, not the disposed DataTables.
        return validMacAddresses.Where(id => !macAddresses.Contains(id.Key)).Select(id => id.Key);
    }

    /// <summary>
    /// Deletes the tblAWSInstance rows of the given assets one id at a time, logging each. The
    /// assets themselves go later, in DirectDeleteAssets.
    /// </summary>
    private void DirectDeleteAwsInstances(IDbConnection conn, IEnumerable<int> assetIds)
    {
        using (var instanceRows = _db.ExecuteDataset(conn, $@"SELECT AWSInstanceId AS AWSInstanceId, AssetID AS AssetId 
                            FROM tblAWSInstance WHERE AssetID IN({string.Join(",", assetIds)})"))
        {
            if (instanceRows.Rows.Count > 0)
            {
                foreach (DataRow instanceRow in instanceRows.Rows)
                {
                    var instanceId = instanceRow["AWSInstanceId"];
                    var assetId = instanceRow["AssetId"];
                    Logger.LogSection(LogSection.Logic, LogLevel.Info, $"Delete AWS Instance with Id {instanceId} (AssetId {assetId})", LoggingType.AppendSeperator);

                    _db.ExecuteNonQuery(conn, $"DELETE FROM tblAWSInstance WHERE AWSInstanceId = {instanceId}");
                }
            }
        }
    }

    /// <summary>
    /// Follows the same read-then-delete-per-row pattern for tblChromeOs rows.
    /// </summary>
    private void DirectDeleteChromeOsDevices(IDbConnection conn, IEnumerable<int> assetIds)
    {
        using (var chromeOsRows = _db.ExecuteDataset(conn, $@"SELECT ChromeOsId AS ChromeOsId, AssetID AS AssetId FROM tblChromeOs 
                            WHERE AssetID IN({string.Join(",", assetIds)})"))
        {
            if (chromeOsRows.Rows.Count > 0)
            {
                foreach (DataRow chromeOsRow in chromeOsRows.Rows)
                {
                    var chromeOsId = chromeOsRow["ChromeOsId"];
                    var assetId = chromeOsRow["AssetId"];
                    Logger.LogSection(LogSection.Logic, LogLevel.Info, $"Delete Chrome OS device with Id {chromeOsId} (AssetId {assetId})", LoggingType.AppendSeperator);

                    _db.ExecuteNonQuery(conn, $"DELETE FROM tblChromeOs WHERE ChromeOsId = {chromeOsId}");
                }
            }
        }
    }

    /// <summary>
    /// Tears down each vCenter of the given assets from the leaves up. Disks on clustered
    /// datastores go first, then those datastores, the cluster config rules, the VM overrides and
    /// the datastore clusters. Next come the disks and datastores tied directly to the datacenters,
    /// then ESXi clusters, datacenters, product info and finally the vCenter row. Each child set is
    /// deleted before its parent.
    /// </summary>
    private void DeleteVmwareCenters(IDbConnection conn, IEnumerable<int> assetIds)
    {
        var vcenterQuery = "SELECT VcenterID, AssetID FROM tblVmwareVcenters WHERE AssetID IN(" + string.Join(",", assetIds) + ")";

        using (var vcenterRows = _db.ExecuteDataset(conn, vcenterQuery))
        {
            foreach (DataRow vcenterRow in vcenterRows.Rows)
            {
                var vcenterId = vcenterRow.ItemArray[0];

                using (var datacenterIdRows =
                       _db.ExecuteDataset(conn,
                           "SELECT DatacenterID FROM tblVmwareDatacenters WHERE VcenterID = @vcenterId",
                           _db.NewDBParameter("@vcenterId", vcenterId)))
                {
                    if (datacenterIdRows.Rows.Count > 0)
                    {
                        // For example, datacenters 4 and 9 give the reusable filter DatacenterID
                        // IN (4,9). It is used for the cluster, datastore and ESXi deletes below.
                        var datacenterIdWhereClause = "DatacenterID IN (" +
                                                      string.Join(",",
                                                          datacenterIdRows.AsEnumerable().Select(row =>
                                                              row.Field<int>("DatacenterID"))) + ")";

                        using (var datastoreClusterIdRows =
                               _db.ExecuteDataset(conn,
                                   "SELECT DatastoreClusterID FROM tblVmwareDatastoreClusters WHERE " +
                                   datacenterIdWhereClause))
                        {
                            if (datastoreClusterIdRows.Rows.Count > 0)
                            {
                                var datastoreClusterIdWhereClause = "DatastoreClusterID IN (" +
                                                                    string.Join(",",
                                                                        datastoreClusterIdRows.AsEnumerable().Select(
                                                                            row => row.Field<int>(
                                                                                "DatastoreClusterID"))) + ")";
                                using (var datastoreIdRows = _db.ExecuteDataset(conn,
                                           "SELECT DatastoreID FROM tblVmwareDatastores WHERE " +
                                           datastoreClusterIdWhereClause))
                                {
                                    if (datastoreIdRows.Rows.Count > 0)
                                    {
                                        _db.ExecuteDelete("tblVmwareDisk",
                                            "DiskID",
                                            "DatastoreID IN (" +
                                            string.Join(",",
                                                datastoreIdRows.AsEnumerable().Select(row =>
                                                    row.Field<int>("DatastoreID"))) + ")",
                                            conn);
                                    }
                                }

                                _db.ExecuteNonQuery(conn,
                                    "DELETE FROM tblVmwareDatastores WHERE " +
                                    datastoreClusterIdWhereClause);
                                _db.ExecuteNonQuery(conn,
                                    "DELETE FROM tblVmwareDatastoreClusterConfigRules WHERE " +
                                    datastoreClusterIdWhereClause);
                                _db.ExecuteNonQuery(conn,
                                    "DELETE FROM tblVmwareDatastoreClusterVmOverrides WHERE " +
                                    datastoreClusterIdWhereClause);
                                _db.ExecuteNonQuery(conn,
                                    "DELETE FROM tblVmwareDatastoreClusters WHERE " +
                                    datacenterIdWhereClause);
                            }
                        }

                        // This is the second datastore pass: datastores tied directly to the
                        // datacenters by DatacenterID, including any left after the clustered ones
                        // were removed.
                        using (var datastoreIdRows =
                               _db.ExecuteDataset(conn, "SELECT DatastoreID FROM tblVmwareDatastores WHERE " + datacenterIdWhereClause))
                        {
                            if (datastoreIdRows.Rows.Count > 0)
                            {
                                _db.ExecuteDelete("tblVmwareDisk", "DiskID",
                                    "DatastoreID IN (" +
                                    string.Join(",",
                                        datastoreIdRows.AsEnumerable()
                                            .Select(row => row.Field<int>("DatastoreID"))) + ")", conn);
                            }
                        }

                        _db.ExecuteNonQuery(conn,
                            "DELETE FROM tblVmwareDatastores WHERE " + datacenterIdWhereClause);

                        _db.ExecuteNonQuery(conn,
                            "DELETE FROM tblVmwareEsxiClusters WHERE " + datacenterIdWhereClause);
                        _db.ExecuteNonQuery(conn,
                            "DELETE FROM tblVmwareDatacenters WHERE VcenterID = " + vcenterId);
                    }
                }

                // Runs even when the vCenter had no datacenters, so the product info and the
                // vCenter row are always removed.
                Logger.LogSection(LogSection.Logic, LogLevel.Info, $"Delete Vmware VCenter with Id {vcenterId} (AssetId {vcenterRow.ItemArray[1]})", LoggingType.AppendSeperator);
                _db.ExecuteNonQuery(conn, "DELETE FROM tblVmwareProductInfo WHERE VcenterID = " + vcenterId);

                _db.ExecuteNonQuery(conn, "DELETE FROM tblVmwareVcenters WHERE VcenterID = " + vcenterId);
            }
        }
    }

    /// <summary>
    /// Deletes the Intune device rows of the given assets one at a time, logging each.
    /// </summary>
    private void DeleteIntuneDevices(IDbConnection conn, IEnumerable<int> assetIds)
    {
        using (var intuneDeviceRows = _db.ExecuteDataset(conn, $@"SELECT Id AS Id, AssetID AS AssetId FROM tblIntuneDevice WHERE AssetID IN({string.Join(",", assetIds)})"))
        {
            if (intuneDeviceRows.Rows.Count > 0)
            {
                foreach (DataRow intuneDeviceRow in intuneDeviceRows.Rows)
                {
                    var intuneDeviceId = intuneDeviceRow["Id"];
                    var assetId = intuneDeviceRow["AssetId"];
                    Logger.LogSection(LogSection.Logic, LogLevel.Info, $"Delete Intune device with Id {intuneDeviceId} (AssetId {assetId})", LoggingType.AppendSeperator);

                    _db.ExecuteNonQuery(conn, $"DELETE FROM tblIntuneDevice WHERE Id={intuneDeviceId}");
                }
            }
        }

        // The container cleanup covers the whole table: every tblIntuneContainer that no device
        // row points to goes, including containers emptied by this call.
        var numberOrRowsAffected = _db.ExecuteNonQuery(conn, "DELETE FROM tblIntuneContainer WHERE NOT EXISTS(SELECT 1 FROM tblIntuneDevice WHERE tblIntuneDevice.IntuneContainerId = tblIntuneContainer.Id)");
        if (numberOrRowsAffected > 0)
        {
            Logger.LogSection(LogSection.Logic, LogLevel.Info, $"Deleted {numberOrRowsAffected} empty Intune containers", LoggingType.AppendSeperator);
        }
    }

    /// <summary>
    /// Network interfaces are unlinked from the VMs before the VM rows are deleted. vmIds is lazy
    /// and is enumerated inside the unlink call while vmRows is still open.
    /// </summary>
    private void DeleteAzureVirtualMachines(IDbConnection conn, IEnumerable<int> assetIds)
    {
        using (var vmRows = _db.ExecuteDataset(conn, $@"SELECT Id AS Id, AssetID AS AssetId FROM tblAzureVirtualMachine 
                            WHERE AssetID IN({string.Join(",", assetIds)})"))
        {
            if (vmRows.Rows.Count > 0)
            {
                var vmIds = vmRows.Rows.OfType<DataRow>().Select(d => (int)d.ItemArray[0]);
                new AzureNetworkInterfaceRepository(new DbContextFactory()).UnlinkVirtualMachineInterfaces(vmIds, null);

                foreach (DataRow vmRow in vmRows.Rows)
                {
                    var vmId = vmRow.ItemArray[0];
                    var assetId = vmRow.ItemArray[1];
                    Logger.LogSection(LogSection.Logic, LogLevel.Info, $"Delete Azure virtual machine with Id {vmId} (AssetId {assetId})", LoggingType.AppendSeperator);

                    _db.ExecuteNonQuery(conn, $"DELETE FROM tblAzureVirtualMachine WHERE Id = {vmId}");
                }
            }
        }
    }

    /// <summary>
    /// Only resource groups with no remaining tblAzureVirtualMachine row are deleted.
    /// DeleteAssetList removes the batch's VMs first, so a group whose VMs were all in the batch
    /// goes in the same call. As with VMs, its network interfaces are unlinked first.
    /// </summary>
    private void DeleteAzureResourceGroups(IDbConnection conn, IEnumerable<int> assetIds)
    {
        using (var rgRows = _db.ExecuteDataset(conn, $@"SELECT rg.Id AS Id, rg.AssetID AS AssetId FROM tblAzureResourceGroup rg 
            WHERE rg.AssetID IN({string.Join(",", assetIds)}) AND NOT EXISTS(SELECT 1 FROM tblAzureVirtualMachine avm WHERE avm.AzureResourceGroupId = rg.Id)"))
        {
            if (rgRows.Rows.Count > 0)
            {
                var rgIds = rgRows.Rows.OfType<DataRow>().Select(d => (int)d.ItemArray[0]);
                new AzureNetworkInterfaceRepository(new DbContextFactory()).UnlinkResourceGroupInterfaces(rgIds, null);

                foreach (DataRow rgRow in rgRows.Rows)
                {
                    var rgId = rgRow.ItemArray[0];
                    var assetId = rgRow.ItemArray[1];
                    Logger.LogSection(LogSection.Logic, LogLevel.Info, $"Delete Azure resource group with Id {rgId} (AssetId {assetId})", LoggingType.AppendSeperator);

                    _db.ExecuteNonQuery(conn, $"DELETE FROM tblAzureResourceGroup WHERE Id = {rgId}");
                }
            }
        }

    }

    /// <summary>
    /// Remove old SCCM assets that are not being scanned by this server anymore, or remove the
    /// assets that are not being scanned by any server and were not seen anymore for a long time 
    /// when DelSccmDataDays config is greater than '0'
    /// </summary>
    private void DeleteAssetsNotRecentlyScanned(IDbConnection conn, DateTime maxLastDatabaseActionDateTime,
        bool delsccmcomp, bool isCleanupConfigurationEnabled)
    {
        if (!delsccmcomp || !isCleanupConfigurationEnabled)
            return;

        // Asset deletion runs before the unscanned pass. Both passes report through the same
        // DeleteSccmAssets status, so the second pass's outcome is the one left at the end.
        DeleteSccmAssetData(conn, maxLastDatabaseActionDateTime);

        DeleteUnscannedSccmAssets(conn, maxLastDatabaseActionDateTime);
    }

    /// <summary>
    /// Deletes unscanned SCCM assets from SCCM table
    /// </summary>
    private void DeleteUnscannedSccmAssets(IDbConnection conn, DateTime maxLastDatabaseActionDateTime)
    {
        // Deletes only tblSccmAsset rows, never assets: rows of this server's assets whose
        // LastScanDate is empty or before the cutoff. Rows already removed by the previous pass
        // are not found again.
        try
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.DeleteSccmAssets = CleanupStatus.InProgress;
            using (var unscannedSccmDataTable =
                   _db.ExecuteDataset(conn, @"
                                 SELECT sa.SccmAssetId 
                                 FROM tblSccmAsset sa 
                                 LEFT OUTER JOIN tblAssets a ON sa.AssetId = a.AssetID 
                                 WHERE a.Scanserver = @Scanserver
                                 AND (sa.LastScanDate IS NULL OR sa.LastScanDate < @DATE)",
                       _db.NewDBParameter("@DATE", maxLastDatabaseActionDateTime),
                       _db.NewDBParameter("@Scanserver", _scanConfig.ThisServer)))
            {
                if (unscannedSccmDataTable.Rows.Count < 1)
                {
                    _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.DeleteSccmAssets =
                        CleanupStatus.Idle;
                    return;
                }

                foreach (DataRow toDeleteRow in unscannedSccmDataTable.Rows)
                {
                    var sccmAssetId = Utils.FixDbNullInt(toDeleteRow["SccmAssetId"]);

                    Logger.LogSection(LogSection.Logic, LogLevel.Info,
                        $"Delete SCCM asset with Id {sccmAssetId}", LoggingType.AppendSeperator);

                    _db.ExecuteNonQuery(conn, "DELETE FROM tblSccmAsset WHERE SccmAssetId = " + sccmAssetId);
                }

                _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.DeleteSccmAssets =
                    CleanupStatus.Idle;
            }
        }
        catch (Exception exc)
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.DeleteSccmAssets =
                CleanupStatus.Failed;
            Logger.Info(exc, "DeleteSccmData: DelSccmDataDays");
        }
    }

    /// <summary>
    /// Deletes old SCCM records and the assets that were not imported from SCCM
    /// </summary>
    private void DeleteSccmAssetData(IDbConnection conn, DateTime maxLastDatabaseActionDateTime)
    {
        // A row matches when its asset is on this server and has no GUID-shaped AssetUnique. The
        // asset must also not have been seen or actively scanned since the cutoff, must not have
        // PreventCleanup set, and the row's own LastScanDate must be empty or old. Each matching
        // tblSccmAsset row is deleted. Its asset is queued for full deletion unless ScannedBy
        // includes SccmImport.
        try
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.DeleteSccmAssets =
                CleanupStatus.InProgress;

            using (var sccmToDeleteTable =
                   _db.ExecuteDataset(conn, @"SELECT sa.SccmAssetId, a.AssetID, a.ScannedBy FROM tblSccmAsset sa 
                                 LEFT OUTER JOIN tblAssets a ON sa.AssetId = a.AssetID 
                                 LEFT OUTER JOIN tblAssetCustom ac ON a.AssetID = ac.AssetID 
                                 WHERE a.Scanserver = @Scanserver
                                 AND (a.AssetUnique IS NULL OR a.AssetUnique NOT LIKE '________-____-____-____-____________' )
                                 AND (a.Lastseen IS NULL OR a.Lastseen < @DATE) 
                                 AND (a.LastActiveScan IS NULL OR a.LastActiveScan < @DATE) 
                                 AND (ac.PreventCleanup IS NULL OR ac.PreventCleanup = 0)
                                 AND (sa.LastScanDate IS NULL OR sa.LastScanDate < @DATE)",
                       _db.NewDBParameter("@DATE", maxLastDatabaseActionDateTime),
                       _db.NewDBParameter("@Scanserver", _scanConfig.ThisServer)))
            {
                if (sccmToDeleteTable.Rows.Count < 1)
                {
                    _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.DeleteSccmAssets =
                        CleanupStatus.Idle;
                    return;
                }

                var assetsToDelete = new List<int>();
                foreach (DataRow toDeleteRow in sccmToDeleteTable.Rows)
                {
                    var sccmAssetId = Utils.FixDbNullInt(toDeleteRow["SccmAssetId"]);
                    var assetId = Utils.FixDbNullInt(toDeleteRow["AssetID"]);

                    Logger.LogSection(LogSection.Logic, LogLevel.Info,
                        $"Delete SCCM asset with Id {sccmAssetId}{(assetId == 0 ? string.Empty : $" (AssetId {assetId})")}", LoggingType.AppendSeperator);

                    _db.ExecuteNonQuery(conn, "DELETE FROM tblSccmAsset WHERE SccmAssetId = " + sccmAssetId);

                    // An asset id of 0 or below, which the log line above also treats as no asset,
                    // leaves only the SCCM row deleted.
                    if (assetId <= 0)
                    {
                        continue;
                    }

                    var scannedBy = (ScannedBy)Utils.FixDbNullInt(toDeleteRow["ScannedBy"]);

                    // This is a bit test on the ScannedBy flags. An asset with SccmImport set
                    // among other flags is kept, while one without that bit is queued for
                    // DeleteAssetList.
                    if ((scannedBy & ScannedBy.SccmImport) != ScannedBy.SccmImport)
                    {
                        assetsToDelete.Add(assetId);
                    }
                }

                // When every matched asset carries the SccmImport bit, only SCCM rows were removed
                // and the step ends Idle here.
                if (assetsToDelete.Count < 1)
                {
                    _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.DeleteSccmAssets =
                        CleanupStatus.Idle;
                    return;
                }

                using (var dbContext = _dbContextFactory.Create(conn))
                {
                    foreach (var assetList in assetsToDelete.Slice(100))
                    {
                        try
                        {
                            DeleteAssetList(conn, dbContext, assetList.ToList());
                        }
                        catch (Exception ex)
                        {
                            Logger.Info(ex, $"DelSccmDataDays");
                        }
                    }

                    _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.DeleteSccmAssets =
                    CleanupStatus.Idle;
                }
            }
        }
        catch (Exception exc)
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.DeleteSccmAssets =
                CleanupStatus.Failed;
            Logger.Info(exc, $"DelSccmDataDays");
        }
    }

    /// <summary>
    /// Sets to NotActive the Asset Radar assets of this server that were not seen since the cutoff.
    /// For example, with 30 days, anything last seen before the database time 30 days ago
    /// qualifies. Errors are logged here and never reach CleanupAssetRadar.
    /// </summary>
    private void DeactivateAssetRadarAssets(int assetRadarCleanupDays, bool onlyUnknownAndNetworkDevices, IDbConnection conn)
    {
        try
        {
            var lastSeenCutoffDateTime = _dateTimeService.GetDatabaseDateTime().AddDays(-assetRadarCleanupDays);

            Logger.LogSection(LogSection.Logic, LogLevel.Info, "Cleanup Asset Radar: set to non-active (" +
            (onlyUnknownAndNetworkDevices ? "unknown or network devices only" : "all device types") + ").",
            LoggingType.AppendSeperator);

            using var dbContext = _dbContextFactory.Create(conn);

            // The unknown-only flag narrows the selection to Unknown and NetworkDevice. The empty
            // list goes with the "all device types" log text above.
            var assetTypes = onlyUnknownAndNetworkDevices ?
                new List<AssetTypes> { AssetTypes.Unknown, AssetTypes.NetworkDevice } :
                new List<AssetTypes>();

            var assets = _assetManager.GetAssetRadarAssetsNotLastSeen(lastSeenCutoffDateTime, assetTypes,
                _scanConfig.ThisServer, dbContext);

            if (assets.Count <= 0)
                return;

            var assetIds = assets.Select(asset => asset.Id).ToList();

            _assetCustomManager.SetAssetCustomState(assetIds, AssetCustomStateEnum.NotActive, dbContext);
            dbContext.SaveChanges();

            Logger.LogSection(LogSection.Logic, LogLevel.Info, "Asset(s) with the following AssetId(s) set to non-active by Asset Radar cleanup: " + string.Join(", ", assetIds) + ".", LoggingType.AppendSeperator);
        }
        catch (Exception exc)
        {
            Logger.Info(exc, $"Error during cleanup Asset Radar: set to non-active.");
        }
    }

    /// <summary>
    /// Uses the same selection as DeactivateAssetRadarAssets, but removes the assets through
    /// _assetManager.Remove and saves, instead of setting them inactive.
    /// </summary>
    private void DeleteAssetRadarAssets(int assetRadarCleanupDays, bool onlyUnknownAndNetworkDevices, IDbConnection conn)
    {
        try
        {
            var lastSeenCutoffDateTime = _dateTimeService.GetDatabaseDateTime().AddDays(-assetRadarCleanupDays);

            Logger.LogSection(LogSection.Logic, LogLevel.Info, "Cleanup Asset Radar (" +
            (onlyUnknownAndNetworkDevices ? "unknown or network devices only" : "all device types") + ").",
            LoggingType.AppendSeperator);

            using var dbContext = _dbContextFactory.Create(conn);
            var assetTypes = onlyUnknownAndNetworkDevices ?
                new List<AssetTypes> { AssetTypes.Unknown, AssetTypes.NetworkDevice } :
                new List<AssetTypes>();

            var assets = _assetManager.GetAssetRadarAssetsNotLastSeen(lastSeenCutoffDateTime, assetTypes,
                _scanConfig.ThisServer, dbContext);

            if (assets.Count <= 0)
                return;

            var assetIds = assets.Select(asset => asset.Id).ToList();

            _assetManager.Remove(assetIds, dbContext);
            dbContext.SaveChanges();

            Logger.LogSection(LogSection.Logic, LogLevel.Info, $"Deleted Asset Radar asset(s) with AssetId(s): {string.Join(", ", assetIds)}.", LoggingType.AppendSeperator);
        }
        catch (Exception exc)
        {
            Logger.Info(exc, $"Error during cleanup Asset Radar");
        }
    }

    /// <summary>
    /// Remove the AWS containers of the given assets
    /// </summary>
    private void DirectDeleteAwsContainers(IDbConnection conn, IEnumerable<int> assetIds)
    {
        // Rows are read first and then deleted one at a time, so each container id can be logged
        // with its asset.
        using (var containerRows = _db.ExecuteDataset(conn, $@"SELECT AWSContainerId AS AWSContainerId, AssetID AS AssetId 
                            FROM tblAWSContainer WHERE AssetID IN({string.Join(",", assetIds)})"))
        {
            if (containerRows.Rows.Count > 0)
            {
                foreach (DataRow containerRow in containerRows.Rows)
                {
                    var containerId = containerRow["AWSContainerId"];
                    var assetId = containerRow["AssetId"];
                    Logger.LogSection(LogSection.Logic, LogLevel.Info, $"Delete AWS Container with Id {containerId} (AssetId {assetId})", LoggingType.AppendSeperator);

                    _db.ExecuteNonQuery(conn, $"DELETE FROM tblAWSContainer WHERE AWSContainerId={containerId}");
                }
            }
        }
    }

    /// <summary>
    /// Unlinks, rather than deletes, the cluster nodes of the given assets.
    /// DeleteUnAssignedClusters then uses those links to decide which clusters have lost all their
    /// nodes.
    /// </summary>
    private void UnlinkWindowsClusterNodes(List<int> assets, IDbContext dbContext)
    {
        if (assets.IsNullOrEmpty())
            return;

        Logger.LogSection(LogSection.Logic, LogLevel.Info, "Delete Windows Cluster Nodes", LoggingType.AppendSeperator);
        _windowsClusterNodeManager.UnlinkWindowsClusterNodesByAssetIds(assets, dbContext);
    }

    /// <summary>
    /// A cluster counts as active while any node row has an AssetId; every other cluster is removed
    /// along with its logs and nodes. If no node has an AssetId, or there are no clusters, nothing
    /// is removed. For example, nodes (cluster 1, asset 5) and (cluster 2, no asset) make cluster 2
    /// removable.
    /// </summary>
    private void DeleteUnAssignedClusters(IDbContext dbContext)
    {
        var activeClusterIds = _windowsClusterNodeManager.GetAll(dbContext)?
            .Where(e => e.AssetId.HasValue)
            .Select(e => e.WindowsClusterId).ToList();

        var windowsClusters = _windowsClusterManager.GetAll(dbContext);
        if (activeClusterIds.IsNullOrEmpty() || windowsClusters.IsNullOrEmpty()) 
            return;

        foreach (var windowsCluster in windowsClusters.Where(e => !activeClusterIds.Contains(e.Id)))
        {
            Logger.LogSection(LogSection.Logic, LogLevel.Info, $"Delete Windows Cluster Log and Windows Cluster log with WindowsClusterID {windowsCluster.Id}", LoggingType.AppendSeperator);
            
            _windowsClusterLogManager.RemoveByWindowsClusterId(windowsCluster.Id, dbContext);
            _windowsClusterNodeManager.RemoveByWindowsClusterIdAndSave(windowsCluster.Id, dbContext);
            _windowsClusterManager.RemoveAndSave(windowsCluster, dbContext);
        }
    }

    /// <summary>
    /// For each pair, removes the guest row first and then the guest's asset through _assetManager.
    /// </summary>
    private void DeleteHyperVGuests(IEnumerable<KeyValuePair<int, int>> guestList, IDbContext dbContext)
    {
        var guestAssets = (guestList ?? new List<KeyValuePair<int, int>>()).ToList();
        if (guestAssets.IsNullOrEmpty())
            return;

        foreach (var item in guestAssets)
        {
            Logger.LogSection(LogSection.Logic, LogLevel.Info, $"Delete Hyper-V Guest and asset with HyperVGuestID {item.Value} (AssetId {item.Key})", LoggingType.AppendSeperator);
            _hyperVGuestManager.RemoveByHyperVGuestId(item.Value, dbContext);
            _assetManager.RemoveBy(item.Key, dbContext);
        }
    }

    /// <summary>
    /// Delete the given assets from the database one by one
    /// </summary>
    private void DirectDeleteAssets(IDbConnection conn, IEnumerable<int> assetIds)
    {
        // Runs last in DeleteAssetList. Ids already gone from tblAssets, such as AirWatch assets
        // deleted earlier in the same list, are not returned and are skipped.
        var assetsQuery = $@"SELECT AssetID, AssetName, Assettype FROM tblAssets WHERE AssetID IN({string.Join(",", assetIds)})";
        using (var assetRows = _db.ExecuteDataset(conn, assetsQuery))
        {
            if (assetRows.Rows.Count <= 0)
                return;

            foreach (DataRow assetRow in assetRows.Rows)
            {
                var assetId = Utils.FixDbNullInt(assetRow["AssetID"]);
                var assetName = Utils.FixDbNull<string>(assetRow["AssetName"]);
                var assetType = ((AssetTypes)Utils.FixDbNullInt(assetRow["Assettype"]));

                // Every asset gets its own try, so one failing delete is logged with its name and
                // type and the loop goes on.
                try
                {
                    Logger.LogSection(LogSection.Logic, LogLevel.Info,
                        $"Delete asset '{assetName}' (Type {assetType}) with Id {assetId}", LoggingType.AppendSeperator);

                    _db.ExecuteNonQuery(conn, $"DELETE FROM tblAssets WHERE AssetID = {assetId}");
                }
                catch (Exception ex)
                {
                    Logger.LogSection(LogSection.Logic, LogLevel.Info, $"Error deleting asset '{assetName}' (Type {assetType}) with Id {assetId}: {ex.Message}", LoggingType.AppendSeperator);
                }
            }
        }
    }

    /// <summary>
    /// Looks up every tblADComputers asset in the directory, except those whose domain is in the
    /// skip table. No Scanserver filter applies. The throttle sleep runs after every row, skipped
    /// or not; for example, 1,000 rows at 200 ms wait about 200 seconds in sleeps alone.
    /// </summary>
    private void RefreshMachineAdInformation(IDbConnection conn, Hashtable availableDomains, bool refradcomp,
        int refreshMachineAdInformationWaitTime)
    {
        if (!refradcomp)
            return;

        try
        {
            Logger.LogSection(LogSection.Logic, LogLevel.Info, "Cleanup REFRADCOMP", LoggingType.AppendSeperator);
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RefreshMachineAdInformation = CleanupStatus.InProgress;

            using (var adComputersTable = _db.ExecuteDataset(conn,
                       "SELECT tblADComputers.AssetID, tblAssets.Domain, tblAssets.Assetname, tblAssets.AssetUnique FROM  tblADComputers INNER JOIN tblAssets ON tblADComputers.AssetID = tblAssets.AssetID"))
            {
                foreach (DataRow adComputerRow in adComputersTable.Rows)
                {
                    if (!availableDomains.ContainsKey(MyStrings.LCase(adComputerRow["domain"].ToString())))
                    {
                        _activeDirectory.ComputerLookup(adComputerRow["Assetname"].ToString(), adComputerRow["Domain"].ToString(),
                            adComputerRow["AssetId"].ToString(), availableDomains, conn);
                    }

                    Thread.Sleep(refreshMachineAdInformationWaitTime);
                }

                _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RefreshMachineAdInformation = CleanupStatus.Idle;
            }
        }
        catch (Exception exc)
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RefreshMachineAdInformation = CleanupStatus.Failed;
            Logger.Info(exc, "CLEANUP REFRADCOMP");
        }
    }

    /// <summary>
    /// Removes all assets of this server from the database that match the following conditions:
    /// 1. An asset belongs to a domain that was not set unavailable
    /// 2. An asset is of asset type -1 and is not a domain controller
    /// 3. An asset is not locked for cleanup
    /// 4. An asset no longer exists in AD
    /// </summary>
    public void RemoveMachinesNotInAd(
        IDbConnection conn,
        Hashtable availableDomains,
        bool rmadcomp,
        int refreshMachineAdInformationWaitTime
    )
    {
        // With RMADCOMP off, no directory query is made at all.
        if (!rmadcomp)
            return;

        try
        {
            Logger.LogSection(LogSection.Logic, LogLevel.Info, "Cleanup RMADCOMP", LoggingType.AppendSeperator);
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveMachinesNotInAd = CleanupStatus.InProgress;

            // Candidates are this server's type -1 assets whose Domainrole is 1, 3, 4, 5 or empty
            // and that do not have PreventCleanup set. The INNER JOIN also drops assets without a
            // tblAssetCustom row.
            using (var assetsTable = _db
                       .ExecuteDataset(conn, @"SELECT a.AssetID, a.Domain, a.AssetName
                                      FROM tblAssets AS a LEFT OUTER JOIN
                                           tblComputersystem AS s ON a.AssetID = s.AssetID INNER JOIN
                                           tblAssetCustom AS c ON a.AssetID = c.AssetID
                                      WHERE a.Scanserver = @Scanserver AND (s.Domainrole IS NULL OR s.Domainrole IN(1, 3, 4, 5)) AND (a.Assettype = - 1) AND (c.PreventCleanup = 0 OR c.PreventCleanup IS NULL)",
                           _db.NewDBParameter("@Scanserver", _scanConfig.ThisServer)))
            {
                // Groups the assets as domain, then AssetName + "$", then AssetID. The "$" follows
                // the AD naming of computer accounts, so PC01 in CORP is checked as PC01$. A
                // second asset with the same name in the same domain overwrites the first entry.
                var assetsPerDomain = new Dictionary<string, Dictionary<string, int>>();
                foreach (DataRow assetRow in assetsTable.Rows)
                {
                    if (!assetsPerDomain.ContainsKey(assetRow["domain"].ToString()))
                    {
                        assetsPerDomain[assetRow["domain"].ToString()] = new Dictionary<string, int>();
                    }
                    assetsPerDomain[assetRow["domain"].ToString()][assetRow["AssetName"] + "$"] = Utils.FixDbNullInt(assetRow["AssetID"]);
                }

                // Each domain is handled separately, with one status query for all of its names.
                foreach (var domain in assetsPerDomain.Keys)
                {
                    RemoveMachinesNotInAdForDomain(
                        conn,
                        availableDomains,
                        refreshMachineAdInformationWaitTime,
                        domain,
                        assetsPerDomain);
                }

                _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveMachinesNotInAd = CleanupStatus.Idle;
            }
        }
        catch (Exception exc)
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveMachinesNotInAd = CleanupStatus.Failed;
            Logger.Info(exc, "CLEANUP RMADCOMP ");
        }
    }

    /// <summary>
    /// Removes all assets from a single domain if they meet the cleanup conditions
    /// </summary>
    private void RemoveMachinesNotInAdForDomain(
        IDbConnection conn,
        Hashtable availableDomains,
        int refreshMachineAdInformationWaitTime,
        string domainName,
        Dictionary<string, Dictionary<string, int>> assetsPerDomain)
    {
        // Domains in the skip table are left alone: none of their assets is looked up or deleted.
        if (availableDomains.ContainsKey(MyStrings.LCase(domainName)))
        {
            return;
        }

        // One throttled status call covers every name in the domain. Names whose StillExists is
        // false are deleted one at a time, each in a context of its own.
        var objectsStatuses = _activeDirectory.GetADObjectsStatuses(
            assetsPerDomain[domainName].Select(asset => asset.Key).ToList(),
            domainName,
            availableDomains,
            LogSection.Logic,
            refreshMachineAdInformationWaitTime);

        foreach (var assetName in objectsStatuses.Where(asset => !asset.Value.StillExists).Select(asset => asset.Key))
        {
            try
            {
                // Skips any name in the status result that is not a key of this domain's
                // dictionary.
                if (!assetsPerDomain[domainName].ContainsKey(assetName))
                {
                    continue;
                }

                var assetId = Utils.FixDbNullInt(assetsPerDomain[domainName][assetName]);

                using (var dbContext = _dbContextFactory.Create(conn))
                {
                    DeleteAssetList(conn, dbContext, new List<int> { assetId });
                }

                Logger.DBG(domainName + @"\" + assetName + @" permanently removed by AD computer cleanup (does not exist in AD)");
            }
            catch (Exception ex)
            {
                Logger.Info(ex, "RMADCOMP");
            }
        }
    }

    /// <summary>
    /// Groups the assets the same way as RemoveMachinesNotInAd, but only takes assets whose
    /// tblAssetCustom.State is 1. Missing machines are set non-active through InactivateMachin
    /// instead of being deleted.
    /// </summary>
    private void InactivateMachinesNotInAd(IDbConnection conn, Hashtable availableDomains,
        bool naadcomp, int refreshMachineAdInformationWaitTime)
    {
        if (!naadcomp)
            return;

        try
        {
            Logger.LogSection(LogSection.Logic, LogLevel.Info, "Cleanup NAADCOMP", LoggingType.AppendSeperator);
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.InactivateMachinesNotInAd = CleanupStatus.InProgress;

            // The filter matches the removal query, with State = 1 added, so only assets currently
            // in that state are reconsidered.
            using (var assetsTable = _db
                       .ExecuteDataset(conn, @"SELECT tblAssets.AssetID, tblAssets.Domain, tblAssets.AssetName
                                    FROM tblAssets 
                                    INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID 
                                    LEFT OUTER JOIN tblComputersystem ON tblAssets.AssetID = tblComputersystem.AssetID
                                    WHERE Scanserver = @Scanserver
                                    AND (tblComputersystem.Domainrole = 1 OR tblComputersystem.Domainrole = 3 OR tblComputersystem.Domainrole = 4 OR tblComputersystem.Domainrole = 5 OR tblComputersystem.Domainrole IS NULL) AND (tblAssets.Assettype = - 1)
                                    AND (tblAssetCustom.PreventCleanup = 0 or tblAssetCustom.PreventCleanup is null) AND (tblAssetCustom.State = 1)",
                           _db.NewDBParameter("@Scanserver", _scanConfig.ThisServer)))
            {
                //split assets per domain
                var assetsPerDomain = new Dictionary<string, Dictionary<string, int>>();
                foreach (DataRow assetRow in assetsTable.Rows)
                {
                    if (!assetsPerDomain.ContainsKey(assetRow["domain"].ToString()))
                    {
                        assetsPerDomain[assetRow["domain"].ToString()] = new Dictionary<string, int>();
                    }
                    assetsPerDomain[assetRow["domain"].ToString()][assetRow["AssetName"] + "$"] = Utils.FixDbNullInt(assetRow["AssetID"]);
                }

                foreach (var domain in assetsPerDomain.Keys)
                {
                    InactivateMachinesNotInAdForDomain(
                        conn,
                        availableDomains,
                        refreshMachineAdInformationWaitTime,
                        domain,
                        assetsPerDomain);
                }

                _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.InactivateMachinesNotInAd = CleanupStatus.Idle;
            }
        }
        catch (Exception exc)
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.InactivateMachinesNotInAd = CleanupStatus.Failed;
            Logger.Info(exc, "CLEANUP NAADCOMP ");
        }
    }

    /// <summary>
    /// Inactivates all assets from a single domain if they meet the inactivation conditions
    /// </summary>
    private void InactivateMachinesNotInAdForDomain(
        IDbConnection conn,
        Hashtable availableDomains,
        int refreshMachineAdInformationWaitTime,
        string domainName,
        Dictionary<string, Dictionary<string, int>> assetsPerDomain)
    {
        if (availableDomains.ContainsKey(MyStrings.LCase(domainName)))
        {
            return;
        }

        var objectsStatuses = _activeDirectory.GetADObjectsStatuses(
            assetsPerDomain[domainName].Select(asset => asset.Key).ToList(),
            domainName,
            availableDomains,
            LogSection.Logic,
            refreshMachineAdInformationWaitTime);

        foreach (var assetName in objectsStatuses.Where(asset => !asset.Value.StillExists).Select(asset => asset.Key))
        {
            try
            {
                if (!assetsPerDomain[domainName].ContainsKey(assetName))
                {
                    continue;
                }

                var assetId = Utils.FixDbNullInt(assetsPerDomain[domainName][assetName]);

                InactivateMachin(conn, assetId, assetName, "NAADCOMP", "InactivateMachinesNotInAD");
            }
            catch (Exception ex)
            {
                Logger.Info(ex, "NAADCOMP");
            }
        }
    }

    /// <summary>
    /// Deletes the network and snapshot rows of each VMware guest of the given assets. The
    /// tblVmwareGuest rows themselves are not deleted here.
    /// </summary>
    private void DeleteOldVmwareGuests(IDbConnection conn, IEnumerable<int> assetIds)
    {
        var vmwareGuestQuery = $@"SELECT GuestID, AssetID FROM tblVmwareGuest WHERE AssetID IN({string.Join(",", assetIds)})";

        using (var vmwareGuestRows = _db.ExecuteDataset(conn, vmwareGuestQuery))
        {
            if (vmwareGuestRows.Rows.Count > 0)
            {
                foreach (DataRow vmwareGuestRow in vmwareGuestRows.Rows)
                {
                    var vmwareGuestId = vmwareGuestRow.ItemArray[0];
                    Logger.LogSection(LogSection.Logic, LogLevel.Info, $"Delete Vmware guest with Id {vmwareGuestId} (AssetId {vmwareGuestRow.ItemArray[1]})", LoggingType.AppendSeperator);

                    _db.ExecuteNonQuery(conn, "DELETE FROM tblVmwareGuestNetwork WHERE GuestId = " + vmwareGuestId);
                    _db.ExecuteNonQuery(conn, "DELETE FROM tblVmwareGuestSnapShots WHERE GuestId = " + vmwareGuestId);
                }
            }
        }
    }

    /// <summary>
    /// For each VMware host of the given assets, deletes its networks and the disks on its
    /// datastores. It then deletes the datastores, the product info and finally the host's
    /// tblVmwareInfo row, always removing children before the row they hang on.
    /// </summary>
    private void DeleteOldVmwareEntries(IDbConnection conn, IEnumerable<int> assetIds)
    {
        var vmwareQuery = $"SELECT VmwareID, AssetID FROM tblVmwareInfo WHERE AssetID IN({string.Join(",", assetIds)})";

        using (var vmwareRows = _db.ExecuteDataset(conn, vmwareQuery))
        {
            if (vmwareRows.Rows.Count > 0)
            {
                foreach (DataRow vmwareRow in vmwareRows.Rows)
                {
                    var vmwareId = vmwareRow.ItemArray[0];

                    _db.ExecuteDelete("tblVmwareNetwork", "NetworkId", "HostID = " + vmwareId, conn);
                    using (var datastoreIdRows =
                           _db.ExecuteDataset(conn, "SELECT DatastoreID FROM tblVmwareDatastores WHERE HostID = @hostId",
                               _db.NewDBParameter("@hostId", vmwareId)))
                    {
                        if (datastoreIdRows.Rows.Count > 0)
                        {
                            _db.ExecuteDelete("tblVmwareDisk", "DiskID",
                                "DatastoreID in (" +
                                         string.Join(",",
                                             datastoreIdRows.AsEnumerable()
                                                 .Select(row => row.Field<int>("DatastoreID"))) + ")", conn);
                        }
                    }

                    Logger.LogSection(LogSection.Logic, LogLevel.Info, $"Delete Vmware Server with Id {vmwareId} (AssetId {vmwareRow.ItemArray[1]})", LoggingType.AppendSeperator);
                    _db.ExecuteNonQuery(conn, "DELETE FROM tblVmwareDatastores WHERE HostID = " + vmwareId);
                    _db.ExecuteNonQuery(conn, "DELETE FROM tblVmwareProductInfo WHERE HostID = " + vmwareId);
                    _db.ExecuteNonQuery(conn, "DELETE FROM tblVmwareInfo WHERE VmwareID = " + vmwareId);
                }
            }
        }
    }

    /// <summary>
    /// Sets all assets to non-active with the following conditions:
    /// 1) The asset is not seen anymore for x days that were configured for cleanup
    /// 2) The asset is not locked for cleanup
    /// </summary>
    private void InactivateUnusedMachines(IDbConnection conn, bool nacomp, bool isCleanupConfigurationEnabled)
    {
        if (!nacomp || !isCleanupConfigurationEnabled)
            return;

        // NACOMPDAYS is read from the cached server row rather than passed in. With 90, @DATE
        // becomes the database time 90 days back and @LASTHOUR one hour back.
        var firstSeenAndLastSeenCutoffDateTime =
            _dateTimeService.GetDatabaseDateTime().AddDays(-_scanConfig.TsysAsServersCache.ThisServer.NACOMPDAYS);

        var lastScansCutoffDateTime = _dateTimeService.GetDatabaseDateTime().AddHours(-1);

        try
        {
            Logger.LogSection(LogSection.Logic, LogLevel.Info, "Cleanup NACOMP", LoggingType.AppendSeperator);
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.InactivateUnusedMachines = CleanupStatus.InProgress;

            // Appends State = 1 to the shared query, so only assets currently in that state are
            // considered. Each of them is passed to InactivateMachin.
            using (var assetsToDelete = _db.ExecuteDataset(conn, SQL_AUTO_CLEANUP_NADICOMP + " AND tblAssetCustom.State = 1",
                     _db.NewDBParameter("@LASTHOUR", lastScansCutoffDateTime),
                     _db.NewDBParameter("@DATE", firstSeenAndLastSeenCutoffDateTime),
                     _db.NewDBParameter("Scanserver", _scanConfig.ThisServer)))
            {
                foreach (DataRow assetRow in assetsToDelete.Rows)
                {
                    InactivateMachin(conn, Utils.FixDbNullInt(assetRow["AssetID"]), assetRow["AssetName"].ToString(), "NACOMP", "InactivateUnusedMachines");
                }

                _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.InactivateUnusedMachines = CleanupStatus.Idle;
            }
        }
        catch (Exception exc)
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.InactivateUnusedMachines = CleanupStatus.Failed;
            Logger.Info(exc, "CLEANUP NACOMP ");
        }
    }

    /// <summary>
    /// Deletes this server's tblPerformanceCountersScan rows older than the day count, except rows
    /// of assets that have PreventCleanup set. tblAssetCustom is joined only for that check.
    /// </summary>
    private void RemoveOldPerformanceCounters(int delPerformanceCounterDays, string thisServer, IDbConnection conn, bool isCleanupConfigurationEnabled)
    {
        if (!isCleanupConfigurationEnabled)
            return;

        try
        {
            Logger.LogSection(LogSection.Logic, LogLevel.Info, "Cleanup performance counters", LoggingType.AppendSeperator);

            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemovePerformanceCounters = CleanupStatus.InProgress;

            _db.ExecuteDelete("tblPerformanceCountersScan", "Id", $"tblAssets.Scanserver='{EscapeSqlLiteral(thisServer)}' AND " +
                $"tblPerformanceCountersScan.ScanDateTime < ({_scanConfig.SqlRepository.GetCurrentDateCondition(-delPerformanceCounterDays)}) " +
                $"AND (tblAssetCustom.PreventCleanup = 0 OR tblAssetCustom.PreventCleanup IS NULL)", conn,
                new JoinTable("tblAssets", "AssetId", "AssetID"), new JoinTable("tblAssetCustom", "AssetId", "AssetID"));

            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemovePerformanceCounters = CleanupStatus.Idle;
        }
        catch (Exception exc)
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemovePerformanceCounters = CleanupStatus.Failed;
            Logger.Info(exc, "CLEANUP performance counters");
        }
    }

    /// <summary>
    /// Sets all assets from a single domain to non-active if they meet the inactivation conditions
    /// </summary>
    private void InactivateMachinesDisabledInAdForDomain(IDbConnection conn, Hashtable availableDomains, int refreshMachineAdInformationWaitTime, string domainName, Dictionary<string, Dictionary<string, int>> assetsPerDomain)
    {
        if (availableDomains.ContainsKey(MyStrings.LCase(domainName)))
        {
            return;
        }

        var objectStatuses = _activeDirectory.GetADObjectsStatuses(
            assetsPerDomain[domainName].Select(asset => asset.Key).ToList(),
            domainName,
            availableDomains,
            LogSection.Logic,
            refreshMachineAdInformationWaitTime);

        // Unlike the not-in-AD variants, this filter keeps names whose status reports IsDisabled,
        // whether or not they still exist.
        foreach (var assetName in objectStatuses.Where(asset => asset.Value.IsDisabled).Select(asset => asset.Key))
        {
            try
            {
                if (!assetsPerDomain[domainName].ContainsKey(assetName))
                {
                    continue;
                }

                var assetId = Utils.FixDbNullInt(assetsPerDomain[domainName][assetName]);
                InactivateMachin(conn, assetId, assetName, "NADICOMP", "InactivateMachinesDisabledInAD");
            }
            catch (Exception ex)
            {
                Logger.Info(ex, "NADICOMP");
            }
        }
    }

    /// <summary>
    /// Sets an asset's tblAssetCustom state to NotActive through a data adapter. If there is no
    /// row, a new row with that state is inserted. A state at or below Normal is changed, and a
    /// higher state is left as it is. cleanupName goes to DataTableUpdater and serves as the log
    /// tag, while cleanupMethodName appears only in the debug line. Errors while saving are logged;
    /// errors while reading reach the caller.
    /// </summary>
    private void InactivateMachin(IDbConnection conn, int assetId, string assetName, string cleanupName,
        string cleanupMethodName)
    {
        using (var da = _db.NewDbDataAdapter())
        {
            //select the assetcustom to check if there is already a record stored for this asset
            da.SelectCommand = _db.NewDbCommand("SELECT * FROM tblassetcustom WHERE AssetID=@AssetID", conn);
            _db.AddParameterWithValue(da.SelectCommand, "@AssetID", assetId);

            var assetcustom = new DataTable();
            try
            {
                da.Fill(assetcustom);
                if (assetcustom.Rows.Count == 0)
                {
                    //if there is no assetcustom record yet, create one and set the state to non-active
                    try
                    {
                        var dr = assetcustom.NewRow();
                        dr["AssetID"] = assetId;
                        dr["state"] = (int)AssetCustomStateEnum.NotActive;
                        assetcustom.Rows.Add(dr);
                        DataTableUpdater.UpdateTable(da, cleanupName, assetcustom, conn, false, null);
                        Logger.DBG(
                            $"{assetName} set to non-active by cleanup ({cleanupMethodName}) (new assetcustom row)");
                    }
                    catch (Exception exc)
                    {
                        Logger.Info(exc, cleanupName);
                    }
                }
                else if (Convert.ToInt32(assetcustom.Rows[0]["state"]) <= (int)AssetCustomStateEnum.Normal)
                {
                    // For example, a state equal to Normal becomes NotActive, while a state above
                    // Normal skips this branch and stays unchanged.
                    try
                    {
                        //if there is an assetcustom record with a normal state, change the state
                        assetcustom.Rows[0].BeginEdit();
                        assetcustom.Rows[0]["state"] = (int)AssetCustomStateEnum.NotActive;
                        assetcustom.Rows[0].EndEdit();
                        DataTableUpdater.UpdateTable(da, cleanupName, assetcustom, conn, false, null);
                        Logger.DBG($"{assetName} set to non-active by cleanup ({cleanupMethodName})");
                    }
                    catch (Exception exc)
                    {
                        Logger.Info(exc, cleanupName);
                    }
                }
            }
            finally
            {
                assetcustom.Dispose();
            }
        }
    }

    /// <summary>
    /// Removes all assets from the database with the following conditions:
    /// 1) The assets belongs to a domain that was not set unavailable
    /// 2) Asset type is -1
    /// 3) Asset is disabled in AD
    /// 4) Asset is not locked for cleanup
    /// </summary>
    public void RemoveMachinesDisabledInAd(IDbConnection conn, Hashtable availableDomains, bool rmdicomp, int refreshMachineAdInformationWaitTime)
    {
        if (!rmdicomp)
            return;

        try
        {
            Logger.LogSection(LogSection.Logic, LogLevel.Info, "Cleanup RMDICOMP", LoggingType.AppendSeperator);
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveMachinesDisabledInAd = CleanupStatus.InProgress;

            // Unlike RemoveMachinesNotInAd, no Domainrole filter applies. Besides the server, type
            // -1 and PreventCleanup are the only conditions.
            using (var assetsTable = _db
                       .ExecuteDataset(conn, @"SELECT a.AssetName, a.Domain, a.AssetID
                                FROM tblAssets AS a 
                                INNER JOIN tblAssetCustom AS c ON a.AssetID = c.AssetID 
                                WHERE a.Scanserver = @Scanserver
                                AND (a.Assettype = - 1) 
                                AND (c.PreventCleanup = 0 OR c.PreventCleanup IS NULL)"
                           , _db.NewDBParameter("@Scanserver", _scanConfig.ThisServer)))
            {
                var assetsPerDomain = new Dictionary<string, Dictionary<string, int>>();
                foreach (DataRow assetRow in assetsTable.Rows)
                {
                    if (!assetsPerDomain.ContainsKey(assetRow["domain"].ToString()))
                    {
                        assetsPerDomain[assetRow["domain"].ToString()] = new Dictionary<string, int>();
                    }
                    assetsPerDomain[assetRow["domain"].ToString()][assetRow["AssetName"] + "$"] = Utils.FixDbNullInt(assetRow["AssetID"]);
                }

                foreach (var domainName in assetsPerDomain.Keys)
                {
                    RemoveDisabledMachinesForDomain(conn, availableDomains, refreshMachineAdInformationWaitTime, domainName, assetsPerDomain);
                }

                _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveMachinesDisabledInAd = CleanupStatus.Idle;
            }
        }
        catch (Exception exc)
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveMachinesDisabledInAd = CleanupStatus.Failed;
            Logger.Info(exc, $"CLEANUP RMDICOMP.");
        }
    }

    /// <summary>
    /// Removes all assets from a single domain if they meet the removal conditions
    /// </summary>
    private void RemoveDisabledMachinesForDomain(IDbConnection conn, Hashtable availableDomains, int refreshMachineAdInformationWaitTime, string domainName, Dictionary<string, Dictionary<string, int>> assetsPerDomain)
    {
        if (availableDomains.ContainsKey(MyStrings.LCase(domainName)))
        {
            return;
        }

        var objectsStatuses = _activeDirectory.GetADObjectsStatuses(
            assetsPerDomain[domainName].Select(asset => asset.Key).ToList(),
            domainName,
            availableDomains,
            LogSection.Logic,
            refreshMachineAdInformationWaitTime);

        // Only names reported as disabled are deleted. Each deletion runs in its own try, so a
        // failure for one asset is logged and the next is still processed.
        foreach (var assetName in objectsStatuses.Where(asset => asset.Value.IsDisabled).Select(asset => asset.Key))
        {
            try
            {
                if (!assetsPerDomain[domainName].ContainsKey(assetName))
                {
                    continue;
                }

                var assetId = Utils.FixDbNullInt(assetsPerDomain[domainName][assetName]);
                
                using (var dbContext = _dbContextFactory.Create(conn))
                {
                    DeleteAssetList(conn, dbContext, new List<int> { assetId });
                }

                Logger.DBG($"Asset {domainName}\\{assetName} (ID {assetId}) removed permanently by AD computer cleanup (disabled in AD)");
            }
            catch (Exception ex)
            {
                Logger.Info(ex, "RMDICOMP");
            }
        }
    }

    /// <summary>
    /// Unlike RemoveMachinesDisabledInAd, asset types 11 and 13 are included along with -1, and
    /// only State 1 assets are taken. Disabled ones are set non-active, not deleted.
    /// </summary>
    private void InactivateMachinesDisabledInAd(IDbConnection conn, Hashtable availableDomains,
        bool nadicomp, int refreshMachineAdInformationWaitTime)
    {
        if (!nadicomp)
            return;

        try
        {
            Logger.LogSection(LogSection.Logic, LogLevel.Info, "Cleanup NADICOMP", LoggingType.AppendSeperator);
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.InactivateMachinesDisabledInAd = CleanupStatus.InProgress;

            using (var assetsTable = _db
                       .ExecuteDataset(conn, @"SELECT tblAssets.AssetName, tblAssets.Domain, tblAssets.AssetID
                            FROM tblAssets 
                            INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID
                            WHERE Scanserver = @Scanserver 
                            AND (tblAssets.Assettype IN ( -1, 11, 13 ) 
                            AND (tblAssetCustom.State = 1) 
                            AND (tblAssetCustom.PreventCleanup = 0 OR tblAssetCustom.PreventCleanup IS NULL))",
                           _db.NewDBParameter("@Scanserver", _scanConfig.ThisServer)))
            {
                var assetsPerDomain = new Dictionary<string, Dictionary<string, int>>();
                foreach (DataRow assetRow in assetsTable.Rows)
                {
                    if (!assetsPerDomain.ContainsKey(assetRow["domain"].ToString()))
                    {
                        assetsPerDomain[assetRow["domain"].ToString()] = new Dictionary<string, int>();
                    }
                    assetsPerDomain[assetRow["domain"].ToString()][assetRow["AssetName"] + "$"] = Utils.FixDbNullInt(assetRow["AssetID"]);
                }

                foreach (var domainName in assetsPerDomain.Keys)
                {
                    InactivateMachinesDisabledInAdForDomain(
                        conn,
                        availableDomains,
                        refreshMachineAdInformationWaitTime,
                        domainName,
                        assetsPerDomain);
                }

                _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.InactivateMachinesDisabledInAd = CleanupStatus.Idle;
            }
        }
        catch (Exception exc)
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.InactivateMachinesDisabledInAd = CleanupStatus.Failed;
            Logger.Info(exc, "CLEANUP NADICOMP.");
        }
    }

    /// <summary>
    /// The step needs DELHIST on and DELHISTDAYS above zero. Each history table in the list loses
    /// this server's rows whose lastchanged is older than DELHISTDAYS, with Trackercode as the key.
    /// Every table has its own try, so a failing table is logged and the remaining tables still
    /// run.
    /// </summary>
    private void RemoveOldHistory(ITsysASServersCachedRow currentServer, IDbConnection conn)
    {
        if (!currentServer.DELHIST || currentServer.DELHISTDAYS <= 0)
            return;

        try
        {
            Logger.LogSection(LogSection.Logic,
                LogLevel.
                    Info, "Cleanup DELHIST",
                LoggingType.AppendSeperator);


            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.DeleteOldHistory = CleanupStatus.InProgress;

            #region tables
            // A table added to this list is pruned by the loop below. It needs Trackercode,
            // AssetId and lastchanged columns, because the delete uses all three.
            var tables =
                    new List<string>()
                    {
                        "tblAutorunhist",
                        "tblBaseBoardhist",
                        "tblBatteryhist",
                        "tblBIOShist",
                        "tblBootConfigurationhist",
                        "tblBushist",
                        "tblCDROMDrivehist",
                        "tblCodecFilehist",
                        "tblCOMApplicationhist",
                        "tblComponentCategoryhist",
                        "tblComputersystemhist",
                        "tblComputerSystemProducthist",
                        "tblDCOMApplicationhist",
                        "tblDesktopMonitorhist",
                        "tblDiskPartitionhist",
                        "tblDisplayConfigurationhist",
                        "tblDisplayControllerConfigurationhist",
                        "tblFloppyhist",
                        "tblGroupshist",
                        "tblIDEControllerhist",
                        "tblIEActiveXhist",
                        "tblIEBarshist",
                        "tblIEBHOhist",
                        "tblIEExtensionshist",
                        "tblInfraredDevicehist",
                        "tblKeyboardhist",
                        "tblNetworkClienthist",
                        "tblNetworkhist",
                        "tblOnBoardDevicehist",
                        "tblOperatingsystemhist",
                        "tblOSRecoveryConfigurationhist",
                        "tblPageFilehist",
                        "tblParallelPorthist",
                        "tblPCMCIAControllerhist",
                        "tblPhysicalMemoryArrayhist",
                        "tblPhysicalMemoryhist",
                        "tblPointingDevicehist",
                        "tblPortableBatteryhist",
                        "tblPortConnectorhist",
                        "tblPOTSModemhist",
                        "tblPrintershist",
                        "tblPROCESSORhist",
                        "tblQuickFixEngineeringhist",
                        "tblScsicontrollerhist",
                        "tblSerialPorthist",
                        "tblShareshist",
                        "tblSoftwareHist",
                        "tblSoundDevicehist",
                        "tblSystemEnclosurehist",
                        "tblTapeDrivehist",
                        "tblUSBControllerhist",
                        "tblUsersInGrouphist",
                        "tblVideoControllerhist",
                        "tblmonitorhist"};
            #endregion

            foreach (var tableName in tables)
            {
                try
                {
                    // For example, with DELHISTDAYS 180 the filter compares each table's
                    // lastchanged with the date condition at -180 days, joined to tblAssets on
                    // AssetId.
                    _db.ExecuteDelete(tableName, "Trackercode",
                        $"tblAssets.Scanserver='{EscapeSqlLiteral(_scanConfig.ThisServer)}' AND {tableName}.lastchanged < {_scanConfig.SqlRepository.GetCurrentDateCondition(-currentServer.DELHISTDAYS)}",
                        conn, new JoinTable("tblAssets", "AssetId", "AssetID"));
                }
                catch (Exception structex)
                {
                    Logger.Info(structex, "Error in DELHIST for table " + tableName);
                }
            }

            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.DeleteOldHistory = CleanupStatus.Idle;
        }
        catch (Exception exc)
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.DeleteOldHistory = CleanupStatus.Failed;
            Logger.Info(exc, "CLEANUP DELHIST ");
        }
    }

    /// <summary>
    /// Skipped when the MS Graph scanning toggle is off, and also when any cached scan target
    /// reports ScanIsRunning, in which case a warning names those targets. The sub-steps run in a
    /// fixed order, each behind its own switch on currentServer. Each sub-step logs its own errors
    /// and lets the next one run.
    /// </summary>
    private void CleanupAzureAd(ITsysASServersCachedRow currentServer, IDbConnection conn)
    {
        if (!FeatureTogglesProvider.IsMsGraphAzureAdScanningEnabled)
        {
            return;
        }

        // A null cache gives a null list, which the check below treats as no running targets.
        var runningTargets = _scanConfig.AzureAdScanningTargetCache?.CachedItems
            .Where(target => target.ScanIsRunning)
            .ToList();

        if (runningTargets != null && runningTargets.Any())
        {
            Logger.LogSection(LogSection.Logic, LogLevel.Warn,
                "Azure Entra ID cleanup skipped because Azure Entra ID scanning is running on scan targets: " +
                string.Join(",", runningTargets.Select(target => target.Name)) + ".",
                LoggingType.AppendSeperator);
            return;
        }

        _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.AzureActiveDirectory = CleanupStatus.InProgress;

        try
        {
            if (currentServer.RemoveDisabledAzureAdDevices)
            {
                RemoveDisabledAzureAdDevices(conn);
            }

            if (currentServer.RemoveNotFoundAzureAdDevices)
            {
                RemoveNotFoundAzureAdDevices(conn);
            }

            if (currentServer.SetNotFoundAzureAdDevicesToNonActive)
            {
                SetNotFoundAzureAdDevicesToNonActive(conn);
            }

            if (currentServer.RefreshAzureAdDeviceDetails)
            {
                RefreshAzureAdDeviceDetails();
            }

            if (currentServer.SetDisabledAzureAdDevicesToNonActive)
            {
                SetDisabledAzureAdDevicesToNonActive(conn);
            }

            if (currentServer.RemoveDisabledAzureAdUsers)
            {
                RemoveDisabledAzureAdUsers();
            }

            if (currentServer.RefreshAzureAdUserDetails)
            {
                RefreshAzureAdUserDetails();
            }

            if (currentServer.RemoveNotFoundAzureAdUsers)
            {
                RemoveNotFoundAzureAdUsers();
            }

            // Group removal needs both the AD groups cleanup toggle and the server switch to be
            // on.
            if (FeatureTogglesProvider.IsAdGroupsCleanupEnabled && currentServer.RemoveNotFoundAzureAdGroups)
            {
                RemoveNotFoundAzureAdGroups();
            }

            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.AzureActiveDirectory = CleanupStatus.Idle;
        }
        catch (Exception exc)
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.AzureActiveDirectory = CleanupStatus.Failed;
            Logger.Info(exc, "Azure Entra ID cleaned up failed.");
        }
    }

    /// <summary>
    /// Deletes every asset linked to a tblAzureAdDevice row with AccountEnabled = 0 that does not
    /// have PreventCleanup set, using one context per asset. No Scanserver filter applies.
    /// </summary>
    private void RemoveDisabledAzureAdDevices(IDbConnection conn)
    {
        try
        {
            Logger.LogSection(LogSection.Logic, LogLevel.Info, "Cleanup RemoveDisabledAzureADComputers", LoggingType.AppendSeperator);

            using (var assetsTable = _db.ExecuteDataset(conn, @"SELECT AssetName,
                                        Domain,
                                        tblAssets.AssetID
                                        FROM tblAssets
                                        INNER JOIN tblAzureAdDevice ON tblAzureAdDevice.AssetId = tblAssets.AssetID
                                        INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
                                        WHERE tblAzureAdDevice.AccountEnabled = 0 AND (tblAssetCustom.PreventCleanup = 0 OR tblAssetCustom.PreventCleanup IS NULL)"))
            {
                foreach (DataRow assetRow in assetsTable.Rows)
                {
                    try
                    {
                        var assetId = Utils.FixDbNullInt(assetRow["AssetID"]);

                        using (var dbContext = _dbContextFactory.Create(conn))
                        {
                            DeleteAssetList(conn, dbContext, new List<int> { assetId });
                        }

                        Logger.DBG($"Asset {assetRow["domain"]}\\{assetRow["AssetName"]} (ID {assetId}) removed permanently by Microsoft Entra ID (Azure Active Directory) computer cleanup (disabled in Microsoft Entra ID (Azure Active Directory))");
                    }
                    catch (Exception ex)
                    {
                        Logger.Info(ex, "RemoveDisabledAzureADComputers");
                    }
                }
            }
        }
        catch (Exception exc)
        {
            Logger.Info(exc, "CLEANUP RemoveDisabledAzureADComputers.");
        }
    }

    /// <summary>
    /// Picks assets of the listed types that have no tblAzureAdDevice row at all and do not have
    /// PreventCleanup set. Each is deleted through DeleteAssetList, and a failing asset is logged
    /// while the loop continues.
    /// </summary>
    private void RemoveNotFoundAzureAdDevices(IDbConnection conn)
    {
        try
        {
            Logger.LogSection(LogSection.Logic, LogLevel.Info, "Cleanup RemoveNotFoundAzureAdDevices", LoggingType.AppendSeperator);

            using (var assetsTable = _db.ExecuteDataset(conn, @"SELECT  tblAssets.AssetID,
                                        AssetName,
                                        Domain
                                        FROM    tblAssets
                                        LEFT JOIN tblAzureAdDevice ON tblAzureAdDevice.AssetId = tblAssets.AssetID
                                        INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
                                        WHERE tblAzureAdDevice.AssetId IS NULL AND tblAssets.Assettype IN (-1, 0, 13, 68, 91, 200) AND (tblAssetCustom.PreventCleanup = 0 OR tblAssetCustom.PreventCleanup IS NULL)"))
            {
                foreach (DataRow assetRow in assetsTable.Rows)
                {
                    try
                    {
                        var assetId = Utils.FixDbNullInt(assetRow["AssetID"]);

                        using (var dbContext = _dbContextFactory.Create(conn))
                        {
                            DeleteAssetList(conn, dbContext, new List<int> { assetId });
                        }

                        Logger.DBG($"Asset {assetRow["domain"]}\\{assetRow["AssetName"]} (ID {assetId}) removed permanently by Microsoft Entra ID (Azure Active Directory) computer cleanup (disabled in Microsoft Entra ID (Azure Active Directory))");
                    }
                    catch (Exception ex)
                    {
                        Logger.Info(ex, "RemoveNotFoundAzureAdDevices");
                    }
                }
            }
        }
        catch (Exception exc)
        {
            Logger.Info(exc, "CLEANUP RemoveNotFoundAzureAdDevices.");
        }
    }

    /// <summary>
    /// Uses the same selection as RemoveNotFoundAzureAdDevices, but each asset goes through
    /// InactivateMachin instead of being deleted. When both switches are on, the removal step runs
    /// first, so this step finds nothing left.
    /// </summary>
    private void SetNotFoundAzureAdDevicesToNonActive(IDbConnection conn)
    {
        try
        {
            Logger.LogSection(LogSection.Logic, LogLevel.Info, "Cleanup SetNotFoundAzureAdDevicesToNonActive", LoggingType.AppendSeperator);

            using (var assetsTable = _db.ExecuteDataset(conn, @"SELECT tblAssets.AssetID, 
                                        tblAssets.Domain, 
                                        tblAssets.AssetName
                                        FROM tblAssets 
                                        INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID 
                                        LEFT JOIN tblAzureAdDevice ON tblAssets.AssetID = tblAzureAdDevice.AssetID
                                        WHERE tblAzureAdDevice.AssetId IS NULL AND tblAssets.Assettype IN (-1, 0, 13, 68, 91, 200) AND (tblAssetCustom.PreventCleanup = 0 or tblAssetCustom.PreventCleanup is null)"))
            {
                foreach (DataRow assetRow in assetsTable.Rows)
                {
                    try
                    {
                        InactivateMachin(conn, Utils.FixDbNullInt(assetRow["AssetID"]), assetRow["AssetName"].ToString(),
                            "SetNotFoundAzureAdDevicesToNonActive", "SetNotFoundAzureAdDevicesToNonActive");
                    }
                    catch (Exception ex)
                    {
                        Logger.Info(ex, "SetNotFoundAzureAdDevicesToNonActive");
                    }
                }
            }
        }
        catch (Exception exc)
        {
            Logger.Info(exc, "CLEANUP SetNotFoundAzureAdDevicesToNonActive ");
        }
    }

    private void RefreshAzureAdDeviceDetails()
    {
        try
        {
            Logger.LogSection(LogSection.Logic, LogLevel.Info, "Cleanup RefreshAzureAdDeviceDetails", LoggingType.AppendSeperator);
            _azureAdManager.RefreshAzureAdDeviceDetails();
        }
        catch (Exception exc)
        {
            Logger.Info(exc, "CLEANUP RefreshAzureAdDeviceDetails ");
        }
    }

    private void RefreshAzureAdUserDetails()
    {
        try
        {
            Logger.LogSection(LogSection.Logic, LogLevel.Info, "Cleanup RefreshAzureAdUserDetails", LoggingType.AppendSeperator);
            _azureAdManager.RefreshAzureAdUserDetails();
        }
        catch (Exception exc)
        {
            Logger.Info(exc, "CLEANUP RefreshAzureAdUserDetails ");
        }
    }

    /// <summary>
    /// Inactivates assets linked to a disabled tblAzureAdDevice row. It runs after
    /// RemoveDisabledAzureAdDevices, which uses the same selection, so with both switches on
    /// nothing is left to inactivate.
    /// </summary>
    private void SetDisabledAzureAdDevicesToNonActive(IDbConnection conn)
    {
        try
        {
            Logger.LogSection(LogSection.Logic, LogLevel.Info, "Cleanup SetDisabledAzureAdDevicesToNonActive", LoggingType.AppendSeperator);

            using (var assetsTable = _db.ExecuteDataset(conn, @"SELECT tblAssets.AssetName,
                                tblAssets.Domain, 
                                tblAssets.AssetID
                                FROM tblAssets
                                INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID
                                INNER JOIN tblAzureAdDevice ON tblAssets.AssetID = tblAzureAdDevice.AssetId
                                WHERE (tblAssetCustom.PreventCleanup = 0 OR
                                tblAssetCustom.PreventCleanup IS NULL) AND tblAzureAdDevice.AccountEnabled = 0"))
            {
                foreach (DataRow assetRow in assetsTable.Rows)
                {
                    try
                    {
                        InactivateMachin(conn, Utils.FixDbNullInt(assetRow["AssetID"]), assetRow["AssetName"].ToString(),
                            "SetDisabledAzureAdDevicesToNonActive", "SetDisabledAzureAdDevicesToNonActive");
                    }
                    catch (Exception ex)
                    {
                        Logger.Info(ex, "SetDisabledAzureAdDevicesToNonActive");
                    }
                }
            }
        }
        catch (Exception exc)
        {
            Logger.Info(exc, "CLEANUP SetDisabledAzureAdDevicesToNonActive.");
        }
    }

    /// <summary>
    /// The user and group steps delegate fully to _azureAdManager and are called without a
    /// connection. Each logs its own error.
    /// </summary>
    private void RemoveDisabledAzureAdUsers()
    {
        try
        {
            Logger.LogSection(LogSection.Logic, LogLevel.Info, "Cleanup RemoveDisabledAzureAdUsers", LoggingType.AppendSeperator);
            _azureAdManager.RemoveDisabledAzureAdUsers();
        }
        catch (Exception exc)
        {
            Logger.Info(exc, "CLEANUP RemoveDisabledAzureAdUsers.");
        }
    }

    private void RemoveNotFoundAzureAdUsers()
    {
        try
        {
            Logger.LogSection(LogSection.Logic, LogLevel.Info, "Cleanup RemoveNotFoundAzureAdUsers", LoggingType.AppendSeperator);
            _azureAdManager.RemoveNotFoundAzureAdUsers();
        }
        catch (Exception exc)
        {
            Logger.Info(exc, "CLEANUP RemoveNotFoundAzureAdUsers.");
        }
    }

    private void RemoveNotFoundAzureAdGroups()
    {
        try
        {
            Logger.LogSection(LogSection.Logic, LogLevel.Info, "Cleanup RemoveNotFoundAzureAdGroups", LoggingType.AppendSeperator);
            _azureAdManager.RemoveNotFoundAzureAdGroups();
        }
        catch (Exception exc)
        {
            Logger.Info(exc, "CLEANUP RemoveNotFoundAzureAdGroups.");
        }
    }

    /// <summary>
    /// The day count comes from the AssetChangeLogCleanupDays app setting, or 14 when the setting
    /// is missing or not an integer; for example, "30" gives a cutoff 30 days before the database
    /// time.
    /// </summary>
    private void RemoveOldAssetChangeLogs(IDbConnection conn)
    {
        try
        {
            using var dbContext = _dbContextFactory.Create(conn);

            var cleanupDays = int.TryParse(ConfigurationManager.AppSettings["AssetChangeLogCleanupDays"], out var configuredDays)
                ? configuredDays
                : 14;
            var cutoffDateTime = _dateTimeService.GetDatabaseDateTime().AddDays(-cleanupDays);

            // When no log is older than the cutoff, the method returns before touching the status,
            // so an idle cycle leaves the previous status in place.
            if (!_assetChangeLogRepository.HasOldChangeLogs(dbContext, cutoffDateTime))
            {
                return;
            }

            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveOldAssetChangeLogs = CleanupStatus.InProgress;
            Logger.LogSection(LogSection.Logic, LogLevel.Info, "Cleanup AssetChangeLog", LoggingType.AppendSeperator);

            _assetChangeLogRepository.RemoveAllLogsOlderThan(dbContext, cutoffDateTime, LogSection.Logic);

            Logger.LogSection(LogSection.Logic, LogLevel.Info, "AssetChangeLog cleanup completed", LoggingType.AppendSeperator);
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveOldAssetChangeLogs = CleanupStatus.Idle;
        }
        catch (Exception exc)
        {
            _scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.RemoveOldAssetChangeLogs = CleanupStatus.Failed;
            Logger.Info(exc, "CLEANUP RemoveOldAssetChangeLogs.");
        }
    }
}
