/*
 * Runs a periodic Chrome OS scan. Execute waits once for the first run, then scans only when this
 * server is known and the license allows features; otherwise it logs one skip message per lapse.
 * Scan checks through a short-lived connection whether asset creation should stop, then takes the
 * cached targets that are due and tries each target's credentials against the Google API until one
 * scans. Found devices are saved through the manager, which gets AddLastSeenLogEntry as a callback
 * that writes a scan-history row per asset. Each processed target is then stamped and saved, and
 * the target cache is refreshed after the loop.
 */
namespace PrineMex.Jobs
{
    using BL;
    using Domain;
    using Domain.ChromeOs;
    using Domain.ScanningTargets;
    using IBL;
    using IBL.Helper;
    using IDL.ScanningTargets;
    using Logging;
    using Ralvorix.Scanning;
    using System;
    using System.Data;
    using System.Linq;
    using Utilities.BaseClasses;
    using Utilities.Credentials;
    using Utilities.ELinq;
    using Utilities.HttpClient;
    using Utilities.Jobs;
    using Utilities.Strings;

    public sealed class ChromeOsScanningJob : JobDefinition
    {
        private readonly IFirstRunHelper _firstRunHelper = null!;
        private readonly IScanConfig _scanConfiguration = null!;
        /// <summary>
        /// Set after the first Execute has waited for the first-run helper, so later runs skip that
        /// wait.
        /// </summary>
        private bool _firstRunDone;
        /// <summary>
        /// True once the outdated-license skip was logged; it is reset when the license allows
        /// features again, so each new lapse is logged once.
        /// </summary>
        private bool _outdatedAssetLicenseWasLogged;
        /// <summary>
        /// While true, Execute returns at once; only Continue writes it, and it sets it back to
        /// false.
        /// </summary>
        private bool _threadStarted;
        private readonly IChromeOsManager _chromeOsMager;
        private readonly IChromeOsScanningTargetRepository _chromeOsScanningTargetRepository;
        private readonly IScanHistory _scanHistory;
        private readonly Utilities.IDateTimeService _dateTimeService;
        private readonly IAssetFactory _assetFactory;
        private readonly Ralvorix.EF.Toolkit.IDbContextFactory _dbContextFactory;

        /// <summary>
        /// Every dependency is required, and a null one throws ArgumentNullException; the base
        /// receives a ten-second TimeSpan.
        /// </summary>
        public ChromeOsScanningJob(
            IScanConfig scanConfiguration,
            Ralvorix.EF.Toolkit.IDbContextFactory dbContextFactory,
            IChromeOsManager chromeOsMager,
            IChromeOsScanningTargetRepository chromeOsScanningTargetRepository,
            IScanHistory scanHistory,
            Utilities.IDateTimeService dateTimeService,
            IAssetFactory assetFactory,
            IFirstRunHelper firstRunHelper)
            : base(TimeSpan.FromSeconds(10))
        {
            this._firstRunHelper = firstRunHelper ?? throw new ArgumentNullException(nameof(firstRunHelper));
            this._scanConfiguration = scanConfiguration ?? throw new ArgumentNullException(nameof(scanConfiguration));
            this._dbContextFactory = dbContextFactory ?? throw new ArgumentNullException(nameof(dbContextFactory));
            this._chromeOsMager = chromeOsMager ?? throw new ArgumentNullException(nameof(chromeOsMager));
            this._chromeOsScanningTargetRepository = chromeOsScanningTargetRepository ?? throw new ArgumentNullException(nameof(chromeOsScanningTargetRepository));
            this._scanHistory = scanHistory ?? throw new ArgumentNullException(nameof(scanHistory));
            this._dateTimeService = dateTimeService ?? throw new ArgumentNullException(nameof(dateTimeService));
            this._assetFactory = assetFactory ?? throw new ArgumentNullException(nameof(assetFactory));
        }

        public void Continue() => this._threadStarted = false;

        public override void Execute(JobExecutionResultEventArgs e)
        {
            if (!this._firstRunDone)
            {
                // Blocks the job thread on the first-run task. If the task throws, the exception
                // leaves Execute before the flag is set, so the next run waits again.
                this._firstRunHelper.WaitForFirstRun().Wait();

                this._firstRunDone = true;
            }

            // Nothing runs while the scanning flag is set or while no ThisServer entry is cached
            // for the current server.
            if (this._threadStarted || this._scanConfiguration.TsysAsServersCache.ThisServer == null)
            {
                return;
            }

            // A valid license re-arms the skip message, so it is logged once again if the license
            // later lapses.
            if (this._scanConfiguration.LicenseCache.License.HasAccessToFeatures())
            {
                this._outdatedAssetLicenseWasLogged = false;
                this.Scan();
            }
            else if (!this._outdatedAssetLicenseWasLogged)
            {
                Logger.LogSection(LogSection.ScanChromeOS, LogLevel.Log2, "Skipping Chrome OS Scanning due to outdated unlimited asset license.");
                this._outdatedAssetLicenseWasLogged = true;
            }
        }

        private void Scan()
        {
            // The connection exists only for the ShouldStopAssetCreation check and is disposed
            // before any scanning; when the check is true, Scan returns without its closing log
            // line.
            using (var dbConnection = PrineMex.DL.Infrastructure.DB.Instance.NewDbConnection())
            {
                PrineMex.DL.Infrastructure.DB.Instance.OpenConn(dbConnection);

                if (this._scanConfiguration.ShouldStopAssetCreation(dbConnection))
                {
                    return;
                }
            }

            try
            {
                // Targets come from the in-memory cache, not from a fresh database read.
                var scanningTargets = _scanConfiguration.ChromeOsScanningTargetCache.CachedItems;

                // A null or empty cache ends the scan without logging.
                if (scanningTargets?.IsNullOrEmpty() ?? true) return;
                if (scanningTargets.Count == 0) return;

                // Only targets whose IsScanNow returns true are processed; when there are none,
                // nothing is logged.
                scanningTargets = scanningTargets.Where(e => e.IsScanNow()).ToList();

                if (scanningTargets.Count == 0) return;

                Logger.LogSection(LogSection.ScanningJob, LogLevel.Log2, "ScanningJob: Trigger Chrome OS scanning");

                foreach (var scanningTarget in scanningTargets)
                {
                    // Clears the previous run's error before the new attempt.
                    scanningTarget.ErrorText = string.Empty;
                    // Each stored credential becomes a SystemCredential: a null display name, user
                    // name or password becomes an empty string, and the SecureString values become
                    // plain strings.
                    var credentials = _scanConfiguration.CredentialManager.GetCredentialsForChromeOsTarget(scanningTarget.Id)
                        .Select(e => new SystemCredential(e.DisplayName ?? string.Empty, e.Username ?? string.Empty, e.Password == null ? string.Empty : e.Password.SecureStringToString()) { JsonKey = e.JsonKey.SecureStringToString() })
                        .ToList();

                    if (credentials.IsNullOrEmpty())
                    {
                        scanningTarget.ErrorText = "No credentials found";
                        Logger.LogSection(LogSection.ScanningJob, LogLevel.Log3, $"No credentials found for scanning target '{scanningTarget.Id}'");
                    }
                    else
                    {
                        Logger.LogSection(LogSection.ScanningJob, LogLevel.Log2, $"{credentials.Count} credential(s) found for scanning target '{scanningTarget.Id}'");

                        var anyTargetScanned = false;

                        // Credentials are tried in order. DidNotConnect stops trying, Successfull
                        // scans and stops on success, and any other result or a failed scan moves
                        // on to the next credential.
                        foreach (var credential in credentials)
                        {
                            var connectCheck = this._chromeOsMager.IsValidCredential(credential);
                            if (connectCheck == CredentialCheckResult.DidNotConnect)
                            {
                                scanningTarget.ErrorText = "Could not connect to the Google API.";
                                break;
                            }

                            if (connectCheck == CredentialCheckResult.Successfull)
                            {
                                try
                                {
                                    // The list is materialized before it is passed to the save
                                    // step.
                                    var chromeOsDevices = this._chromeOsMager.ScanTarget(credential.Username, credential.JsonKey).ToList();
                                    // SaveChromeOsDevices gets AddLastSeenLogEntry as a callback
                                    // that takes the asset and the database context.
                                    this._chromeOsMager.SaveChromeOsDevices(chromeOsDevices, this.AddLastSeenLogEntry);
                                    anyTargetScanned = true;
                                    break;
                                }
                                catch (Exception e)
                                {
                                    // A failed scan stores its message as the target's error, and
                                    // the loop continues with the next credential.
                                    scanningTarget.ErrorText = e.Message;
                                    Logger.LogSection(LogSection.ScanningJob, LogLevel.Log3, e);
                                }
                            }
                        }

                        // Reached when no credential scanned and nothing set an error text, for
                        // example when every check returned a result other than Successfull or
                        // DidNotConnect.
                        if (!anyTargetScanned && string.IsNullOrWhiteSpace(scanningTarget.ErrorText))
                        {
                            scanningTarget.ErrorText = "No valid credentials found";
                            Logger.LogSection(LogSection.ScanningJob, LogLevel.Log3, $"No valid or working credentials found for scanning target '{scanningTarget.Id}'");
                        }
                    }

                    // A new context manager is created for each target and disposed at the end of
                    // that loop pass, after the save.
                    using var contextManager = new Ralvorix.EF.Toolkit.ContextManager(_dbContextFactory);
                    // The database clock supplies the timestamp, and ScanNow is cleared whether or
                    // not the scan worked.
                    scanningTarget.LastScanned = this._dateTimeService.GetDatabaseDateTime();
                    scanningTarget.ScanNow = false;

                    // Error text is cut to its first 500 characters; a 620-character exception
                    // message is saved as characters 0 to 499.
                    if (scanningTarget.ErrorText?.Length > 500)
                    {
                        scanningTarget.ErrorText = scanningTarget.ErrorText.Substring(0, 500);
                    }

                    this._chromeOsScanningTargetRepository.UpdateAndSave(scanningTarget, contextManager.Context);
                }

                // Runs only when every target was processed without an exception. Any exception in
                // the loop jumps to the catch, which leaves later targets unprocessed and the
                // cache not refreshed.
                _scanConfiguration.ChromeOsScanningTargetCache.ForceUpdate(null);
            }
            catch (Exception ex)
            {
                Logger.LogSection(LogSection.ScanningJob, LogLevel.Log3, ex);
            }

            // Logged after normal completion and after a caught exception, but not after any of
            // the early returns above.
            Logger.LogSection(LogSection.ScanningJob, LogLevel.Log2, "ScanningJob: Ended Chrome OS scanning");
        }

        /// <summary>
        /// Builds a scan-history record through the asset factory and logs it on the connection
        /// beneath the context. The cast to System.Data.Entity.DbContext throws
        /// InvalidCastException for any other IDbContext.
        /// </summary>
        private void AddScanningAssetLastSeenLogEntry(Asset asset, ScanMethod scanMethod, string scanMethodDescription, Ralvorix.EF.Toolkit.IDbContext dbContext)
        {
            var scanningAsset = this._assetFactory.Create();
            scanningAsset.AssetID = asset.Id.ToString();
            scanningAsset.ScanMethod = scanMethod;
            scanningAsset.ScanMethodDescription = string.IsNullOrEmpty(scanMethodDescription) ? string.Empty : scanMethodDescription;
            // Uses the asset's Lasttried time when it is set, and the database time otherwise.
            scanningAsset.LoggedOn = asset.Lasttried ?? this._dateTimeService.GetDatabaseDateTime();
            this._scanHistory.LogScan(scanningAsset, ((System.Data.Entity.DbContext)dbContext).Database.Connection);
        }

        /// <summary>
        /// Callback handed to SaveChromeOsDevices; it fixes the scan method to ChromeOS with an
        /// empty description.
        /// </summary>
        private void AddLastSeenLogEntry(Asset asset, Ralvorix.EF.Toolkit.IDbContext dbContext)
        {
            this.AddScanningAssetLastSeenLogEntry(asset, ScanMethod.ChromeOS, string.Empty, dbContext);
        }
    }
}
