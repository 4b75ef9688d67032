/*
 * Runs the service's startup and shutdown. StartSweeper optionally starts telemetry, then
 * StartSweeperInternal runs a strictly ordered sequence: warm lookup caches in parallel, read
 * app.config into the static ScanConfig, open the database with retries, then upgrade and
 * initialize the schema. It goes on to load license and configuration data and close the
 * connection, then queue a scan of the local machine and hand the jobs from GetJobs to the job
 * runner on a background task. ScanConfig, ScanProgress and CaseInsensitiveCache are static and
 * are assigned by the constructor, so the static helpers read shared state through them.
 * StopSweeper logs the stop, cancels the token source and resets database access before closing
 * telemetry.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Principal;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using Ralvorix.FeatureToggles;
using Ralvorix.Scanning;
using Ralvorix.Scanning.Helper;
using PrineMex.BL;
using PrineMex.BL.Helper;
using PrineMex.BL.Jobs;
using PrineMex.BL.Licenses.Counters;
using PrineMex.DL;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain;
using PrineMex.Domain.Enums;
using PrineMex.Domain.Lec;
using PrineMex.Domain.ResourceApi;
using PrineMex.IBL;
using PrineMex.IBL.Configuration;
using PrineMex.IBL.Echo;
using PrineMex.IBL.Privacy;
using PrineMex.IBL.Recognition;
using PrineMex.IBL.ResourceApi;
using PrineMex.IDL;
using PrineMex.LECServiceAgent.BL.Jobs;
using PrineMex.LECServiceAgent.Interfaces.IBL;
using PrineMex.Logging;
using PrineMex.Utilities;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.DateSources;
using PrineMex.Utilities.Exceptions;
using PrineMex.Utilities.IpAddresses;
using PrineMex.Utilities.Jobs;
using PrineMex.Utilities.PrineMexLifetime;
using PrineMex.Utilities.Monitoring;
using PrineMex.Utilities.Sql;
using PrineMex.Utilities.Strings;
using Ralvorix.VCenterScanning.Domain;
using PrineMex;
using PrineMex.BaseClasses;
using PrineMex.Config;
using PrineMex.Helper;
using PrineMex.Interfaces;
using PrineMex.Jobs;
using PrineMex.UpgradeActions;
using Microsoft.Extensions.DependencyInjection;
using Service.Jobs;

internal sealed partial class ServiceStart : IServiceStart, IDisposable
{
    /// <summary>
    /// Static and assigned by every constructor call, so a second ServiceStart instance replaces
    /// the manager that static helpers and other code see.
    /// </summary>
    public static IScanProgressManager ScanProgress;
    /// <summary>
    /// Compares keys with the invariant culture ignoring case, so "Server01" and "SERVER01" hit the
    /// same entry; each constructor call replaces it with a new empty dictionary.
    /// </summary>
    public static ConcurrentDictionary<string, string> CaseInsensitiveCache;
    /// <summary>
    /// Shared, mutable configuration that almost every step below reads and writes; the static
    /// methods here depend on the constructor having set it first.
    /// </summary>
    public static ScanConfiguration ScanConfig;
    private readonly IThreadListManager threadListManager;
    private readonly IActiveDirectory activeDirectory;
    private readonly IWmiScanningManager wmiScanningManager;
    private readonly IDatabaseUpdater databaseUpdater;
    private readonly IDateTimeService dateTimeService;
    private readonly ISystemConfig systemConfig;
    private readonly IEchoRelayConfigManagerFactory echoRelayConfigManagerFactory;
    private readonly IEchoGroupManager echoGroupManager;
    private readonly IAsServerManager asServerManager;
    private readonly IJobRunner jobRunner;
    private readonly IFirstRunManager firstRunManager;
    private readonly ICloudApiManager cloudApiManager;
    private readonly ICloudSyncStatusManager cloudSyncStatusManager;
    private readonly UpgradeActionManager upgradeActionManager;
    private readonly IAssetFactory assetFactory;
    private readonly IPrivacyManager privacyManager;
    private readonly VerifyAndUpdateAgentVersions verifyAndUpdateAgentVersions;
    private readonly ISystemConfigRepository systemConfigRepository;
    private readonly UpgradeManager upgradeManager;
    private readonly IResourceApiManager resourceApiManager;
    private readonly IInitialPushManager initialPushManager;
    private readonly ICleanupConfigurationManager cleanupConfigurationManager;
    private readonly IServiceProvider serviceProvider;
    private readonly IMuiCacheManager muiCacheManager;
    /// <summary>
    /// Runs once per AppDomain, before the first constructor call, and starts its work on a
    /// background task without waiting for it.
    /// </summary>
    static ServiceStart()
    {
        // Warm up the database context in the background
        Task.Factory.StartNew(() =>
        {
            // The context is created and disposed at once with no queries; only the work done
            // while constructing it matters here.
            using (new DatabaseContext())
            {
            }
        });
    }

    /// <summary>
    /// The constructor arguments are days, hours, minutes and seconds, so this is a 100-second
    /// limit, used when waiting for the local database service to reach Running.
    /// </summary>
    private readonly TimeSpan serviceStartTimeOut = new TimeSpan(0, 0, 0, 100);
    /// <summary>
    /// Cancelled by StopHttpListenerThread during shutdown and disposed by Dispose; after disposal
    /// a Cancel call throws, and that call catches the exception and logs it.
    /// </summary>
    private readonly CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
    
    /// <summary>
    /// Resolves every dependency up front with GetRequiredService, so a missing registration throws
    /// InvalidOperationException here rather than partway through startup. It also sets the three
    /// static fields, so the static methods can only be used after an instance exists.
    /// </summary>
    public ServiceStart(IServiceProvider serviceProvider)
    {
        this.serviceProvider = serviceProvider ?? throw new ArgumentNullException(nameof(serviceProvider));
        ScanConfig = serviceProvider.GetRequiredService<ScanConfiguration>();
        threadListManager = serviceProvider.GetRequiredService<IThreadListManager>();
        ScanProgress = serviceProvider.GetRequiredService<IScanProgressManager>();
        CaseInsensitiveCache = new ConcurrentDictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
        echoRelayConfigManagerFactory = serviceProvider.GetRequiredService<IEchoRelayConfigManagerFactory>();
        echoGroupManager = serviceProvider.GetRequiredService<IEchoGroupManager>();
        asServerManager = serviceProvider.GetRequiredService<IAsServerManager>();
        activeDirectory = serviceProvider.GetRequiredService<IActiveDirectory>();
        wmiScanningManager = serviceProvider.GetRequiredService<IWmiScanningManager>();
        databaseUpdater = serviceProvider.GetRequiredService<IDatabaseUpdater>();
        dateTimeService = serviceProvider.GetRequiredService<IDateTimeService>();
        systemConfig = serviceProvider.GetRequiredService<ISystemConfig>();
        jobRunner = serviceProvider.GetRequiredService<IJobRunner>();
        firstRunManager = serviceProvider.GetRequiredService<IFirstRunManager>();
        cloudApiManager = serviceProvider.GetRequiredService<ICloudApiManager>();
        cloudSyncStatusManager = serviceProvider.GetRequiredService<ICloudSyncStatusManager>();
        upgradeActionManager = serviceProvider.GetRequiredService<UpgradeActionManager>();
        assetFactory = serviceProvider.GetRequiredService<IAssetFactory>();
        privacyManager = serviceProvider.GetRequiredService<IPrivacyManager>();
        verifyAndUpdateAgentVersions = serviceProvider.GetRequiredService<VerifyAndUpdateAgentVersions>();
        systemConfigRepository = serviceProvider.GetRequiredService<ISystemConfigRepository>();
        upgradeManager = serviceProvider.GetRequiredService<UpgradeManager>();
        resourceApiManager = serviceProvider.GetRequiredService<IResourceApiManager>();
        initialPushManager = serviceProvider.GetRequiredService<IInitialPushManager>();
        cleanupConfigurationManager = serviceProvider.GetRequiredService<ICleanupConfigurationManager>();
        muiCacheManager =  serviceProvider.GetRequiredService<IMuiCacheManager>();
    }

    /// <summary>
    /// This method defines the entry point of this service.
    /// </summary>
    public Task StartSweeper(CancellationToken cancellationToken)
    {
        // Version can be null, in which case serviceVersion is null and is passed as such to
        // telemetry and ScanConfig.
        var serviceVersion = Assembly.GetExecutingAssembly().GetName().Version?.ToString();

        // Publishes the host's cancellation token to PrineMexLifetime before any other startup
        // work, so code reading it from there sees the token for this run.
        PrineMexLifetime.SetToken(cancellationToken);

        // Telemetry is only initialized when the monitoring toggle is on; an initialization
        // failure is logged and startup continues without it.
        if (FeatureTogglesProvider.IsMonitoringEnabled)
        {
            try
            {
                Logger.LogSection(LogSection.General, LogLevel.Info, "Initialize telemetry");

                Telemetry.Instance.Init(
                    serviceVersion,
                    MonitoringSettings.CollectorHost,
                    MonitoringSettings.CollectorPort,
                    MonitoringSettings.CollectorSourceName
                    );
            }
            catch (Exception exception)
            {
                Logger.LogSection(LogSection.General, LogLevel.Error, $"Could not set up monitoring: {exception.Message}");
            }
        }

        // The startup body runs inside Telemetry.Instance.Execute, which supplies the activity;
        // the body guards every use of activity with ?. so it tolerates a null one.
        return Telemetry.Instance.Execute(activity => StartSweeperInternal(serviceVersion, activity));
    }

    /// <summary>
    /// Returns a completed task in every case except a QA-triggered stop, which is rethrown. Any
    /// other exception is logged and ends startup early, so steps after the failing one, including
    /// queuing the local scan and starting jobs, do not run.
    /// </summary>
    private Task StartSweeperInternal(string serviceVersion, Activity activity)
    {
        try
        {
            // Only the culture of the current thread changes; the warm-up tasks below run on pool
            // threads with their own culture.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

            // These six tasks warm static lookups and write documentation in parallel with the
            // database work below; they are joined only just before the local scan and the job
            // setup.
            Task[] tasks =
            [
                Task.Factory.StartNew(() => VenderOids.TryGetValue(0, out _)),
                Task.Factory.StartNew(() => MacVendors.TryGetValue(string.Empty, out _)),
                Task.Factory.StartNew(() => muiCacheManager.TryGetValue(string.Empty, out _)),
                Task.Factory.StartNew(ScanningInitializer.Initialize),
                Task.Factory.StartNew(() => FeatureTogglesProvider.LogFeatureTogglesEnabledOrDisabledByUser(Logger.Info)),
                Task.Factory.StartNew(GenerateFeatureTogglesDocumentation)
            ];

            // Must run before the connection string is copied into DB.Instance, because it reads
            // app.config and checks the custom connection string on ScanConfig.
            SetupScanConfig();

            ScanConfig.ServiceVersion = serviceVersion;

            DB.Instance.ConnectionString = ScanConfig.ConnectionString;
            DB.Instance.IsSqlServer = ScanConfig.IsSqlServer;
            // A data source such as "(LocalDB)\MSSQLLocalDB" matches the prefix case-insensitively
            // and sets IsLocalDb; the connection retry uses this flag to try starting the local
            // database service instead of only waiting.
            DB.Instance.IsLocalDb = new SqlConnectionStringBuilder(ScanConfig.ConnectionString).DataSource.StartsWith("(localdb)", StringComparison.InvariantCultureIgnoreCase);

            Logger.LogSection(LogSection.General, LogLevel.Info, "Connecting to database");

            IDbConnection dbConn = DB.Instance.NewDbConnection(ScanConfig.ConnectionString);

            // When all three attempts fail the process exits with code 0 at once, without running
            // any later step or the shutdown path.
            if (!TryOpenDatabaseConnectionWithRetry(dbConn))
            {
                Logger.Info($"Service stopped");
                Environment.Exit(0);
            }

            // Runs twice, here and again after UpdateDB; each time telemetry is closed if it is
            // still initialized and the privacy settings in the database do not allow metrics.
            DisableTelemetryIfMetricsAreNotAllowed(dbConn);

            // The date service is reset and then installed as the shared DateTimeServiceHelper
            // instance before any code below asks it for database time.
            dateTimeService.Reset();

            DateTimeServiceHelper.SetInstance(dateTimeService);

            Logger.LogSection(LogSection.General, LogLevel.Info, "Creating import folder");

            // CreateDirectory does nothing if the folder already exists, so this is repeatable on
            // every start.
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "import"));

            Logger.LogSection(LogSection.General, LogLevel.Info, "Getting local IP address");

            // Reads the addresses once now; the handler registered next repeats the read whenever
            // the OS reports an address change, for as long as the process runs.
            ReadCurrentLocalIpAndRange();

            NetworkChange.NetworkAddressChanged += (dns, fno) => ReadCurrentLocalIpAndRange();

            // Points at a SQLDATA folder beside the assembly's parent folder; setting it as the
            // "DataDirectory" value lets connection strings that use the |DataDirectory|
            // placeholder resolve against it.
            string dataDirectoryPath = $"{Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)}\\..\\SQLDATA";
            AppDomain.CurrentDomain.SetData("DataDirectory", dataDirectoryPath);

            Logger.LogSection(LogSection.General, LogLevel.Info, $"SQL data path: {dataDirectoryPath}");

            Logger.LogSection(LogSection.General, LogLevel.Info, "Getting domain info");
            // Fills the current domain details, which ScanThisService later uses as
            // ScanConfig.CurrentDomain.
            activeDirectory.GetCurrentDomainInformation(LogSection.General);

            systemConfig.Schemaversion = 1110;
            systemConfig.LastUpdateCheck = dateTimeService.GetDatabaseDateTime();

            // Must run before UpdateDB so the version and engine are known to the upgrade step,
            // and it creates the MacList table type on SQL Server 10 and later.
            SetSqlServerVersion(dbConn);

            // A database that is not SQL Server only produces this debug message; startup
            // continues with the remaining steps.
            if (!ScanConfig.IsSqlServer)
            {
                Logger.DBG("Only SQL LocalDB and SQL Server databases are supported");
            }

            UpdateDB(dbConn);

            DisableTelemetryIfMetricsAreNotAllowed(dbConn);

            Telemetry.Instance.AddDefaultTag("InstallKey", ScanConfig.TsysConfig.Config.AssetState);
            activity?.SetTag("InstallKey", ScanConfig.TsysConfig.Config.AssetState);

            // if the only QA test failure found is UpgradeScripts, stop immediately with a fail to fail the MSI installation.
            string qaTriggerMode = ConfigurationManager.AppSettings["QATriggerFail"];

            if (qaTriggerMode != null)
            {
                // Only these two exact values stop startup; any other value of QATriggerFail is
                // ignored and startup continues.
                if (qaTriggerMode == "ScriptsOnly" || qaTriggerMode == "ScriptsOnlyIncludingDevelopmentScripts")
                {
                    Logger.Info("Stop triggered by QA");
                    // StopTriggeredException is the one exception rethrown by this method, so it
                    // reaches the caller instead of being logged and swallowed.
                    throw(new StopTriggeredException("Stop after UpgradeScripts"));
                }
            }

            RecreateCloudTriggers();

            // The cache is built here and then refreshed straight away from the database; later
            // steps such as the password change and the start log read it.
            ScanConfig.LicenseCache = ScanConfig.BuildLicenseCache();

            // when taking the installation status from tsysconfig we're getting the database from cache. However on a new installation (tsysconfig not yet filled) this is null.
            int installStatus = 0;
            using (var context = new DatabaseContext(dbConn))
            {
                installStatus = (int)systemConfigRepository.GetConfig(context).InstallStatus;
            }

            // new DateTime(0) is the minimum date (tick zero), passed as the reference date to the
            // license refresh together with the install status read just above.
            ScanConfig.LicenseCache.RefreshLicense(new DateTime(0), dbConn, installStatus, ResourceStrings.GetWhitelist());
            
            activity?.AddTag("LicenseStatus", ScanConfig.LicenseCache.HasLicense ? ScanConfig.LicenseCache.LicenseStatus.ToString() : "None");

            // True only when FirstRun is present and false; when TsysConfig, Config or FirstRun is
            // missing, or FirstRun is true, the value is false. It feeds the interface sync and
            // the cloud-push monitor check, and differs from ScanConfig.IsNewInstall used below.
            bool isNewInstall = !(ScanConfig.TsysConfig?.Config?.FirstRun ?? true);

            ConfigInitializer.SyncAsServerSettings(ScanConfig, dbConn);

            EnsureRemoteScanningDoesntNeedSyncing(dbConn, isNewInstall);

            // Upgrade actions run after the schema upgrade and license load, and before the cloud
            // details are imported and the configuration is loaded.
            upgradeActionManager.HandleUpgrade();

            ImportCloudDetails();

            ScanConfig.UpdateInstallationMode(dbConn, DB.Instance);

            Logger.LogSection(LogSection.General, LogLevel.Info, "Loading config");

            ScanConfig.InitCredentialEncryption(dbConn, DB.Instance);

            // First of two refreshes; the second runs after the password change and database
            // updates so ScanConfig reflects those writes.
            ScanConfig.Refresh(dbConn, DB.Instance, dateTimeService);

            privacyManager.FixWebServerTypeForSmartInstall(ScanConfig.IsNewInstall, dbConn);

            // First-run data is added only in SmartInstall mode while FirstRun is true or unknown;
            // AddFirstRun checks both conditions again itself.
            if (ScanConfig.TsysConfig?.Config?.InstallationMode == InstallationMode.SmartInstall && (ScanConfig.TsysConfig?.Config?.FirstRun ?? true))
            {
                AddFirstRun();
            }
            else
            {
                Logger.LogSection(LogSection.General, LogLevel.Info, $"No firstrun. InstallationMode: {ScanConfig.TsysConfig?.Config?.InstallationMode}, FirstRun: {ScanConfig.TsysConfig?.Config?.FirstRun}");
            }

            verifyAndUpdateAgentVersions.Execute(dbConn);

            AddAgentData(dbConn);

            // On a new install with productivity displays on, extended display scanning is enabled
            // both in the in-memory config and in the database.
            if (ScanConfig.IsNewInstall && FeatureTogglesProvider.IsProductivityDisplaysEnabled)
            {
                using (DatabaseContext context = new(dbConn))
                {
                    systemConfig.IsExtendedDisplayScanningEnabled = true;
                    systemConfigRepository.SetIsExtendedDisplayScanningEnabled(true, context);
                }
            }

            ScanConfig.InitLastScannedEvents(dbConn, DB.Instance);
            ScanConfig.InitLastScannedUptimes(dbConn, DB.Instance);
            ScanConfig.InitTsysOsList(dbConn, DB.Instance);

            ScanConfig.ResetTotalProcessed();

            // FixDbNull turns a DBNull result into an int; the count decides the password step
            // below and appears in the start log.
            int numberOfScanningServers = DB.Instance.ExecuteScalar(dbConn, "SELECT COUNT(1) FROM tsysASServers").FixDbNull<int>();

            if (ScanConfig.IsSqlServer)
            {
                // The default password is only changed on SQL Server with zero or one scanning
                // servers. The connection and its string go by ref and may both be replaced, so
                // the possibly new string is copied back into ScanConfig.
                if (numberOfScanningServers == 0 || numberOfScanningServers == 1)
                {
                    string tempConnString = ScanConfig.ConnectionString;
                    PasswordChanger.ChangeDefaultPassword(ref dbConn, ref tempConnString, ScanConfig.LicenseCache, ScanConfig.TsysConfig.Config.InstallStatus, ResourceStrings.GetWhitelist());
                    ScanConfig.ConnectionString = tempConnString;
                }
            }

            // Runs regardless of database type or server count, after any password change, so the
            // connection string it works on is the final one.
            PasswordChanger.EncryptConnectionString();
            databaseUpdater.ApplyDatabaseChanges(dbConn);
            SetNumberDevicesSetAsUplinkFromSettingsIfNeeded(dbConn);
            UpdateCloudSettingsUponServiceRestart();
            LogServiceStartInfo(numberOfScanningServers, dbConn);
            cleanupConfigurationManager.ReCreateAndSaveCleanupConfiguration(ScanConfig.ThisServer);

            // Second refresh, so ScanConfig picks up the password, uplink setting, cloud alignment
            // and cleanup configuration written in the steps above.
            ScanConfig.Refresh(dbConn, DB.Instance, dateTimeService);

            if (FeatureTogglesProvider.IsProductivityDisplaysEnabled)
            {
                Stopwatch sw = Stopwatch.StartNew();
                // Stays null when the resource API toggle is off or no resource file is
                // registered; CacheExtendedDisplays then receives null.
                ExternalResource extendedDisplayData = null;

                if (FeatureTogglesProvider.IsResourceApiEnabled)
                {
                    // Check if resource file exists, otherwise return null and use local file.
                    // This is done to avoid errors and force the use of the second constructor which has its own path check.
                    if (resourceApiManager.GetIdByResourceTypeIfResourceFileExist(ResourceType.ExtendedDisplaysData).HasValue)
                    {
                        extendedDisplayData = resourceApiManager.GetResourceFileByResourceType(ResourceType.ExtendedDisplaysData);
                    }
                }

                // The stopwatch covers only the resource lookup and this caching call, and the
                // elapsed milliseconds go into the first log line below.
                ScanConfig.CacheExtendedDisplays(extendedDisplayData, true, false);
                sw.Stop();

                Logger.LogSection(LogSection.General, LogLevel.Info, $"Extended display data cached in {sw.ElapsedMilliseconds} ms");
                Logger.LogSection(LogSection.General, LogLevel.Info, "Extended display data cached.");
            }

            // Check for weak ciphers
            new CipherManager(dateTimeService).CheckForWeakCiphers(dbConn, ScanConfig.IsSqlServer);

            // The startup connection is closed and disposed here; nothing after this point uses
            // dbConn.
            DB.Instance.CloseConn(dbConn);
            dbConn.Dispose();

            // Only monitor push to cloud when we are in ActiveSlave mode and not in SmartInstall mode
            if (!isNewInstall && ScanConfig.TsysConfig.Config.InstallationMode == InstallationMode.ActiveSlave)
            {
                // Started and not awaited, so startup continues while the monitor runs on its own.
                Task.Factory.StartNew(MonitorPushToCloudAfter10Minutes);
            }

            // Runs after the database work and before the threads start, so the Rebex setting is
            // in place before any job runs.
            SetupFipsSettings();

            Logger.LogSection(LogSection.General, LogLevel.Info, "Starting threads");

            // Waits for the warm-up tasks started at the top. If any of them faulted, WaitAll
            // throws an AggregateException, which the general catch below logs, and the local scan
            // and jobs are then not started.
            Task.WaitAll(tasks);

            // Start a scan on PrineMex machine itself
            ScanThisService();

            // Jobs are registered on a background task, so the success message is logged and the
            // method returns before the job runner has received them.
            Task.Factory.StartNew(SetupJobs);

            Logger.LogSection(LogSection.General, LogLevel.Info, "Service started successfully");
        }
        catch(StopTriggeredException)
        {
            // Rethrown so the caller sees the QA-triggered stop; every other exception is only
            // logged.
            throw;
        }
        catch (Exception ex)
        {
            // Logged at Info level, and the method still returns a completed task, so the host
            // treats startup as finished even though later steps did not run.
            Logger.Info(ex, "Error during start service");
        }

        return Task.CompletedTask;
    }

    /// <summary>
    /// Telemetry is closed only if it was initialized and the privacy manager reports that metrics
    /// are not allowed for this database.
    /// </summary>
    private void DisableTelemetryIfMetricsAreNotAllowed(IDbConnection dbConn)
    {
        if (Telemetry.Instance.IsInitialized)
        {
            if (!privacyManager.AllowsMetrics(dbConn))
            {
                Logger.LogSection(LogSection.General, LogLevel.Info, "Stop telemetry: metrics are disabled by the user");
                Telemetry.Instance.Close();
            }
        }
    }

    /// <summary>
    /// Checks for cloud database triggers being recreated.
    /// </summary>
    private void RecreateCloudTriggers()
    {
        // One-shot switch: when ResetCloudDatabaseTriggers is "1", the triggers are recreated and
        // the value in the exe config file is set to "0", so the next start skips this work. Any
        // error, including a failed config write, is only logged.
        try
        {
            // check for the cloud database scripts executing
            if (ConfigurationManager.AppSettings["ResetCloudDatabaseTriggers"] == "1")
            {
                Logger.Info("ResetCloudDatabaseTriggers is set to 1. Checking the database triggers.");
                upgradeManager.RecreateChangeTrackingTriggers(true);

                Logger.Info("Setting appsetting ResetCloudDatabaseTriggers to 0.");
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                KeyValueConfigurationCollection settings = config.AppSettings.Settings;

                // The value is written back only when the key exists in the exe config's
                // appSettings; otherwise the triggers are recreated again on every start.
                if (settings["ResetCloudDatabaseTriggers"] != null)
                {
                    settings["ResetCloudDatabaseTriggers"].Value = "0";
                    config.Save(ConfigurationSaveMode.Modified);
                    // Refreshing the section makes later AppSettings reads in this process see "0"
                    // rather than the cached "1".
                    ConfigurationManager.RefreshSection(config.AppSettings.SectionInformation.Name);
                }
            }
        }
        catch (Exception e)
        {
            Logger.Error("Error resetting cloud database triggers", e);
        }
    }

    /// <summary>
    /// Checks if the service is in FIPS compliant mode and cannot use some ciphers, resulting in TLS connections failing in .NET Framework 4.7.2
    /// </summary>
    private static void SetupFipsSettings()
    {
        // Only logs FIPS mode; it does not change behaviour.
        if (CryptoConfig.AllowOnlyFipsAlgorithms)
        {
            Logger.Info("FIPS compliance is enabled on this server");
        }

        try
        {
            // The Rebex flag is set to false whether or not FIPS mode is on; a failure to set it
            // is logged at Info.
            Rebex.Security.Cryptography.CryptoHelper.UseFipsAlgorithmsOnly = false;
        }
        catch (Exception e)
        {
            Logger.Info(e, "Error during UseFipsAlgorithmsOnly in service start");
        }
    }

    private void UpdateCloudSettingsUponServiceRestart()
    {
        // With no cloud configuration for this server nothing is done.
        CloudConfiguration cloudConfiguration = cloudApiManager.GetCloudConfiguration(ScanConfig.ThisServer);

        if (cloudConfiguration != null)
        {
            try
            {
                // The three calls run in order; an exception in one skips the ones after it and is
                // logged as an error.
                cloudApiManager.CheckIfNewCredentialsAreAvailableAndSaveOrUpdate(cloudConfiguration);
                cloudSyncStatusManager.AlignJournalSyncSettings(cloudConfiguration);
                cloudSyncStatusManager.AlignInstallationDetails(cloudConfiguration);
            }
            catch (Exception exception)
            {
                Logger.Error("Checking for new aws settings or retrieving license token upon service restart failed.", exception);
            }
        }
    }

    /// <summary>
    /// Writes the documentation file for all the Feature Toggles next to the executing assembly.
    /// </summary>
    private void SaveFeatureTogglesDocumentation()
    {
        // Files are written next to the executing assembly; a null or blank directory is logged
        // and nothing is written.
        string directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        if (string.IsNullOrWhiteSpace(directory))
        {
            Logger.Info("Cannot save the Feature Toggles documentation file: executing assembly not found in method GenerateFeatureTogglesDocumentation of class ServiceStart.");
            return;
        }

        try
        {
            string json = FeatureTogglesProvider.GetAsJson();
            // WriteAllText replaces any existing FeatureToggles.json; write failures are logged as
            // errors.
            File.WriteAllText(Path.Combine(directory, "FeatureToggles.json"), json);
            Logger.Info("Saved the Feature Toggles documentation file to '" + directory + "'.");
        }
        catch (Exception e)
        {
            Logger.Error("Cannot write the Feature Toggles documentation file to '" + directory + "'.", e);
        }
    }

    /// <summary>
    /// Builds three summary strings (service, database and license), logs them and writes them
    /// joined with "; " to the database log. On SQL Server it also deletes old error rows for this
    /// server.
    /// </summary>
    private void LogServiceStartInfo(int numberOfScanningServers, IDbConnection conn)
    {
        string databaseInfo, licenseInfo, startInfo, frameworkVersion;
        double serviceTimeDifference = dateTimeService.GetCurrentServiceAndUtcTimeDifference();
        double databaseTimeDifference = dateTimeService.GetDatabaseAndUtcTimeDifference();
        InstallationMode installationMode = ScanConfig.TsysConfig.Config.InstallationMode;

        startInfo = $"Started {ScanConfig.ThisServer}{(ScanConfig.ModeDebug ? " DEBUG MODE " : " ")}v{ScanConfig.ServiceVersion} " +
            $"by {WindowsIdentity.GetCurrent().Name}, Port {ScanConfig.ListenPort}, {ScanConfig.ComputerThreads} Threads, {ScanConfig.IpScanThreads} IP Threads, {numberOfScanningServers} Scanning Servers, Installation Mode: {EnumHelper.GetDescription(installationMode)}, " +
            $"Time: UTC{StringHelpers.AddSignToInputValue(serviceTimeDifference)}";

        databaseInfo = "Database: ";
        licenseInfo = "License: ";
        licenseInfo += ScanConfig.LicenseCache.License.ToString();

        if (ScanConfig.IsSqlServer)
        {
            try
            {
                // Deletes error rows for this server older than the condition built for an offset
                // of -1. Apostrophes in the server name are doubled so a name like o'brien stays a
                // valid SQL literal.
                DB.Instance.ExecuteDelete("tsyserrors", "Errorid", $"added < {ScanConfig.SqlRepository.GetCurrentDateCondition(-1)} AND Scanserver = '{ScanConfig.ThisServer?.Replace("'", "''")}'", conn);

                // Everything in this block is inside a catch that discards errors, so on failure
                // databaseInfo keeps whatever was appended before the failing call and startup
                // continues.
                string edition = DB.Instance.ExecuteScalar(conn, "SELECT SERVERPROPERTY('Edition') AS [Edition]") as string;
                databaseInfo = databaseInfo + SqlUtils.GetSqlServerVersion(ScanConfig.SqlServerVersionFull) + " (version: " + ScanConfig.SqlServerVersionFull + ") " + edition;

                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(ScanConfig.ConnectionString);
                databaseInfo = databaseInfo + ": " + builder.DataSource;

                // SpaceUsed counts 8 KB pages and 128 pages make 1 MB, so 12,800 used pages sum to
                // 100.0 MB; the result is rounded to two decimals below.
                double usedSpace = DB.Instance.ExecuteScalar(conn, "SELECT CAST(SUM (FILEPROPERTY(name, 'SpaceUsed')/128.0) AS FLOAT) AS 'Used' FROM sys.database_files").FixDbNull<double>();
                databaseInfo = databaseInfo + ", " + Math.Round(usedSpace, 2).ToString() + " MB used";
            }
            catch
            {
            }
        }

        if (ScanConfig.LicenseCache.HasLicense)
        {
            // The licensed asset count is only queried and appended when a license is present.
            licenseInfo = licenseInfo + ", " + new LicensedAssetCounter().Count(conn).ToString() + " licensed assets";
        }

        databaseInfo = databaseInfo + ", time: UTC" + StringHelpers.AddSignToInputValue(databaseTimeDifference);

        Logger.Info(startInfo);
        Logger.Info(wmiScanningManager.GetLocalOSandSPVersionAsString());

        // An empty result, from no match or a failed lookup, is left out of the log.
        frameworkVersion = GetDotNetFrameworkVer();

        if (!string.IsNullOrEmpty(frameworkVersion))
        {
            Logger.Info(".NET Framework version: " + frameworkVersion);
        }

        Logger.Info(databaseInfo);
        Logger.Info(licenseInfo);

        // The same three strings are joined with "; " and stored as a ServiceInfo entry for this
        // server.
        DbLogging.LogToDB(ScanningErrorType.ServiceInfo, startInfo + "; " + databaseInfo + "; " + licenseInfo, ScanConfig.ThisServer);
    }

    /// <summary>
    /// Order matters: optional extra debug fields, then the schema upgrade, gated migrations, an
    /// optional rerun of the latest script, the auto-update switches, and finally table
    /// initialization and the TsysConfig update.
    /// </summary>
    private void UpdateDB(IDbConnection dbConn)
    {
        if (ScanConfig.WWWHeaders)
        {
            ExtraDebugInfoEx.CreateDbFields(dbConn, DB.Instance);
        }

        Logger.LogSection(LogSection.General, LogLevel.Info, "Updating database");

        upgradeManager.PerformSqlServerUpgrade(dbConn);
        UpgradeManager.RunGatedMigrations(dbConn);

        // bool.TryParse ignores case, so "True" or "true" triggers the rerun; a missing setting
        // defaults to "false" and anything unparsable is treated as false.
        if (bool.TryParse(ConfigurationReader.GetStringSetting("RerunLatestUpgradeScript", "false"), out bool rerunLatestUpgradeScript) && rerunLatestUpgradeScript)
        {
            UpgradeManager.RerunLatestUpgradeScript(dbConn);
        }

        ProcessAutoUpdateSetting(dbConn);

        Logger.LogSection(LogSection.General, LogLevel.Info, "Initiating and cleaning tables");

        ScanConfig.InitDatabase(dbConn, DB.Instance);
        ScanConfig.TsysConfig.Update(dbConn);
    }

    /// <summary>
    /// Records the SQL Server major version, full version and engine edition on ScanConfig, and
    /// creates the MacList table type when the major version is 10 or higher. All failures are
    /// logged at debug level and the method still logs the version.
    /// </summary>
    private static void SetSqlServerVersion(IDbConnection dbConnection )
    {
        try
        {
            // Defaults are set first, so a non-SQL Server database or a failed query leaves
            // version 0 and engine Unknown.
            ScanConfig.SqlServerVersion = 0;
            ScanConfig.SqlServerEngine = SqlServerEngines.Unknown;

            if (!ScanConfig.IsSqlServer)
            {
                return;
            }

            using (DataTable result = DB.Instance.ExecuteDataset(dbConnection, "SELECT SERVERPROPERTY('ProductVersion') AS [Version], SERVERPROPERTY ('EngineEdition') AS EngineEdition"))
            {
                if (result.Rows.Count > 0)
                {
                    string fullVersion = result.Rows[0][0].ToString();

                    if (!string.IsNullOrWhiteSpace(result.Rows[0][0].ToString()))
                    {
                        ScanConfig.SqlServerVersionFull = fullVersion;
                        // For a ProductVersion such as "15.0.2000.5", the first part "15" parses
                        // to a major version of 15; a first part that does not parse leaves the
                        // version at 0.
                        string[] parts = fullVersion.Split('.');
                        
                        if (parts.Length != 0 && int.TryParse(parts[0], out int version))
                        {
                            ScanConfig.SqlServerVersion = version;
                        }
                    }

                    // The column value is unboxed straight into the enum; if it is not a boxed
                    // value of the enum's underlying type, the cast throws and the catch below
                    // logs it.
                    ScanConfig.SqlServerEngine = (SqlServerEngines)result.Rows[0][1];
                }
            }

            if (ScanConfig.SqlServerVersion >= 10)
            {
                //MacList table type is only needed on SQL Server 2008 and higher
                bool macTableTypeExists = (DB.Instance.ExecuteScalar(dbConnection, "SELECT CASE WHEN TYPE_ID('dbo.MacList') IS NULL THEN 0 ELSE 1 END MacList") as int?).GetValueOrDefault() > 0;

                if (!macTableTypeExists)
                {
                    //it doesn't exist yet, we'll create it since we know we're on a version that needs it
                    DB.Instance.ExecuteNonQuery(dbConnection, "CREATE TYPE [dbo].[MacList] AS TABLE([Mac] [nvarchar](300) NOT NULL PRIMARY KEY)");
                }
            }
        }
        catch (Exception e)
        {
            Logger.DBG(e, "Error during set sql server version");
        }

        // Logs the full version as last set on ScanConfig, which may be empty or null when the
        // query failed or the database is not SQL Server.
        Logger.LogSection(LogSection.General, LogLevel.Info, $"SQL Server version: {ScanConfig.SqlServerVersionFull}");
    }


    private static void SetupScanConfig()
    {
        try
        {
            ServicePointManager.ServerCertificateValidationCallback = (sender, cert, chain, sslPolicyErrors) => true;
            // The OR adds TLS 1.1 and 1.2 to whatever protocols are already enabled rather than
            // replacing them.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
        }
        catch (Exception e)
        {
            Logger.Info(e, "Error during setting security protocol in setup scan config");
        }

        // Runs after the security protocol settings and before ProcessAppConfig; any exception
        // from these two calls propagates to StartSweeperInternal.
        CustomConnection.CheckCustomConnectionString(ScanConfig);
        ProcessAppConfig();
    }


    /// <summary>
    /// Reads appSettings into static ScanConfig flags. Each flag is switched on only by the exact
    /// value "1", and each read has its own catch that sets a fixed fallback, so one bad setting
    /// does not stop the others from being read.
    /// </summary>
    private static void ProcessAppConfig()
    {
        try
        {
            if (ConfigurationManager.AppSettings["debug"] == "1")
            {
                ScanConfig.ModeDebug = true;
            }
        }
        catch
        {
            ScanConfig.ModeDebug = false;
        }
        // The logger's debug mode follows the final ModeDebug value, whether it came from the
        // setting or from the fallback.
        Logger.IsInDebugMode = ScanConfig.ModeDebug;

        // GetIntSetting falls back to 0, so each auto-update switch is on only when its setting is
        // exactly 1; ProcessAutoUpdateSetting later applies the switches and resets them to 0.
        ScanConfig.DisableAutoUpdate = ConfigurationReader.GetIntSetting("DisableAutoUpdate", 0) == 1;
        ScanConfig.EnableAutoUpdate = ConfigurationReader.GetIntSetting("EnableAutoUpdate", 0) == 1;

        try
        {
            // A missing key counts as "0", so by default garbage collection calls are not
            // suppressed; only an exception during the read sets this to true.
            ScanConfig.NoGCCollect = (ConfigurationManager.AppSettings["NoGCCollect"] ?? "0") == "1";
        }
        catch
        {
            ScanConfig.NoGCCollect = true;
        }

        try
        {
            // Unlike the other flags, this one defaults to true when the key is missing; only a
            // value other than "1" turns it off.
            ScanConfig.WaitForPendingFinalizers = (ConfigurationManager.AppSettings["WaitForPendingFinalizers"] ?? "1") == "1";
        }
        catch
        {
            ScanConfig.WaitForPendingFinalizers = true;
        }

        try
        {
            // Default its on 0, if value is 1, starts recording WWW headers
            if (ConfigurationManager.AppSettings["WWW-HEADERS"] == "1")
            {
                ScanConfig.WWWHeaders = true;
            }
        }
        catch
        {
            ScanConfig.WWWHeaders = false;
        }

        try
        {
            if (ConfigurationManager.AppSettings["ShowQueueStatus"] == "1")
            {
                ScanConfig.ShowQueueStatus = true;
            }
        }
        catch
        {
            ScanConfig.ShowQueueStatus = false;
        }

        try
        {
            // Should the service disable the scan queue?
            if (ConfigurationManager.AppSettings["DisableScanQueue"] == "1")
            {
                ScanConfig.DisableScanQueue = true;
            }
        }
        catch
        {
            ScanConfig.DisableScanQueue = false;
        }

        try
        {
            if (ConfigurationManager.AppSettings["EnableServicePortOnHttp"] == "1")
            {
                ScanConfig.EnableServicePortOnHttp = true;
            }
        }
        catch
        {
            ScanConfig.EnableServicePortOnHttp = false;
        }

        try
        {
            if (ConfigurationManager.AppSettings["UseCustomSSLCertificate"] == "1")
            {
                ScanConfig.UseCustomSSLCertificate = true;
            }
        }
        catch
        {
            ScanConfig.UseCustomSSLCertificate = false;
        }

        try
        {
            if (!string.IsNullOrWhiteSpace(ConfigurationManager.AppSettings["CertificateThumbPrint"]))
            {
                // The thumbprint is taken as written in the config; a blank or missing value
                // leaves the current ScanConfig value unchanged.
                ScanConfig.CertificateThumbPrint = ConfigurationManager.AppSettings["CertificateThumbPrint"];
            }
        }
        catch
        {
            ScanConfig.CertificateThumbPrint = string.Empty;
        }

        try
        {
            if (!string.IsNullOrWhiteSpace(ConfigurationManager.AppSettings["CertificateHashAlgorithm"]))
            {
                ScanConfig.CertificateHashAlgorithm = ConfigurationManager.AppSettings["CertificateHashAlgorithm"];
            }
        }
        catch
        {
            ScanConfig.CertificateHashAlgorithm = string.Empty;
        }

        Logger.LogSection(LogSection.General, LogLevel.Info, "Service is " + (ScanConfig.ModeDebug ? "" : "NOT ") + "in debug mode");

        try
        {
            // Lowercased with the invariant culture, so a machine named "SCAN01" is stored as
            // "scan01"; later queries and log entries for this server use this form.
            ScanConfig.ThisServer = Environment.MachineName.ToLowerInvariant();
        }
        catch (Exception ex)
        {
            Logger.Info(ex, "Error setting this server in scan config during process app config");
        }

        Logger.LogSection(LogSection.General, LogLevel.Info, "Server name: " + ScanConfig.ThisServer);

        try
        {
            Logger.LogSection(LogSection.General, LogLevel.Info, "Server has a " + (Environment.Is64BitOperatingSystem ? "64-bit" : "32-bit") + " operating system.");
        }
        catch (Exception ex)
        {
            Logger.Info(ex);
        }

        try
        {
            // Any major version above 5, that is 6 and later, sets the flag; otherwise it keeps
            // its current value.
            if (Environment.OSVersion.Version.Major > 5)
            {
                ScanConfig.ScanServerIsVistaOrLater = true;
            }
        }
        catch (Exception ex)
        {
            Logger.Info(ex, "Error setting scan server vista or later in process app config");
        }

        // Defaults to "1" when ServerID is missing; the site id becomes the last part of the local
        // machine's AssetUnique in ScanThisService.
        ScanConfig.SiteId = ConfigurationManager.AppSettings["ServerID"] ?? "1";
    }


    private static void ImportCloudDetails()
    {
        try
        {
            // Reads the connection details from a JSON file beside the assembly; a missing file or
            // any other error is only logged at debug level.
            string segmentsPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "PrineMex.LecConnectionDetails.json");
            DiContainer.GetInstance<ILecConnectionManager>().ImportLecConnectionDetails(segmentsPath);
        }
        catch (Exception e)
        {
            Logger.DBG(e, $"Error during import of {Constants.CloudAbbreviation} connection details");
        }
    }

    /// <summary>
    /// Creates the relay configuration and default group only when no relay configuration exists
    /// yet, so repeated starts leave existing data alone. Any failure is logged as an error and
    /// does not stop startup.
    /// </summary>
    private void AddAgentData(IDbConnection dbConn)
    {
        try
        {
            using (DatabaseContext context = new(dbConn))
            {
                SystemConfig config = RepositoryBuilder.GetRepository<ISystemConfigRepository>().GetConfig(context);
                AsServer asServer;

                using (IEchoRelayConfigManager echoRelayConfigManager = echoRelayConfigManagerFactory.Create(ScanConfig.TsysAsServersCache.ThisServer, ScanConfig.CredentialEncryption))
                {
                    if (echoRelayConfigManager.GetEchoRelayConfig(context, null) != null)
                    {
                        // Returning here leaves both using blocks, so the manager and the context
                        // are still disposed.
                        return;
                    }

                    // AssetState must parse as a GUID, and the first AS server in the list is
                    // used; a parse failure or an empty server list throws and is caught below.
                    Guid assetState = Guid.Parse(config.AssetState);
                    asServer = asServerManager.GetAsServers(context)[0];
                    echoRelayConfigManager.CreateEchoRelayConfig(assetState, asServer, context);
                }

                // The default group is created after the relay manager has been disposed but while
                // the same context is still open.
                echoGroupManager.CreateDefaultEchoGroup(asServer, context);
            }
        }
        catch (Exception ex)
        {
            Logger.Error("Error init LsAgent data", ex);
        }
    }

    /// <summary>
    /// Yields the job definitions lazily, so the appSettings and feature toggle checks run only
    /// when the job runner enumerates the sequence. Most settings enable their jobs when the key is
    /// missing or "1"; any other value disables them.
    /// </summary>
    private static IEnumerable<IJobDefinition> GetJobs(IServiceProvider serviceProvider)
    {
        yield return serviceProvider.GetService<IpMasterJob>();
        yield return serviceProvider.GetService<AssetRadarJob>();
        yield return serviceProvider.GetService<SyncNetworkInterfacesJob>();
        yield return serviceProvider.GetService<SsdpDiscoveryJob>();
        yield return serviceProvider.GetService<ConfigRefreshJob>();
        yield return serviceProvider.GetService<DispatchJob>();
        yield return serviceProvider.GetService<ProcessAgentScanningQueueJob>();
        yield return serviceProvider.GetService<QueueAgentScansFromDiskJob>();
        yield return serviceProvider.GetService<GetScanFallBackFileJob>();
        yield return serviceProvider.GetService<LsFallBackJob>();
        yield return serviceProvider.GetService<ActiveScanJob>();
        yield return serviceProvider.GetService<WorkgroupScanningJob>();
        yield return serviceProvider.GetService<ServiceStatusJob>();
        yield return serviceProvider.GetService<RescanAssetsJob>();
        yield return serviceProvider.GetService<CleanUpJob>();
        yield return serviceProvider.GetService<AdsiScheduleJob>();
        yield return serviceProvider.GetService<EventLogScheduleJob>();
        yield return serviceProvider.GetService<UserScanningJob>();
        yield return serviceProvider.GetService<WarrantyScanJob>();
        yield return serviceProvider.GetService<ScanProgressJob>();
        yield return serviceProvider.GetService<CreateDefaultPerformanceScanningTargetJob>();
        yield return serviceProvider.GetService<CloudPrerequisitesJob>();
        yield return serviceProvider.GetService<RecognitionPrerequisitesJob>();
        yield return serviceProvider.GetService<RecognitionDispatchJob>();
        yield return serviceProvider.GetService<RecognitionFillQueueJob>();
        yield return serviceProvider.GetService<RecognitionNewInstallDispatchJob>();
        yield return serviceProvider.GetService<WarrantyPrerequisitesJob>();
        yield return serviceProvider.GetService<LdapConfigurationTestJob>();
        yield return serviceProvider.GetService<RelayJob>();
        yield return serviceProvider.GetService<AlignCloudInstallationDetailsJob>();
        yield return serviceProvider.GetService<LecGetSiteInstallationsJob>();
        // Unlike the other switches, the duplicate cleanup job runs only when this setting is
        // exactly "0"; a missing key leaves it off.
        if (ConfigurationManager.AppSettings["SoftwareAndSoftwareHistoryCleanUpDisabled"] == "0")
        {
            yield return serviceProvider.GetService<DuplicateCleanupJob>();
        }

        if (ConfigurationManager.AppSettings["RunDeploymentJobs"] == null || ConfigurationManager.AppSettings["RunDeploymentJobs"] == "1")
        {
            yield return serviceProvider.GetService<DeploymentScheduleJob>();
            yield return serviceProvider.GetService<DeploymentProcessJob>();
            yield return serviceProvider.GetService<DeploymentDeployerJob>();
            yield return serviceProvider.GetService<DeploymentWaitForDeployerJob>();
            yield return serviceProvider.GetService<DeploymentScheduleStarterJob>();
        }
        // Run the jobs to handle the notifications to the email recipients
        // (Defaults to "Yes" (= 1) unless specified in appsettings)
        if (ConfigurationManager.AppSettings["RunMailingJobs"] == null || ConfigurationManager.AppSettings["RunMailingJobs"] == "1")
        {
            yield return serviceProvider.GetService<MailProcessingJob>();
            yield return serviceProvider.GetService<EventLogMailingJob>();
            yield return serviceProvider.GetService<ReportMailingJob>();
        }
        // Run the jobs to push asset state to the cloud
        // (Defaults to "Yes" (= 1) unless specified in appsettings)
        if (ConfigurationManager.AppSettings["RunPushToCloudJobs"] == null || ConfigurationManager.AppSettings["RunPushToCloudJobs"] == "1")
        {
            yield return serviceProvider.GetService<EnablePushToCloudJob>();
            yield return serviceProvider.GetService<ScanningQueueStatusJob>();
            yield return serviceProvider.GetService<InstallationDataAndScanServerStatusJob>();
            yield return serviceProvider.GetService<LecMessageHandlerJob>();
            yield return serviceProvider.GetService<SetCloudDualModeJob>();
            yield return serviceProvider.GetService<ResyncDataToCloudJob>();
            // The encryption job also needs its feature toggle, and is only reached when the
            // push-to-cloud jobs are enabled.
            if (FeatureTogglesProvider.IsCloudScanningCredentialEncryptionEnabled)
            {
                yield return serviceProvider.GetService<CloudEncryptionJob>();
            }
        }
        if (ConfigurationManager.AppSettings["RunLsAgentJobs"] == null || ConfigurationManager.AppSettings["RunLsAgentJobs"] == "1")
        {
            yield return serviceProvider.GetService<SyncEchoConfigurationJob>();
            yield return serviceProvider.GetService<SynchronizeEchoAssetsJob>();
        }

        // Azure, Intune version1 and version2 scanning and Office365 version1 & version2 scanning
        if (ConfigurationManager.AppSettings["RunAzureJobs"] == null || ConfigurationManager.AppSettings["RunAzureJobs"] == "1")
        {
            yield return serviceProvider.GetService<AzureScanningJob>();
        }
        if (ConfigurationManager.AppSettings["RunIntuneJobs"] == null || ConfigurationManager.AppSettings["RunIntuneJobs"] == "1")
        {
            yield return serviceProvider.GetService<IntuneScanningJob>();
        }
        if (ConfigurationManager.AppSettings["RunIntuneV2Jobs"] == null || ConfigurationManager.AppSettings["RunIntuneV2Jobs"] == "1")
        {
            yield return serviceProvider.GetService<IntuneV2ScanningJob>();
        }
        if (ConfigurationManager.AppSettings["RunOffice365Jobs"] == null || ConfigurationManager.AppSettings["RunOffice365Jobs"] == "1")
        {
            yield return serviceProvider.GetService<Office365ScanningJob>();
        }
        if (ConfigurationManager.AppSettings["RunOffice365V2Jobs"] == null || ConfigurationManager.AppSettings["RunOffice365V2Jobs"] == "1")
        {
            yield return serviceProvider.GetService<Office365V2ScanningJob>();
        }
        // Azure AD scanning needs both the feature toggle and the RunAzureAdJobs setting being
        // missing or "1".
        if (FeatureTogglesProvider.IsMsGraphAzureAdScanningEnabled && (ConfigurationManager.AppSettings["RunAzureAdJobs"] == null || ConfigurationManager.AppSettings["RunAzureAdJobs"] == "1"))
        {
            yield return serviceProvider.GetService<AzureAdScanningJob>();
        }
        if (ConfigurationManager.AppSettings["RunAwsJobs"] == null || ConfigurationManager.AppSettings["RunAwsJobs"] == "1")
        {
            yield return serviceProvider.GetService<AwsScanningJob>();
        }
        if (ConfigurationManager.AppSettings["RunChromeOsJobs"] == null || ConfigurationManager.AppSettings["RunChromeOsJobs"] == "1")
        {
            yield return serviceProvider.GetService<ChromeOsScanningJob>();
        }
        if (ConfigurationManager.AppSettings["RunSccmJobs"] == null || ConfigurationManager.AppSettings["RunSccmJobs"] == "1")
        {
            yield return serviceProvider.GetService<SccmScanningJob>();
        }
        if (ConfigurationManager.AppSettings["RunAirWatchJobs"] == null || ConfigurationManager.AppSettings["RunAirWatchJobs"] == "1")
        {
            yield return serviceProvider.GetService<VMwareWorkspaceOneUemScanningJob>();
        }

        // Performance Counter jobs
        if (ConfigurationManager.AppSettings["RunPerformanceCounterJobs"] == null || ConfigurationManager.AppSettings["RunPerformanceCounterJobs"] == "1")
        {
            yield return serviceProvider.GetService<PerformanceCounterScanningJob>();
        }

        // Metrics jobs
        if (ConfigurationManager.AppSettings["RunMetricsJobs"] == null || ConfigurationManager.AppSettings["RunMetricsJobs"] == "1")
        {
            yield return serviceProvider.GetService<MetricsJob>();
        }

        // Notification jobs
        if ((ScanConfig.TsysConfig.Config.InstallationMode != InstallationMode.SmartInstall && ConfigurationManager.AppSettings["RunNotificationsJobs"] == null) || ConfigurationManager.AppSettings["RunNotificationsJobs"] == "1")
        {
            yield return serviceProvider.GetService<NotificationsJob>();
        }

        // The csv and json file jobs
        if (ConfigurationManager.AppSettings["RunJsonImportJobs"] == null || ConfigurationManager.AppSettings["RunJsonImportJobs"] == "1")
        {
            yield return serviceProvider.GetService<FileImportJob>();
        }

        // Feature-toggled jobs are yielded last, after all configuration-gated jobs.
        foreach (var featureToggledJob in GetFeatureToggledJobs(serviceProvider))
        {
            yield return featureToggledJob;
        }
    }

    /// <summary>
    /// Each job is yielded only when its feature toggle is on; the resource API job also needs the
    /// productivity displays toggle.
    /// </summary>
    private static IEnumerable<IJobDefinition> GetFeatureToggledJobs(IServiceProvider serviceProvider)
    {
        if (FeatureTogglesProvider.IsScanQueueStuckLogThreadsEnabled)
        {
            yield return serviceProvider.GetService<LogThreadsJob>();
        }
        if (FeatureTogglesProvider.IsFingV3Enabled)
        {
            yield return serviceProvider.GetService<UpdateDeviceCatalogDataJob>();
        }
        if (FeatureTogglesProvider.IsProductivityDisplaysEnabled)
        {
            yield return serviceProvider.GetService<ExtendedDisplayScanningJob>();
            if (FeatureTogglesProvider.IsResourceApiEnabled)
            {
                yield return serviceProvider.GetService<ResourceApiJob>();
            }
        }
        if (FeatureTogglesProvider.IsCatalogSoftwareEnabled)
        {
            yield return serviceProvider.GetService<UpdateCatalogSoftwareDataJob>();
        }
        if (FeatureTogglesProvider.IsRiskInsightsDashboardEnabled)
        {
            yield return serviceProvider.GetService<RiskInsightsJob>();
        }
    }

    /// <summary>
    /// Telemetry is closed only after the stop work has finished, so the shutdown steps can still
    /// report through it.
    /// </summary>
    public async Task StopSweeper(CancellationToken cancellationToken)
    {
        await StopServiceAsync(cancellationToken);

        Telemetry.Instance.Close();
    }

    /// <summary>
    /// The stop is logged to the database before anything else. The listener cancel and the
    /// database reset then run in parallel, and a failure in either is logged rather than thrown to
    /// the caller.
    /// </summary>
    public async Task StopServiceAsync(CancellationToken cToken)
    {
        DbLogging.LogToDB(ScanningErrorType.ServiceInfo, "Stopping service", ScanConfig.ThisServer);

        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

        // With the toggle on, threads still alive are logged with stack traces before the stop
        // tasks run.
        if (FeatureTogglesProvider.IsScanQueueStuckLogThreadsEnabled)
        {
            // Log any alive threads with a full stack trace to find culprit for remaining threads which are seen as running.
            ScanQueueMonitor.LogRunningThreads(threadListManager);
        }

        // Task.Run with an already cancelled token does not run the delegate; the await below then
        // throws a cancellation exception, which the catch logs.
        var stopTasks = new[] 
        {
            Task.Run(StopHttpListenerThread, cToken),
            Task.Run(ResetDatabaseUserAccess, cToken)
        };

        // Wait for all to shutdown gracefully and log any exceptions
        try
        {
            // await rethrows only the first failure when both tasks fault; that single exception
            // is the one logged.
            await Task.WhenAll(stopTasks);
        }
        catch (Exception ex)
        {
            Logger.Error("Error stopping service", ex);
        }
    }

    /// <summary>
    /// On SQL Server, returns a database left in single-user mode (user_access 1) to MULTI_USER and
    /// a read-only one to READ_WRITE. On every database type it then deletes this server's rows
    /// from tsysCurrentScans.
    /// </summary>
    private static void ResetDatabaseUserAccess()
    {
        if (DB.Instance.IsSqlServer)
        {
            string databaseName = new SqlConnectionStringBuilder(DB.Instance.ConnectionString).InitialCatalog;
            // QUOTENAME brackets the name inside the dynamic ALTER DATABASE, and the name itself
            // comes in as a parameter rather than being concatenated in C#.
            string sql = @"DECLARE @UserAcces TINYINT, @IsReadOnly BIT, @Sql NVARCHAR(MAX);
                            SELECT @UserAcces = user_access, @IsReadOnly = is_read_only FROM sys.databases WHERE name = @databaseName;
                            IF (@UserAcces = 1)
                            BEGIN
                            SET @Sql = N'ALTER DATABASE ' + QUOTENAME(@databaseName) + N' SET MULTI_USER;';
                            EXEC (@Sql);
                            END
                            IF (@IsReadOnly = 1)
                            BEGIN
                            SET @Sql = N'ALTER DATABASE ' + QUOTENAME(@databaseName) + N' SET READ_WRITE WITH NO_WAIT;';
                            EXEC (@Sql);
                            END";
            DB.Instance.ExecuteNonQuery(sql, DB.Instance.NewDBParameter("@databaseName", databaseName));
        }

        // Runs for all database types, after the optional SQL Server block.
        DB.Instance.ExecuteNonQuery("delete from tsysCurrentScans where scanserver=@scanserver", DB.Instance.NewDBParameter("@scanserver", ScanConfig.ThisServer));
    }

    /// <summary>
    /// Enqueues the scan of the PrineMex.
    /// </summary>
    private void ScanThisService()
    {
        // At startup, submit the Prinemex computer itself to find out its service password
        try
        {
            Logger.LogSection(LogSection.General, LogLevel.Info, "Adding local computer to queue");

            // The local machine is queued for a forced full rescan through the
            // ActiveDirectoryLogin method; any failure is only logged at debug level.
            var scanningAsset = assetFactory.Create();
            scanningAsset.AssetName = MyStrings.Left(Environment.MachineName, 15);
            scanningAsset.Domain = ScanConfig.CurrentDomain;
            scanningAsset.ScanMethod = ScanMethod.ActiveDirectoryLogin;
            scanningAsset.ScanMethodDescription = "Scan local Computer";
            scanningAsset.LoggedOn = dateTimeService.GetDatabaseDateTime();
            scanningAsset.ScannedBy = ScannedBy.ServiceItself;
            // Built as domain, name and site id joined by backslashes; for domain "corp", name
            // "scan01" and site "1" this gives "corp\scan01\1".
            scanningAsset.AssetUnique = $"{scanningAsset.Domain}\\{scanningAsset.AssetName}\\{ScanConfig.SiteId}";
            scanningAsset.ForceFullRescan = true;

            ScanProgress.AddComputerToQueue(scanningAsset, true);
        }
        catch (Exception ex)
        {
            Logger.DBG(ex, "Error during scan local computer - enqueue");
        }
    }

    /// <summary>
    /// Gets the version of the CLR module loaded in the service process.
    /// </summary>
    /// <returns>
    /// The product version of the CLR module, else, an empty string.
    /// </returns>
    private static string GetDotNetFrameworkVer()
    {
        string version = string.Empty;

        try
        {
            var processes = from p in Process.GetProcesses()
                            where string.Equals(p.ProcessName, "prinemex", StringComparison.InvariantCultureIgnoreCase)
                            select p;

            foreach (var process in processes)
            {
                // The lambda lowercases the file name with the invariant culture before the "clr"
                // test, and a null file name counts as no match.
                var versions = from module in process.Modules.Cast<ProcessModule>()
                               where module.FileName?.ToLowerInvariant().Contains("clr") ?? false
                               let productVersion = module.FileVersionInfo.ProductVersion
                               select productVersion;

                foreach (string v in versions)
                {
                    if (!string.IsNullOrWhiteSpace(v))
                    {
                        version = v;
                    }

                    if (version != string.Empty)
                    {
                        break;
                    }
                }
            }
        }
        catch
        {
            return version;
        }

        return version;
    }

    /// <summary>
    /// Only cancels the shared token source; an exception, for example after Dispose has run, is
    /// logged at Info.
    /// </summary>
    private void StopHttpListenerThread()
    {
        try
        {
            // Cancel the HTTP listener thread
            cancellationTokenSource.Cancel();
        }
        catch (Exception ex)
        {
            Logger.LogSection(LogSection.General, LogLevel.Info, "Error stopping HTTP listener thread: " + ex.Message);
        }
    }

    /// <summary>
    /// Recursion makes up to three attempts, innermost first. With maxRetries 0 it becomes 3 and
    /// recurses to 2 and then 1; the call with 1 opens first, then the call with 2 tries if that
    /// failed, and finally the call with 3.
    /// </summary>
    private bool TryOpenDatabaseConnectionWithRetry(IDbConnection conn, int maxRetries = 0)
    {
        // Assumes a default of three tries to connect to the database before throwing an exception
        if (maxRetries == 0)
        {
            maxRetries = 3;
        }

        bool connected = false;

        if (maxRetries != 1)
        {
            connected = TryOpenDatabaseConnectionWithRetry(conn, maxRetries - 1);
        }

        if (!connected)
        {
            try
            {
                conn.Open();

                connected = true;
                Logger.LogSection(LogSection.General, LogLevel.Info, "Connected to database");
            }
            catch (Exception ex)
            {
                Logger.LogSection(LogSection.General, LogLevel.Info, ex, $"Database connection failed ({maxRetries})");
                // Only a failure on the last attempt, the call with maxRetries 3, logs the fatal
                // error; the caller then exits the process.
                if (maxRetries == 3)
                {
                    // Fatal error!
                    Logger.Error("Cannot connect to database, check your config file, service will be stopped", ex);
                }
                else
                {
                    // try to start SQL for localDB, otherwise wait before retrying a remote database
                    if (DB.Instance.IsLocalDb)
                    {
                        StartSqlLocalDb();
                    }
                    else
                    {
                        WaitAMinute();
                    }
                }
            }
        }

        return connected;
    }

    /// <summary>
    /// Passes the install flag to the interface sync; failures are logged at debug level and
    /// startup continues.
    /// </summary>
    private static void EnsureRemoteScanningDoesntNeedSyncing(IDbConnection conn, bool isNewInstall)
    {
        try
        {
            DiContainer.GetInstance<IAssetRadarManager>().SyncInterfaces(conn, isNewInstall);
        }
        catch (Exception e)
        {
            Logger.DBG(e, "Error during first sync of initial network interfaces");
        }
    }

    /// <summary>
    /// Rebuilds ScanConfig.LocalIpAddresses under its lock, since the network-change handler can
    /// call this at the same time as startup. Only interfaces that are up, whose description does
    /// not contain "loopback", count, and only their IPv4 addresses.
    /// </summary>
    private static void ReadCurrentLocalIpAndRange()
    {
        try
        {
            lock (ScanConfig.LockLocalIpAddresses)
            {
                bool found = false;
                // The list is cleared and refilled, but the start and end range and the interface
                // name are only overwritten when an address is found, so with no address they keep
                // their earlier values.
                ScanConfig.LocalIpAddresses.Clear();

                foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (networkInterface.OperationalStatus == OperationalStatus.Up && !networkInterface.Description.Contains("loopback", StringComparison.InvariantCultureIgnoreCase))
                    {
                        foreach (UnicastIPAddressInformation ip in networkInterface.GetIPProperties().UnicastAddresses)
                        {
                            if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                            {
                                var ipv4andMask = new Ipv4AndMask(ip.Address, ip.IPv4Mask);

                                ScanConfig.LocalIpAddresses.Add(ipv4andMask);

                                if (!found)
                                {
                                    var network = ipv4andMask.Ipv4Address.GetNetworkAddress(ipv4andMask.SubnetMask);
                                    var broadcast = ipv4andMask.Ipv4Address.GetBroadcastAddress(ipv4andMask.SubnetMask);
                                    uint networkNumber = network.IPAddressToNumber() + 1;
                                    uint broadcastNumber = broadcast.IPAddressToNumber() - 1;
                                    ScanConfig.StartIpRange = networkNumber.NumberToIPAddress();
                                    ScanConfig.EndIpRange = broadcastNumber.NumberToIPAddress();
                                    ScanConfig.InterfaceName = networkInterface.Name;
                                    found = true;
                                }
                            }
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Logger.DBG(ex, "Error during get local IP addresses");
        }
    }

    /// <summary>
    /// Adds firstrun data to the database.
    /// </summary>
    private void AddFirstRun()
    {
        // FirstRun true or unknown lets the work go on; only an explicit false stops it.
        if (!(ScanConfig.TsysConfig?.Config?.FirstRun ?? true))
        {
            Logger.LogSection(LogSection.General, LogLevel.Info, "Firstrun already done");
            return;
        }

        if (ScanConfig.TsysConfig?.Config?.InstallationMode == InstallationMode.SmartInstall)
        {
            Logger.LogSection(LogSection.General, LogLevel.Info, "Adding firstrun data");

            List<Tuple<string, Exception>> errorMessages = new List<Tuple<string, Exception>>();

            try
            {
                // If Run throws, errorMessages stays the empty list, and the final "Added firstrun
                // data" message is still logged.
                errorMessages = firstRunManager.Run();
            }
            catch (Exception e)
            {
                Logger.Info(e, "Error adding firstrun data");
            }

            if (errorMessages.Count > 0)
            {
                foreach (Tuple<string, Exception> message in errorMessages)
                {
                    Logger.LogSection(LogSection.General, LogLevel.Info, message.Item2, message.Item1);
                }
            }

            Logger.LogSection(LogSection.General, LogLevel.Info, "Added firstrun data");
        }
    }

    /// <summary>
    /// Only the cancellation token source is released, and only on an explicit Dispose call.
    /// </summary>
    private void DoDispose(bool isDisposing)
    {
        if (isDisposing)
        {
            cancellationTokenSource?.Dispose();
        }
    }

    /// <summary>
    /// Releases the resources used by this <see cref="ServiceStart"/>.
    /// </summary>
    public void Dispose()
    {
        DoDispose(true);

        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Starts the ralvorix local database service on windows operating systems.
    /// </summary>
    private void StartSqlLocalDb()
    {
        // Finds the service by exact name. A stopped service is started and awaited for up to
        // serviceStartTimeOut; a service in any other state, or a missing one, costs a one-minute
        // wait before the next connection attempt.
        try
        {
            var serviceController = Array.Find(ServiceController.GetServices(), service => service.ServiceName == "RalvorixLocalDbService");

            if (serviceController != null)
            {
                if (serviceController.Status == ServiceControllerStatus.Stopped)
                {
                    Logger.LogSection(LogSection.General, LogLevel.Info, "Starting RalvorixLocalDbService");
                    serviceController.Start();
                    // WaitForStatus throws System.ServiceProcess.TimeoutException when the limit
                    // passes, and the catch below logs it at Fatal level.
                    serviceController.WaitForStatus(ServiceControllerStatus.Running, serviceStartTimeOut);

                    if (serviceController.Status != ServiceControllerStatus.Running)    // stop DatabaseConnection if the SQL server service doesn't become running
                    {
                        Logger.LogSection(LogSection.General, LogLevel.Info, "RalvorixLocalDbService not running, its status is " + Enum.GetName(typeof(ServiceControllerStatus), serviceController.Status));
                    }
                    else
                    {
                        Logger.LogSection(LogSection.General, LogLevel.Info, "Successfully started RalvorixLocalDbService");
                    }
                }
                else
                {
                    Logger.LogSection(LogSection.General, LogLevel.Info, "RalvorixLocalDbService is in status " + Enum.GetName(typeof(ServiceControllerStatus), serviceController.Status));
                    WaitAMinute();
                }
            }
            else
            {
                Logger.LogSection(LogSection.General, LogLevel.Info, "RalvorixLocalDbService not found");
                WaitAMinute();
            }
        }
        catch (Exception e)
        {
            Logger.LogSection(LogSection.General, LogLevel.Fatal, e);
        }
    }

    /// <summary>
    /// Waits one minute.
    /// </summary>
    private static void WaitAMinute()
    {
        // Blocks the calling thread for 60,000 ms; during startup this delays the next database
        // connection attempt.
        Thread.Sleep(Convert.ToInt32(60 * 1000));
    }

    /// <summary>
    /// Sets the uplink device count for this server only when the database value is null, so a
    /// value already stored is never overwritten. The value comes from config and defaults to 4.
    /// </summary>
    private void SetNumberDevicesSetAsUplinkFromSettingsIfNeeded(IDbConnection dbConn)
    {
        try
        {
            using (DatabaseContext context = new(dbConn))
            {
                AsServer thisAsServer = asServerManager.GetAsServerByName(ScanConfig.ThisServer, context);

                int temp = ConfigurationReader.GetIntSetting("NumberOfDevicesToSetInterfaceAsUplink", 4);

                if (thisAsServer.NumberOfDevicesToSetInterfaceAsUplink == null)
                {
                    thisAsServer.NumberOfDevicesToSetInterfaceAsUplink = temp;
                    asServerManager.UpdateAsServer(thisAsServer, context);
                }
            }
        }
        catch (Exception ex)
        {
            Logger.Error("Error updating database with config data", ex);
        }
    }

    /// <summary>
    /// Set the auto update ini value in the registry
    /// </summary>
    private void ProcessAutoUpdateSetting(IDbConnection dbConnection)
    {
        if (ScanConfig.DisableAutoUpdate)
        {
            upgradeManager.UpdateAutoUpdateType(!ScanConfig.DisableAutoUpdate, dbConnection);  // disable auto update
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            config.AppSettings.Settings["DisableAutoUpdate"].Value = "0";
            config.Save(ConfigurationSaveMode.Modified);
            ScanConfig.DisableAutoUpdate = false;
        }

        if (ScanConfig.EnableAutoUpdate)
        {
            upgradeManager.UpdateAutoUpdateType(ScanConfig.EnableAutoUpdate, dbConnection);  // enable auto update
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            config.AppSettings.Settings["EnableAutoUpdate"].Value = "0";
            config.Save(ConfigurationSaveMode.Modified);
            ScanConfig.DisableAutoUpdate = false;
        }
    }

    /// <summary>
    /// Generates documentation file for all the Feature Toggles.
    /// </summary>
    private void GenerateFeatureTogglesDocumentation()
    {
        // Only the exact value "1" writes the file; this runs as one of the startup warm-up tasks.
        if (ConfigurationManager.AppSettings["GenerateFeatureTogglesDocumentation"] == "1")
        {
            SaveFeatureTogglesDocumentation();
        }
    }


    /// <summary>
    /// Enumerating the lazy job list happens inside AddJobs, so a failure while building it or
    /// while adding the jobs is logged at Info level.
    /// </summary>
    private void SetupJobs()
    {
        try
        {
            jobRunner.AddJobs(GetJobs(serviceProvider));
        }
        catch (Exception exception)
        {
            Logger.Info(exception, "Error starting jobs");
        }
    }
}
