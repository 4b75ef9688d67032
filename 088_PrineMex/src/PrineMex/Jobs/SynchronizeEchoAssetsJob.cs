/*
 * Holds the steps that sync relayed agent scans. HandleSyncEchoAssets first checks that the relay
 * is enabled with no pending request, then checks available memory. It then has the scan file
 * manager process scans for the relay key and stores a new LastDataSync on the relay config. When
 * memory is short, it writes a file log line and a notification instead and leaves LastDataSync
 * untouched. All messages go to the relay scan sync log section with the job name appended.
 */
using System;
using System.Data;
using Ralvorix.EF.Toolkit;
using PrineMex.BL;
using PrineMex.DL;
using PrineMex.Domain.Echo;
using PrineMex.IBL;
using PrineMex.IBL.Echo;
using PrineMex.IBL.Helper;
using PrineMex.Logging;
using PrineMex.Utilities;
using PrineMex.Utilities.Data;
using PrineMex.Utilities.Jobs;

namespace PrineMex.Jobs
{
    /// <summary>
    /// Recurrent job that syncs scans from the Cloud via Relay.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Naming", "CA1725:Parameternamen moeten overeenkomen met base declaratie", Justification = "<Wordt behandeld>")]
    public class SynchronizeEchoAssetsJob : JobDefinition
    {
        /// <summary>
        /// job cycle in minutes
        /// </summary>
        static readonly int _JobCycleInMinutes = 60;

        private readonly IEchoRelayConfigManagerFactory _echoRelayConfigManagerFactory;
        private readonly IScanFileManager _scanFileManager;
        private readonly IDbContextFactory _dbContextFactory;
        private readonly IScanConfig _scanConfig;
        private readonly IDB _db;
        private readonly IDateTimeService _dateTimeService;
        private readonly ISystemInfoHelper _systemInfoHelper;
        private readonly ILocalInstallationNotificationManager _localInstallationNotificationManager;

        /// <exception cref="ArgumentNullException">Missing parameter</exception>
        public SynchronizeEchoAssetsJob(IEchoRelayConfigManagerFactory echoRelayConfigManagerFactory,
            IScanFileManager scanFileManager, IDbContextFactory dbContextFactory, IScanConfig scanConfig,
            IDB db, IDateTimeService dateTimeService, ISystemInfoHelper systemInfoHelper, ILocalInstallationNotificationManager localInstallationNotificationManager) 
            : base(TimeSpan.FromMinutes(_JobCycleInMinutes))
        {
            TriggerOnStartup = true;

            _echoRelayConfigManagerFactory = echoRelayConfigManagerFactory ?? throw new ArgumentNullException(nameof(echoRelayConfigManagerFactory));
            _scanFileManager = scanFileManager ?? throw new ArgumentNullException(nameof(scanFileManager));
            _dbContextFactory = dbContextFactory ?? throw new ArgumentNullException(nameof(dbContextFactory));
            _scanConfig = scanConfig ?? throw new ArgumentNullException(nameof(scanConfig));
            _db = db ?? throw new ArgumentNullException(nameof(db));
            _dateTimeService = dateTimeService ?? throw new ArgumentNullException(nameof(dateTimeService));
            _systemInfoHelper = systemInfoHelper ?? throw new ArgumentNullException(nameof(systemInfoHelper));
            _localInstallationNotificationManager = localInstallationNotificationManager ?? throw new ArgumentNullException(nameof(localInstallationNotificationManager));
        }


        /// <summary>
        /// Behind the licence check, syncs the relay of which this server is the relaying server.
        /// </summary>
        public override void Execute(JobExecutionResultEventArgs e)
        {
            if (!_scanConfig.LicenseCache.HasLicense)
            {
                LogMissingLicense();
                return;
            }

            if (IsImportableLicense())
            {
                LogNoLicense();
                return;
            }

            using var dbConn = _db.NewDbConnection();
            using var dbContext = _dbContextFactory.Create(dbConn);
            using var echoRelayConfigManager = _echoRelayConfigManagerFactory.Create(_scanConfig.TsysAsServersCache.ThisServer, null);
            var rc = echoRelayConfigManager.GetEchoRelayConfig((DatabaseContext)dbContext, _scanConfig.ThisServer);
            if (rc == null)
            {
                EchoRelayLog("Relay not enabled.");
                return;
            }

            HandleSyncEchoAssets(rc, echoRelayConfigManager, dbContext, dbConn);
        }

        #region loop
        /// <summary>
        /// Uses the caller's context to save the config, and the caller's connection only for the
        /// stop-asset-creation check; it opens and closes neither.
        /// </summary>
        private void HandleSyncEchoAssets(EchoRelayConfig rc, IEchoRelayConfigManager echoRelayConfigManager, IDbContext dbContext, IDbConnection dbConn)
        {
            // This is true only when none of the four request flags is set. With RequestValidation
            // set on an enabled relay, for example, the else branch runs and logs the same message
            // as for a disabled relay.
            var noDataFound = !rc.RequestValidation && !rc.OverrideAvailable && !rc.RequestOverride && !rc.RequestDisable;
            if (rc.Enabled && noDataFound)
            {
                EchoRelayLog("Requesting scans from relay...");
                EchoRelayLog("Checking if server has sufficient memory (500MB).");

                // Logger.Info is passed as the helper's log callback. On failure the method
                // returns before processing, so no sync time is stored.
                if (!_systemInfoHelper.IsEnoughMemoryAvailable(Logger.Info))
                {
                    EchoRelayLog("Server has insufficient memory.");
                    NotifyAndLogHighMemoryUsage();
                    return;
                }

                EchoRelayLog("Server has sufficient memory.");

                // RelayKey must hold a value here, since Value on an empty nullable throws
                // InvalidOperationException. The second argument is this server's
                // stop-asset-creation decision.
                _scanFileManager.ProcessScans(rc.RelayKey.Value, _scanConfig.ShouldStopAssetCreation(dbConn));
                // The sync time comes from the database clock and is saved only after ProcessScans
                // returns, so if ProcessScans throws, the stored value stays as it was.
                rc.LastDataSync = _dateTimeService.GetDatabaseDateTime();
                echoRelayConfigManager.UpdateRelayConfig(rc, dbContext);
            }
            else
            {
                EchoRelayLog("Relay not enabled.");
            }
        }
        #endregion

        private void NotifyAndLogHighMemoryUsage()
        {
            var notificationTitle = "Processing LsAgent scans via the Cloud relay failed on scan server " + _scanConfig.ThisServer;
            var logToFileText = "Scan server " + _scanConfig.ThisServer + " failed to process the LsAgent scan(s) via the Cloud relay. Try to increase the memory of the scan server.";
            Logger.Info(logToFileText);

            // A separate context is created and disposed here, rather than reusing the caller's,
            // so the notification is saved on its own.
            using var dbContext = _dbContextFactory.Create();
            _localInstallationNotificationManager.AddAndSaveNonExistingHighMemoryUsageNotification(notificationTitle, logToFileText, dbContext);
        }

        #region logging
        private void EchoRelayLog(string text)
        {
            Logger.LogSection(LogSection.RelayScanSync, LogLevel.DEBUG, $"{text} (SynchronizeEchoAssetsJob)");
        }
        #endregion
        #region license checks
        private bool IsImportableLicense()
        {
            // True for any license status other than OK.
            return _scanConfig.LicenseCache.License.Status != PrineMex.Utilities.License.LicenseStatus.OK;
        }
        private void LogMissingLicense()
        {
            EchoRelayLog("Missing license");
        }
        void LogNoLicense()
        {
            EchoRelayLog("License does not allow LsAgent relay access");
        }
        #endregion
    }
}
