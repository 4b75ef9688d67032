/*
 * Every ten seconds, runs a performance counter scan through the injected scanner on a fresh
 * database connection. The first run blocks until the first-run helper finishes. Interrupt and
 * Continue toggle a flag that makes Execute return early, and a license check gates the scan.
 */
using System;
using PrineMex.Interfaces;
using PrineMex.BL;
using PrineMex.IBL.Helper;
using PrineMex.Logging;
using PrineMex.Utilities.Data;
using PrineMex.Utilities.Jobs;

namespace PrineMex.Jobs
{
    public sealed class PerformanceCounterScanningJob : JobDefinition
    {
        private readonly IFirstRunHelper _firstRunHelper;
        private readonly IScanConfig _scanConfiguration;
        private readonly IDB _db;
        private bool _interrupted;

        private readonly IPerformanceCounterScanning _performanceCounterScanning;
        /// <summary>
        /// Limits the license skip message to one log line for each period without feature access;
        /// it is cleared as soon as access returns.
        /// </summary>
        private bool unlimitedAssetLicenseBlockMessageLogged;
        private bool _firstRunCompleted;

        public PerformanceCounterScanningJob(IScanConfig scanConfiguration, IDB db,
            IPerformanceCounterScanning performanceCounterScanning, IFirstRunHelper firstRunHelper) :
            base(TimeSpan.FromSeconds(10))
        {
            _firstRunHelper = firstRunHelper ?? throw new ArgumentNullException(nameof(firstRunHelper));
            _scanConfiguration = scanConfiguration ?? throw new ArgumentNullException(nameof(scanConfiguration));
            _db = db ?? throw new ArgumentNullException(nameof(db));
            _performanceCounterScanning = performanceCounterScanning ??
                                          throw new ArgumentNullException(nameof(performanceCounterScanning));
        }

        public void Interrupt()
        {
            _interrupted = true;
        }

        public void Continue()
        {
            _interrupted = false;
        }

        public override void Execute(JobExecutionResultEventArgs e)
        {
            if (!_firstRunCompleted)
            {
                // Blocks on the async first-run task. The flag is set only after the wait returns,
                // so a wait that throws is tried again on the next run.
                _firstRunHelper.WaitForFirstRun().Wait();

                _firstRunCompleted = true;
            }

            // No scan while interrupted, or while this server has no entry in the server cache.
            if (_interrupted || _scanConfiguration.TsysAsServersCache.ThisServer == null) return;

            if (_scanConfiguration.LicenseCache.License.HasAccessToFeatures())
            {
                unlimitedAssetLicenseBlockMessageLogged = false;

                using var dbDataContext = _db.NewDbConnection();
                // The using declaration disposes the connection even when Scan throws, in which
                // case CloseConn is skipped.
                _db.OpenConn(dbDataContext);

                _performanceCounterScanning.Scan(dbDataContext);

                _db.CloseConn(dbDataContext);
            }
            else if (!unlimitedAssetLicenseBlockMessageLogged)
            {
                Logger.LogSection(LogSection.PERFORMANCE_COUNTER_SCANNING, LogLevel.DEBUG,
                    @"Skipping PerformanceCounter Scanning due to outdated unlimited asset license.");
                unlimitedAssetLicenseBlockMessageLogged = true;
            }
        }
    }
}
