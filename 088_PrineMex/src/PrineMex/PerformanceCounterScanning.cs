/*
 * Queues performance-counter scans for the assets of each cached target that is due on this
 * server. Scan uses one database time for the due check. For each target it resolves asset ids
 * from a report, a static or dynamic asset group, or an explicit asset list, and keeps only assets
 * scanned by this server whose type is Undefined or ApplianceHost. Each asset whose last scan is
 * more than 290 seconds old goes to AssetScanner, and the target's per-server scan record is then
 * stamped and saved. Interrupt and Continue toggle a flag that Scan checks before it starts,
 * before each target and before each asset.
 */
using System;
using System.Collections.Generic;
using System.Data;
using PrineMex.BL;
using PrineMex.Domain;
using PrineMex.Domain.PerformanceCounters;
using Ralvorix.EF.Toolkit;
using PrineMex.IDL;
using PrineMex.IDL.PerformanceCounters;
using PrineMex.Logging;
using PrineMex.Utilities;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.Data;
using System.Linq;
using PrineMex.Utilities.ELinq;
using PrineMex.Interfaces;
using static PrineMex.Utilities.Utils;

namespace PrineMex
{
  public class PerformanceCounterScanning : IPerformanceCounterScanning
  {
    private readonly PrineMex.BL.IScanConfig _scanConfiguration;
    private readonly IDbContextFactory _dbContextFactory;
    private readonly IDB _db;
    private readonly IAssetRepository _assetRepository;
    private readonly IDynamicGroupRepository _dynamicGroupRepository;
    private readonly IPerformanceCounterTargetScanRepository _performanceCounterTargetScanRepository;
    private readonly IPerformanceCountersScanRepository _performanceCountersScanRepository;
    private readonly IDateTimeService _dateTimeService;

    /// <summary>
    /// Checked at three points in Scan. If an interrupt arrives while a target's assets are being
    /// queued, only the asset loop stops; that target's record is still stamped and saved before
    /// the target loop exits.
    /// </summary>
    private bool _isInterrupted;

    public PerformanceCounterScanning(PrineMex.BL.IScanConfig scanConfiguration,
      IDbContextFactory dbContextFactory, IDB db, IAssetRepository assetRepository, IDynamicGroupRepository dynamicGroupRepository,
      IPerformanceCounterTargetScanRepository performanceCounterTargetScanRepository, IPerformanceCountersScanRepository performanceCountersScanRepository, IDateTimeService dateTimeService
      )
    {
      _scanConfiguration = scanConfiguration ?? throw new ArgumentNullException(nameof(scanConfiguration));
      _dbContextFactory = dbContextFactory ?? throw new ArgumentNullException(nameof(dbContextFactory));
      _db = db ?? throw new ArgumentNullException(nameof(db));
      _assetRepository = assetRepository ?? throw new ArgumentNullException(nameof(assetRepository));
      _dynamicGroupRepository = dynamicGroupRepository ?? throw new ArgumentNullException(nameof(dynamicGroupRepository));
      _performanceCounterTargetScanRepository = performanceCounterTargetScanRepository ??
                                                throw new ArgumentNullException(nameof(performanceCounterTargetScanRepository));
      _performanceCountersScanRepository = performanceCountersScanRepository ?? throw new ArgumentNullException(nameof(performanceCountersScanRepository));
      _dateTimeService = dateTimeService ?? throw new ArgumentNullException(nameof(dateTimeService));
    }

    public void Interrupt()
    {
      _isInterrupted = true;
    }

    public void Continue()
    {
      _isInterrupted = false;
    }

    public void Scan(IDbConnection dbConnection)
    {
      if (_isInterrupted)
      {
        return;
      }

      // When the cache itself is absent, the null-conditional makes targets null instead of
      // throwing.
      var targets = _scanConfiguration.PerformanceCounterTargetsCache?.CachedItems;
      if (targets.IsNullOrEmpty())
      {
        return;
      }

      // One context is shared by the repository calls for every target. It is disposed when Scan
      // returns, and it is only created once there are cached targets.
      using var dbContext = _dbContextFactory.Create(dbConnection);

      //We need a fixed time because PerformanceCounter-objects are handled one by one. 
      //If the ScanNowness-check uses DateTime.Now the targets are handled sequentially in the foreach. 
      //Possible that a job scheduled a bit later isn't handled in the same batch but will be handled twice in a day.
      var currentTime = _dateTimeService.GetDatabaseDateTime();
      var performanceCounterTargetsToScan = targets
        .Where(e => e.IsScanNow(_scanConfiguration.ThisServer, currentTime))
        .ToList();

      if (performanceCounterTargetsToScan.IsNullOrEmpty())
      {
        return;
      }

      Logger.LogSection(LogSection.PerformanceCounterScanningJob, LogLevel.Info, $"PerformanceCounterScanningJob: Trigger PerformanceCounter scanning", LoggingType.Scanning);

      foreach (var target in performanceCounterTargetsToScan)
      {
        if (_isInterrupted)
        {
          break;
        }

        // Reuses this server's existing scan record for the target, with the server name matched
        // case-insensitively. If there is none, it builds a new record that AddOrUpdateAndSave
        // stores at the end of the iteration.
        var performanceCounterTargetScan = target.PerformanceCounterTargetScans
          .FirstOrDefault(e => string.Equals(e.ScanServer, _scanConfiguration.ThisServer, StringComparison.InvariantCultureIgnoreCase))
          ?? new PerformanceCounterTargetScan
          {
            PerformanceCounterTargetId = target.Id,
            ScanServer = _scanConfiguration.ThisServer
          };

        try
        {
          // Clears the error left by an earlier run, so a successful pass saves an empty
          // ErrorText.
          performanceCounterTargetScan.ErrorText = String.Empty;
          // Stays null for an undefined or unknown group type. That path then logs that no assets
          // are targeted, while ErrorText keeps the invalid-type message.
          IList<int> assetIdsToScan = null;
          switch (target.TargetGroupType)
          {
            case TargetGroupType.Undefined:
              performanceCounterTargetScan.ErrorText = "Invalid target group type";
              break;
            case TargetGroupType.Report:
              // Report ids come from GetAssetIds. The repository narrows them to this scan server,
              // and only the two asset types are kept.
              assetIdsToScan = _assetRepository.GetAssetByIdsAndScanServer(GetAssetIds(target.ReportQuery, dbConnection).ToList(), _scanConfiguration.ThisServer, dbContext)
                .Where(e => e.Assettype == AssetTypes.Undefined || e.Assettype == AssetTypes.ApplianceHost)
                .Select(e => e.Id).ToList();
              break;
            case TargetGroupType.AssetGroup:
              // A null Dynamic flag counts as a static group.
              if (target.AssetGroup.Dynamic.GetValueOrDefault())
              {
                // The dynamic group comes back as a table. It is filtered with a DataTable
                // expression on Assettype, and the AssetID column is read from each row.
                assetIdsToScan = _dynamicGroupRepository
                  .Querybuilder(target.AssetGroup.AssetGroupId, _scanConfiguration.ThisServer, dbConnection, assetType: 0, plugins: true)
                  .Select($"Assettype={(int)AssetTypes.Undefined} OR Assettype={(int)AssetTypes.ApplianceHost}")
                  .Select(e => e.Field<int>("AssetID")).ToList();
              }
              else
              {
                assetIdsToScan = _assetRepository.GetAssetsFromGroup(target.AssetGroup.AssetGroupId, dbContext)
                  .Where(e => string.Equals(e.Scanserver, _scanConfiguration.ThisServer, StringComparison.InvariantCultureIgnoreCase) &&
                              (e.Assettype == AssetTypes.Undefined || e.Assettype == AssetTypes.ApplianceHost)
                  ).Select(e => e.Id).ToList();
              }
              break;
            case TargetGroupType.Assets:
              // Explicit assets are already loaded on the target, so the server and type filter
              // runs in memory.
              assetIdsToScan = target.PerformanceCounterTargetAssets.Select(e => e.Asset)
                .Where(e => string.Equals(e.Scanserver, _scanConfiguration.ThisServer, StringComparison.InvariantCultureIgnoreCase) &&
                            (e.Assettype == AssetTypes.Undefined || e.Assettype == AssetTypes.ApplianceHost)
                )
                .Select(e => e.Id).ToList();
              break;
            default:
              performanceCounterTargetScan.ErrorText = "Invalid target group type";
              break;
          }

          if (assetIdsToScan.IsNullOrEmpty())
          {
            Logger.LogSection(LogSection.PerformanceCounterScanningJob, LogLevel.Info,
              $"PerformanceCounterScanningJob: Performance target '{target.Name}' doesn't target any Windows or Linux assets with '{_scanConfiguration.ThisServer}' as scan server.",
              LoggingType.Scanning);
          }
          else
          {
            const int addScanToQueueFrequency = 15;
            var assetCount = assetIdsToScan.Count;
            var addedCount = 0;
            // Last scan times are fetched once for the whole list rather than per asset.
            var lastScanDateTimes = _performanceCountersScanRepository.GetLastScanDateTimes(assetIdsToScan, _db, dbConnection);
            var now = _dateTimeService.GetDatabaseDateTime();
            // Example: a last scan 295 seconds ago passes and is queued, while one 285 or exactly
            // 290 seconds ago is skipped, because the comparison is strictly greater.
            var scanInterval = TimeSpan.FromSeconds(290); //5 min minus 10 seconds (we give it a bit leeway because sometimes a scan takes longer than 1 min)

            for (var j = 0; j < assetCount; j++)
            {
              //Check if scan is interrupted before starting the job. 
              if (_isInterrupted)
              {
                break;
              }

              var assetId = assetIdsToScan[j];
              if (!lastScanDateTimes.TryGetValue(assetId, out var lastScanDateTime))
              {
                // An asset with no recorded scan gets the earliest possible time, so it always
                // passes the interval check.
                lastScanDateTime = DateTime.MinValue;
              }

              // Only scan if the asset wasn't scanned 5 minutes back
              // This avoids schedules with multiple days of the week of running multiple times a day, scanning the same asset
              if (now - lastScanDateTime > scanInterval)
              {
                // A target with no Metrics value falls back to the fixed default 4095, cast to the
                // metrics enum.
                var metricCode = (PerformanceMetrics)(target.Metrics ?? 4095L);
                AssetScanner.ActivateSmartEventFromASS(assetId, ScanMethod.PerformanceCounters, false, dbConnection, 0, addScanToQueueFrequency, metricCode);
                //addScanToQueueFrequency is only relevant when we have an ongoing scan (unlikely because this method only runs when all scans are not ongoing, a few times a day at most).
                addedCount++;
              }
              else
              {
                Logger.LogSection(LogSection.PerformanceCounterScanningJob, LogLevel.Info,
                  $"PerformanceCounterScanningJob: Asset {assetId} not added to the queue because the previous scan was less than 5 minutes (minimum scanning interval) ago.", LoggingType.Scanning);
              }
            }
            // addedCount counts the assets queued for this target, not targets.
            Logger.LogSection(LogSection.PerformanceCounterScanningJob, LogLevel.Info,
              $"PerformanceCounterScanningJob: Added {addedCount} target(s) to queue", LoggingType.Scanning);
          }
        }
        catch (Exception exp)
        {
          // The error is stored on the record and logged, and the loop goes on to the next target,
          // so one failing target does not stop the rest.
          performanceCounterTargetScan.ErrorText = exp.Message;
          Logger.LogSection(LogSection.PerformanceCounterScanningJob, LogLevel.Error, exp, "PerformanceCounterScanningJob: Error scanning performance counters",
            LoggingType.Scanning);
        }

        // Reached after success, after a caught error and after an interrupted asset loop, so
        // every processed target gets a fresh Lastscanned time.
        performanceCounterTargetScan.Lastscanned = _dateTimeService.GetDatabaseDateTime();
        _performanceCounterTargetScanRepository.AddOrUpdateAndSave(performanceCounterTargetScan, dbContext);
      }

      // Runs once after the loop rather than after each target's save.
      _scanConfiguration.PerformanceCounterTargetsCache?.ForceUpdate(null);

      Logger.LogSection(LogSection.PerformanceCounterScanningJob, LogLevel.Info,
        $"PerformanceCounterScanningJob: Ended PerformanceCounter scanning", LoggingType.Scanning);
    }

    /// <summary>
    /// Gets asset ids from a custom report. Yields return per asset to not get OutOfMemory with large reports.
    /// </summary>
    /// <param name="query">Report name</param>
    /// <param name="dbConnection">DbConnection</param>
    /// <returns>Asset ids from a report</returns>
    private IEnumerable<int> GetAssetIds(string query, IDbConnection dbConnection)
    {
      // Written as an iterator, so the query runs only when the result is enumerated; Scan does
      // this at once through ToList. A failing query is logged as a warning and yields no ids, so
      // a report target with a bad query ends up with no assets instead of an ErrorText.
      DataTable data = null;
      try
      {
        // On SQL Server the report name is used directly as the object to select from.
        var sql = $"SELECT DISTINCT AssetID FROM {QuoteIdentifier(query)}";

        if (!_scanConfiguration.IsSqlServer)
        {
          //getting query from report
          var dbQuery = Utils.FixDbNull<string>(_db.ExecuteScalar(dbConnection, "SELECT query FROM tsysdbobjects where dbobjname=@Report", _db.NewDBParameter("@Report", query)));
          //add distinct asset id
          sql = $"SELECT DISTINCT AssetID FROM ({dbQuery}) AS SQ WHERE AssetID IS NOT NULL";
        }

        data = _db.ExecuteDataset(dbConnection, sql);
      }
      catch (Exception exp)
      {
        Logger.LogSection(LogSection.PerformanceCounterScanningJob, LogLevel.Warning, $"PerformanceCounterScanningJob: Error getting assets for report '{query}': {exp.Message}", LoggingType.Scanning);
      }

      if (data == null)
      {
        yield break;
      }
      foreach (DataRow item in data.Rows)
      {
        var assetId = Utils.FixDbNullInt(item[0]);
        // Zero and negative ids are skipped.
        if (assetId > 0)
        {
          yield return assetId;
        }
      }
      data.Dispose();
    }

    /// <summary>
    /// Wraps the name in brackets and doubles each closing bracket inside it, so the name stays one
    /// identifier. For example, a]b becomes [a]]b].
    /// </summary>
    private static string QuoteIdentifier(string name)
    {
      return "[" + name.Replace("]", "]]") + "]";
    }
  }
}
