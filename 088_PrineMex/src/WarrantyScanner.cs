/*
 * Drains a database queue of assets awaiting warranty lookup, fills in each asset's hardware
 * details, and sorts each asset into an in-memory batch queue or normal queue. Background threads
 * then take those queues, fetch warranties and write the results. StartScanning is the consumer
 * loop: it pulls one asset per iteration through GetNextAsset. Once the database queue is empty or
 * a queue reaches its trigger size, CheckQueues refreshes the proxy settings, starts at most one
 * worker per queue and ends the pass. AddAssetIfNeeded is the producer side, inserting an asset
 * into the same database queue when its manufacturer, serial number, wait times and earlier tries
 * call for a scan. Both workers end in SaveWarrantiesInDatabase, and the three static
 * dictionaries, keyed case-insensitively by AssetUnique, are shared by every instance and thread.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;

using Ralvorix.Scanning;
using PrineMex.BL;
using PrineMex.Domain;
using PrineMex.Domain.Enums;
using PrineMex.Domain.Scanning;
using PrineMex.IBL;
using PrineMex.IBL.DatabaseCache;
using PrineMex.Logging;
using PrineMex.Utilities;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.Data;
using PrineMex.Utilities.Strings;

using PrineMex.Interfaces;
using PrineMex.WarrantyScanning;
using PrineMex.WarrantyScanning.Helper;

using Warranty = Ralvorix.WarrantyScanning.Warranty;

/// <summary>
/// Warranty scanning.
/// </summary>
internal sealed class WarrantyScanner : IWarrantyScanning
{
    /// <summary>
    /// The explicitly queued warranty assets.
    /// </summary>
    public static readonly ConcurrentDictionary<string, NormalWarranty> ScrapedWarranties = new ConcurrentDictionary<string, NormalWarranty>(StringComparer.InvariantCultureIgnoreCase);

    /// <summary>
    /// The normal item queue.
    /// </summary>
    private static readonly ConcurrentDictionary<string, NormalWarranty> NormalItemQueue = new ConcurrentDictionary<string, NormalWarranty>(StringComparer.InvariantCultureIgnoreCase);

    /// <summary>
    /// The batch item queue.
    /// </summary>
    private static readonly ConcurrentDictionary<string, IScanningAsset> BatchItemQueue = new ConcurrentDictionary<string, IScanningAsset>(StringComparer.InvariantCultureIgnoreCase);

    /// <summary>
    /// The warranty scraper.
    /// </summary>
    private readonly IWarrantyScraper warrantyScraper;

    /// <summary>
    /// The asset state.
    /// </summary>
    private readonly string assetState;

    /// <summary>
    /// The scanConfig.
    /// </summary>
    private readonly IScanConfig scanConfig;

    /// <summary>
    /// The database.
    /// </summary>
    private readonly IDB db;

    /// <summary>
    /// date time service.
    /// </summary>
    private readonly IDateTimeService dateTimeService;

    /// <summary>
    /// The asset factory.
    /// </summary>
    private readonly IAssetFactory assetFactory;

    /// <summary>
    /// The last proxy fetch.
    /// </summary>
    private DateTime proxyFetchedAt = DateTime.MinValue;

    /// <summary>
    /// A value indicating whether or not the normal warranty processor is running.
    /// </summary>
    private bool normalWarrantyProcessing;

    /// <summary>
    /// A value indicating whether or not the batch warranty processor is running.
    /// </summary>
    private bool batchWarrantyProcessing;

    /// <summary>
    /// Initializes a new instance of the <see cref="WarrantyScanner"/> class.
    /// </summary>
    /// <param name="scanConfig">
    /// The scan config.
    /// </param>
    /// <param name="db">
    /// The database instance.
    /// </param>
    /// <param name="registryManager">
    /// The registry manager.
    /// </param>
    /// <param name="dateTimeService">
    /// The date time service.
    /// </param>
    /// <param name="assetFactory">
    /// The asset factory.
    /// </param>
    /// <param name="warrantyScannerFactory">
    /// The warranty scanner factory.
    /// </param>
    /// <exception cref="ArgumentNullException">An argument is null.</exception>
    public WarrantyScanner(IScanConfig scanConfig, IDB db, IRegistryManager registryManager, IDateTimeService dateTimeService, IAssetFactory assetFactory, IWarrantyScannerFactory warrantyScannerFactory)
    {
        // The registry manager is only needed here, to read the asset state once; that state is
        // later handed to the batch scraper.
        if (registryManager == null)
        {
            throw new ArgumentNullException(nameof(registryManager));
        }

        this.scanConfig = scanConfig ?? throw new ArgumentNullException(nameof(scanConfig));
        this.db = db ?? throw new ArgumentNullException(nameof(db));
        this.dateTimeService = dateTimeService ?? throw new ArgumentNullException(nameof(dateTimeService));
        this.assetFactory = assetFactory ?? throw new ArgumentNullException(nameof(assetFactory));
        this.assetState = registryManager.GetAssetStateFromRegistry();
        // Each instance builds its own scraper from the factory, so proxy settings applied by
        // LoadProxy belong to this instance's scraper.
        this.warrantyScraper = new WarrantyScraper(this.dateTimeService, warrantyScannerFactory ?? throw new ArgumentNullException(nameof(warrantyScannerFactory)));
    }

    #region IWarrantyScanning

    /// <summary>
    /// Start warranty scanning.
    /// </summary>
    public void StartScanning()
    {
        // Culture is per thread, so setting invariant culture here makes date and number
        // formatting on this thread independent of regional settings; each worker thread sets it
        // again for itself.
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

        // When warranty scanning is disabled for this server, the method returns before any
        // connection is created.
        if (!this.scanConfig.TsysAsServersCache.ThisServer.enableWarrantyScanning)
        {
            return;
        }

        using (var connection = this.db.NewDbConnection(86))
        {
            // Each iteration takes at most one asset. The loop ends only when CheckQueues returns
            // true or an exception occurs, so one call is one pass that dispatches work and
            // returns.
            while (true)
            {
                try
                {
                    this.db.OpenConn(connection);

                    // A null result means the database queue is empty or the lookup failed;
                    // enqueuing is skipped and CheckQueues dispatches whatever is already queued.
                    var assetToScan = this.GetNextAsset(connection);
                    if (assetToScan != null)
                    {
                        // Fills the name, manufacturer, serial, model, AssetUnique and type from
                        // the database; the manufacturer and type then decide the queue below.
                        this.AddAssetInformation(assetToScan);

                        // Only enqueue monitors if the manufacturer is supported
                        if (assetToScan.AssetType == AssetTypes.Monitor && !WarrantyScraper.SupportedMonitorManufacturer(assetToScan))
                        {
                            // The continue also skips CheckQueues, so an unsupported monitor never
                            // triggers dispatch; GetNextAsset has already deleted its database
                            // queue row.
                            continue;
                        }

                        // Enqueuing an asset already present in its queue changes nothing.
                        EnqueueAsset(assetToScan);
                    }

                    // Returning true ends the pass; CheckQueues has already closed the connection.
                    if (this.CheckQueues(assetToScan, connection))
                    {
                        return;
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogSection(LogSection.ScanWarranty, LogLevel.Error, ex, "Start warranty scanning.");
                    // An unexpected error closes the connection and ends the pass; assets already
                    // taken off the database queue stay in the in-memory queues for a later
                    // dispatch.
                    this.db.CloseConn(connection);

                    return;
                }
            }
        }
    }

    /// <summary>
    /// Adds asset to cache if needed.
    /// </summary>
    /// <param name="asset">Asset.</param>
    /// <param name="connection">Database connection.</param>
    public void AddAssetIfNeeded(IScanningAsset asset, IDbConnection connection)
    {
        // A null asset is ignored without logging.
        if (asset == null)
        {
            return;
        }

        // Manufacturer and serial number must be known before the support checks; they are read
        // from tblAssetCustom only when one of them is blank.
        this.AddNecessaryFieldsToAsset(asset);

        if (!this.ManufacturerNeedsWarranty(asset, connection))
        {
            return;
        }

        // The insert is guarded by NOT EXISTS, so repeated calls for the same asset leave a single
        // queue row for GetNextAsset to pick up.
        this.AddAssetToQueue(asset, connection);
    }

    #endregion

    #region scanning

    /// <summary>
    /// Enqueue asset in appropriate queue.
    /// </summary>
    /// <param name="asset">Asset.</param>
    private static void EnqueueAsset(ScanningAsset asset)
    {
        // Manufacturers supported by the batch call go into BatchItemQueue as the plain asset; all
        // others are wrapped in a NormalWarranty to be scraped one at a time.
        if (WarrantyScraper.BatchSupportedManufacturer(asset))
        {
            if (!BatchItemQueue.ContainsKey(asset.AssetUnique))
            {
                BatchItemQueue.TryAdd(asset.AssetUnique, asset);
            }
        }
        else
        {
            // Checking first avoids building a NormalWarranty for an asset that is already queued;
            // the first queued entry is kept.
            if (!NormalItemQueue.ContainsKey(asset.AssetUnique))
            {
                NormalItemQueue.TryAdd(asset.AssetUnique, new NormalWarranty(asset));
            }
        }
    }

    /// <summary>
    /// Check and handle queues if needed.
    /// </summary>
    /// <param name="asset">Asset.</param>
    /// <param name="connection">Database connection.</param>
    /// <returns>Boolean indicating whether or not to continue.</returns>
    private bool CheckQueues(ScanningAsset asset, IDbConnection connection)
    {
        // Dispatch happens when the database queue has run dry (asset is null) or a queue holds
        // exactly its trigger count, 10 normal or 100 batch items. The caller adds at most one
        // asset per call, so a growing queue reaches these counts one step at a time.
        if (asset == null || NormalItemQueue.Count == 10 || BatchItemQueue.Count == 100)
        {
            // Proxy settings are refreshed before any worker starts, so both scrapers use the
            // current configuration.
            this.LoadProxy(connection);

            // Assets that have been explicitly added to the queue
            foreach (var queueAsset in ScrapedWarranties.Values.Where(t => !NormalItemQueue.ContainsKey(t.ScanningAsset.AssetUnique)).Select(t => t.ScanningAsset))
            {
                // Entries from ScrapedWarranties are copied into the normal queue with the extra
                // true argument unless already queued. GetWarrantyNormal later skips saving and
                // the last-scan stamp for any asset still present in ScrapedWarranties.
                NormalItemQueue.TryAdd(queueAsset.AssetUnique, new NormalWarranty(queueAsset, true));
            }

            // The worker sets the flag true when it starts and false when it ends. While a normal
            // worker is busy, no second one is launched; items added meanwhile wait for a later
            // dispatch.
            if (NormalItemQueue.Any() && !this.normalWarrantyProcessing)
            {
                // Background threads do not keep the process alive when it shuts down.
                new Thread(this.StartNormalWarrantyProcessing)
                {
                    IsBackground = true,
                    Name = "NormalWarrantyProcessing"
                }.Start();
            }

            if (BatchItemQueue.Any() && !this.batchWarrantyProcessing)
            {
                new Thread(() =>
                  {
                      Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

                      // The batch worker uses its own connection because the scanning loop closes
                      // its connection as soon as CheckQueues returns.
                      using var connection2 = this.db.NewDbConnection(368);
                      this.batchWarrantyProcessing = true;

                      // The snapshot fixes the list sent to the batch call; assets enqueued while
                      // it runs wait for the next dispatch.
                      var batchAssets = BatchItemQueue.Values.ToList();
                      DateTime starTime;

                      try
                      {
                          // Results come back per asset as key/value pairs. The key is used both
                          // for the last-scan record and to remove the entry from BatchItemQueue.
                          foreach (var assetWarranty in this.warrantyScraper.GetWarrantyHp(batchAssets, this.assetState))
                          {
                              // The start time is taken per result, so the recorded scan time
                              // covers saving this asset's result, not the batch request.
                              starTime = this.dateTimeService.GetDatabaseDateTime();

                              try
                              {
                                  this.db.OpenConn(connection2);
                                  this.SaveWarrantiesInDatabase(assetWarranty.Value.ScanningAsset, assetWarranty.Value.Warranties, connection2, false);
                              }
                              catch (WarrantyScraper.ScrapingException ex)
                              {
                                  // Incomplete scraping errors are dropped without an error row or
                                  // a log entry. Other scraping errors are written to tblWarranty
                                  // and logged, and the asset still gets its last-scan stamp and
                                  // leaves the queue.
                                  if (!ex.Incomplete)
                                  {
                                      this.AddWarrantyError(assetWarranty.Value.ScanningAsset, ex.Message);
                                      Logger.LogSection(LogSection.ScanWarranty, LogLevel.Error, ex, "Batch warranty scraping exception.");
                                  }
                              }

                              this.TsysLastScan(connection2, this.dateTimeService.GetDatabaseDateTime() - starTime, assetWarranty.Value.ScanningAsset.AssetID);
                              BatchItemQueue.TryRemove(assetWarranty.Key, out _);
                          }
                      }
                      catch (WarrantyScraper.ScrapingException ex)
                      {
                          // When batch processing fails, we place the assets in the normal queue
                          Logger.LogSection(LogSection.ScanWarranty, LogLevel.Debug, ex, "HP API currently unavailable. Fallback to HTML scraping.");

                          // Only enqueue assets that are not in the normal item queue as they are already scheduled to be scraped
                          foreach (var batchAsset in batchAssets)
                          {
                              // A scraping failure of the batch call itself moves the snapshot to
                              // the normal queue for one-by-one scraping. Assets already in the
                              // normal queue keep their existing entry and are not removed from
                              // BatchItemQueue.
                              if (!NormalItemQueue.ContainsKey(batchAsset.AssetUnique))
                              {
                                  NormalItemQueue.TryAdd(batchAsset.AssetUnique, new NormalWarranty(batchAsset));
                                  BatchItemQueue.TryRemove(batchAsset.AssetUnique, out _);
                              }
                          }
                      }
                      catch (Exception ex)
                      {
                          // Other errors are only logged; assets not yet processed stay in
                          // BatchItemQueue for the next dispatch.
                          Logger.LogSection(LogSection.ScanWarranty, LogLevel.Error, ex, "Batch warranty.");
                      }

                      this.db.CloseConn(connection2);
                      // Clearing the flag after the connection is closed lets the next dispatch
                      // start a new batch worker.
                      this.batchWarrantyProcessing = false;
                  }
                )
                {
                    IsBackground = true,
                    Name = "BatchWarrantyProcessing"
                }.Start();
            }

            // The scanning loop's connection is closed here because StartScanning returns right
            // after.
            this.db.CloseConn(connection);

            return true;
        }

        return false;
    }

    /// <summary>
    /// Complete missing fields in asset.
    /// </summary>
    /// <param name="asset">Asset.</param>
    private void AddAssetInformation(ScanningAsset asset)
    {
        try
        {
            // The LEFT JOIN keeps assets without a tblComputersystem row; for them
            // ComputersystemModel is DBNull, whose ToString gives an empty string.
            using (var dt = this.db.ExecuteDataset(
                       @"
                        SELECT a.AssetName, c.Manufacturer, c.Model, c.Serialnumber, a.assetunique, a.assetType, c.SystemSKU, s.Model ComputersystemModel
                        FROM tblAssetCustom c 
                          JOIN tblAssets a ON c.assetid = a.assetid 
                          LEFT join tblComputersystem s ON s.assetid = a.assetid
                        WHERE a.AssetID=@AssetID",
                       this.db.NewDBParameter("@AssetID", asset.AssetIdNumeric)))
            {
                // Only the first row is read. If the asset no longer exists, Rows[0] throws and
                // the catch below logs it, leaving only the fields GetNextAsset set.
                asset.AssetName = dt.Rows[0]["AssetName"].ToString();
                asset.Manufacturer = dt.Rows[0]["Manufacturer"].ToString();
                asset.SerialNumber = dt.Rows[0]["SerialNumber"].ToString();
                asset.Model = dt.Rows[0]["Model"].ToString();
                asset.AssetUnique = dt.Rows[0]["assetunique"].ToString();
                // assetType is unboxed straight to the enum, so the column's stored type must
                // match the enum's underlying type for the cast to succeed.
                asset.AssetType = (AssetTypes)dt.Rows[0]["assetType"];
                asset.SystemSKU = dt.Rows[0]["SystemSKU"].ToString();

                string computerSystemModel = dt.Rows[0]["ComputersystemModel"].ToString();

                // For Lenovo assets the tblComputersystem model replaces the custom model when
                // both are present. For example, manufacturer "Lenovo", custom model "ThinkPad"
                // and system model "20XW00ABC" end with Model "20XW00ABC".
                if (!string.IsNullOrWhiteSpace(asset.Manufacturer) &&
                    !string.IsNullOrWhiteSpace(computerSystemModel) &&
                    asset.Manufacturer.CaseInsensitiveContains("lenovo"))
                {
                    asset.Model = computerSystemModel;
                }
            }
        }
        catch (Exception ex)
        {
            Logger.LogSection(LogSection.ScanWarranty, LogLevel.Error, ex);
        }
    }

    /// <summary>
    /// Load proxy from database.
    /// </summary>
    /// <param name="connection">Database connection.</param>
    private void LoadProxy(IDbConnection connection)
    {
        try
        {
            this.db.OpenConn(connection);

            // tsysUpdate.proxy holds the time of the last proxy change, and settings are reapplied
            // only when it is newer than the last applied value. proxyFetchedAt starts at
            // DateTime.MinValue, so the first call applies them; a NULL value fails the cast and
            // is logged.
            var proxyUpdate = (DateTime)this.db.ExecuteScalar(connection, "SELECT proxy FROM tsysUpdate");
            if (proxyUpdate <= this.proxyFetchedAt)
            {
                return;
            }

            var proxy = this.scanConfig.TsysAsServersCache.ThisServer;

            if (proxy.EnableProxy)
            {
                Logger.LogSection(LogSection.ScanWarranty, LogLevel.Debug, "Using proxy to scan warranty.");

                var proxyName = proxy.ProxyName;
                var proxyPort = proxy.ProxyPort;
                // ProxyTimeout is scaled by 1000 before being passed on, e.g. 30 becomes 30000;
                // the no-proxy branch passes 100000 on the same scale.
                var proxyTimeout = proxy.ProxyTimeout * 1000;
                if (proxy.EnableProxyAuth)
                {
                    Logger.LogSection(LogSection.ScanWarranty, LogLevel.Debug, "Proxy authorization enabled.");
                    try
                    {
                        // If the stored password cannot be decoded, no proxy is set and the error
                        // is logged. proxyFetchedAt is still advanced below, so the attempt is not
                        // repeated until the proxy timestamp changes again.
                        var proxyPassword = this.scanConfig.CredentialEncryption.DecodePassword(proxy.ProxyPassword, proxy.ProxyPasswordEncryptionKeyHash);

                        this.warrantyScraper.SetProxy(proxyName, proxyPort, proxyTimeout, proxy.ProxyLogin, proxyPassword, proxy.ProxyDomain);
                    }
                    catch (Exception ex)
                    {
                        Logger.LogSection(LogSection.ScanWarranty, LogLevel.Error, ex, "Could not decode proxy credentials.");
                    }
                }
                else
                {
                    Logger.LogSection(LogSection.ScanWarranty, LogLevel.Debug, "Proxy authorization disabled.");
                    this.warrantyScraper.SetProxy(proxyName, proxyPort, proxyTimeout, null, null, null);
                }
            }
            else
            {
                // With the proxy disabled, the scraper is reset to no proxy, replacing settings
                // from an earlier call.
                this.warrantyScraper.SetProxy(null, 0, 100000, null, null, null);
            }

            // Stored only after the settings were applied; an exception earlier leaves it
            // unchanged, so the next call tries again.
            this.proxyFetchedAt = proxyUpdate;
        }
        catch (Exception ex)
        {
            Logger.LogSection(LogSection.ScanWarranty, LogLevel.Error, ex, "Warranty update scraper.");
        }
        finally
        {
            // The connection is closed on every path, including the early return when nothing
            // changed.
            this.db.CloseConn(connection);
        }
    }

    /// <summary>
    /// Start the normal warranty processor.
    /// </summary>
    private void StartNormalWarrantyProcessing()
    {
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

        // The worker opens its own connection, then raises the flag that stops CheckQueues from
        // launching another normal worker.
        using var connection = this.db.NewDbConnection(283);
        this.normalWarrantyProcessing = true;

        try
        {
            // The snapshot lets new items be queued while this list is processed; a later worker
            // handles them.
            var normalAssets = NormalItemQueue.Values.ToList();
            this.GetWarrantyNormal(normalAssets, connection);
        }
        catch (Exception ex)
        {
            // Only exceptions other than ScrapingException reach here. Assets not yet processed
            // stay in NormalItemQueue for the next dispatch.
            Logger.LogSection(LogSection.ScanWarranty, LogLevel.Error, ex, "Normal warranty processing.");
        }

        this.normalWarrantyProcessing = false;
        this.db.CloseConn(connection);
    }

    /// <summary>
    /// Get normal warranty.
    /// </summary>
    /// <param name="assets">Normal warranty list.</param>
    /// <param name="connection">Database connection.</param>
    private void GetWarrantyNormal(List<NormalWarranty> assets, IDbConnection connection)
    {
        foreach (var assetData in assets)
        {
            // The start time feeds the scan duration that TsysLastScan stores in seconds.
            var starTime = this.dateTimeService.GetDatabaseDateTime();

            try
            {
                // The entry is removed before scraping and again at the end; the second removal
                // also drops an entry EnqueueAsset re-added meanwhile.
                NormalItemQueue.TryRemove(assetData.ScanningAsset.AssetUnique, out _);

                // The result may be null; the count in the log line and the save check below both
                // handle a null list.
                var warranties = this.warrantyScraper.GetWarranty(assetData, this.scanConfig, assetData.ForceHpe);
                Logger.LogSection(LogSection.ScanWarranty, LogLevel.Debug, assetData.ScanningAsset, $"{warranties?.Count ?? 0} warranty items found.");

                warranties = this.IgnoreCertainWarranties(warranties, assetData.ScanningAsset);

                this.db.OpenConn(connection);

                // Nothing is saved when no warranties remain after filtering, or when the asset is
                // in ScrapedWarranties; in the second case the last-scan stamp below is skipped
                // too.
                if (warranties?.Count > 0 && !ScrapedWarranties.ContainsKey(assetData.ScanningAsset.AssetUnique))
                {
                    this.SaveWarrantiesInDatabase(assetData.ScanningAsset, warranties, connection, assetData.ForceStartDate);
                }
            }
            catch (WarrantyScraper.ScrapingException ex)
            {
                // Scraping errors are handled per asset, and the loop continues with the next
                // asset.
                this.HandleWarrantyProcessingScrapingException(ex, assetData);
            }

            if (!ScrapedWarranties.ContainsKey(assetData.ScanningAsset.AssetUnique))
            {
                this.TsysLastScan(connection, this.dateTimeService.GetDatabaseDateTime() - starTime, assetData.ScanningAsset.AssetID);
            }

            NormalItemQueue.TryRemove(assetData.ScanningAsset.AssetUnique, out _);
        }
    }

    /// <summary>
    /// Ignores certain warranties based on configuration.
    /// </summary>
    /// <param name="warranties">List of scanned warranties.</param>
    /// <param name="asset">Current asset.</param>
    /// <returns>Filtered warrant list.</returns>
    private List<Warranty> IgnoreCertainWarranties(List<Warranty> warranties, IScanningAsset asset)
    {
        // IgnoreWarranties is a semicolon-separated list of service types; an empty or missing
        // setting keeps every warranty.
        var skipTypes = ConfigurationReader.GetStringSetting("IgnoreWarranties", string.Empty);
        if (!string.IsNullOrEmpty(skipTypes))
        {
            var list = skipTypes.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

            // The list holds the warranties that remain, those whose ServiceType matches no entry
            // case-insensitively. For example, "Base;Onsite" drops ServiceType "base" and keeps
            // "Extended"; a null ServiceType never matches and is kept.
            var skippedWarrantyTypes = warranties
                .Where(w => !list.Any(value => value.Equals(w.ServiceType, StringComparison.InvariantCultureIgnoreCase)))
                .ToList();

            // The logged number is how many warranties were removed by the filter.
            Logger.LogSection(LogSection.ScanWarranty, LogLevel.Debug, asset, $"{warranties.Count - skippedWarrantyTypes.Count} warranty items have been ignored.");

            return skippedWarrantyTypes;
        }

        return warranties;
    }

    /// <summary>
    /// Handles scraping errors depending on if the error is recoverable or not and if we want to log the error.
    /// </summary>
    /// <param name="exception">Scraping exception.</param>
    /// <param name="asset">Asset that was being scraped.</param>
    private void HandleWarrantyProcessingScrapingException(WarrantyScraper.ScrapingException exception, NormalWarranty asset)
    {
        // Incomplete scrapes record nothing, so tblWarranty keeps its previous error and try time.
        if (exception.Incomplete)
        {
            return;
        }

        this.AddWarrantyError(asset.ScanningAsset, exception.Message);

        // The error row is always written for a complete failure; LogException only controls the
        // log entry.
        if (exception.LogException)
        {
            Logger.LogSection(LogSection.ScanWarranty, LogLevel.Error, asset.ScanningAsset, exception, "Normal warranty processing, scraping exception.");
        }
    }

    /// <summary>
    /// Add warranty error to database.
    /// </summary>
    /// <param name="asset">Asset.</param>
    /// <param name="error">Error.</param>
    private void AddWarrantyError(IScanningAsset asset, string error)
    {
        try
        {
            // The first statement creates a tblWarranty row only for an existing asset that has
            // none, so the update below has a row to change.
            this.db.ExecuteNonQuery("INSERT INTO tblWarranty (AssetID) select AssetID from tblAssets where AssetID = @AssetID and AssetID not in (select AssetID from tblWarranty)",
                this.db.NewDBParameter("@AssetID", asset.AssetID));

            // Only LastWarrantyTry and Error are set. LastWarrantySuccess is left alone, which
            // lets WarrantyNeedsToBeScanned tell a failed try from a success.
            this.db.ExecuteNonQuery("UPDATE tblWarranty set LastWarrantyTry=@LastWarrantyTry, Error=@Error where AssetID = @AssetID",
                this.db.NewDBParameter("@LastWarrantyTry", this.dateTimeService.GetDatabaseDateTime()),
                this.db.NewDBParameter("@Error", error),
                this.db.NewDBParameter("@AssetID", asset.AssetIdNumeric));
        }
        catch (Exception)
        {
            // A failure here is logged without the exception and not rethrown, so scraping carries
            // on.
            Logger.LogSection(LogSection.ScanWarranty, LogLevel.Error, "Saving warranty errors.");
        }
    }

    /// <summary>
    /// Save warranties in DB.
    /// </summary>
    /// <param name="asset">Asset.</param>
    /// <param name="warranties">Warranties.</param>
    /// <param name="connection">DB connection.</param>
    /// <param name="forceStartDate">Start date can be lowered.</param>
    private void SaveWarrantiesInDatabase(IScanningAsset asset, IEnumerable<Warranty> warranties, IDbConnection connection, bool forceStartDate)
    {
        try
        {
            // End dates are adjusted in place on the passed warranty objects before any comparison
            // or save.
            this.TruncateWarrantyEndDate(warranties);

            // A missing tblWarranty row comes back as 0; the row is then inserted and its new id
            // is returned through warrantyId.
            var warrantyId = Utils.FixDbNullInt(this.db.ExecuteScalar(connection, "select WarrantyId from tblWarranty where AssetID=@AssetID", this.db.NewDBParameter("@AssetID", asset.AssetID)));
            if (warrantyId == 0)
            {
                this.db.ExecuteInsert("INSERT INTO tblWarranty (AssetId ,LastWarrantyTry) VALUES (@AssetID, @LastWarrantyTry)", out warrantyId, this.db.NewDBParameter("@LastWarrantyTry", this.dateTimeService.GetDatabaseDateTime()), this.db.NewDBParameter("@AssetID", asset.AssetID));
            }

            DateTime? shipDate = null;
            string purchasingCountry = null;
            DateTime? warrantyEndDate = null;
            DateTime? warrantyStartDate = null;

            using (var warrantyDetails = new DataTable())
            {
                using (var daw = this.db.NewDbDataAdapter())
                {
                    // Existing detail rows for the asset are loaded into warrantyDetails; the same
                    // adapter later writes the merged table back.
                    daw.SelectCommand = this.db.NewDbCommand("select * from tblWarrantyDetails where WarrantyId in ( select WarrantyId from tblWarranty where AssetId=@assetId)", connection);
                    daw.SelectCommand.Parameters.Add(this.db.NewDBParameter("@assetId", asset.AssetID));
                    daw.Fill(warrantyDetails);

                    Logger.LogSection(LogSection.ScanWarranty, LogLevel.Debug, asset, $"{warrantyDetails.Rows.Count} existing warranties found.");

                    // Clone copies only the schema, so warrantiesNew starts as an empty table with
                    // the same columns, which GetWarranties fills with scraped rows.
                    using (var warrantiesNew = warrantyDetails.Clone())
                    {
                        warrantiesNew.Clear();

                        // GetWarranties returns the latest end date and sets the earliest start
                        // date, ship date and purchase country through the ref arguments.
                        warrantyEndDate = GetWarranties(warranties, warrantiesNew, warrantyId, ref warrantyStartDate, ref shipDate, ref purchasingCountry);

                        Logger.LogSection(LogSection.ScanWarranty, LogLevel.Debug, asset, $"Latest warranty: {warrantyEndDate}.");
                        Logger.LogSection(LogSection.ScanWarranty, LogLevel.Debug, asset, $"Adding/updating {warrantiesNew.Rows.Count} warranties.");

                        // SyncRowsByValue changes warrantyDetails using warrantiesNew as the new
                        // set, so UpdateTable below writes warrantyDetails' changes.
                        SoftwareMerger.SyncRowsByValue(warrantyDetails, warrantiesNew, "tblWarrantyDetails", null);
                    }

                    DataTableUpdater.UpdateTable(daw, "tblwarrantydetails", warrantyDetails, connection, false, null);
                }
            }

            // Update warranty in tblWarranty with new values.
            var query = "update tblwarranty set LastWarrantyTry=@LastWarrantyTry, LastWarrantySuccess=@LastWarrantySuccess, Error=NULL ";

            // A successful save stamps both the try and the success with the current database time
            // and resets Error to NULL.
            var db = new List<IDbDataParameter>()
            {
                this.db.NewDBParameter("@LastWarrantyTry", this.dateTimeService.GetDatabaseDateTime()),
                this.db.NewDBParameter("@LastWarrantySuccess", this.dateTimeService.GetDatabaseDateTime()),
                this.db.NewDBParameter("@AssetId", asset.AssetID)
            };

            // Ship date and purchase country are appended only when a value was found, so a scrape
            // without them leaves the stored values untouched.
            if (shipDate != null)
            {
                query += ", shipDate=@shipDate ";
                db.Add(this.db.NewDBParameter("@shipDate", shipDate.Value));
            }

            if (!string.IsNullOrWhiteSpace(purchasingCountry))
            {
                query += ", purchaseCountry=@purchaseCountry ";
                db.Add(this.db.NewDBParameter("@purchaseCountry", purchasingCountry));
            }

            // The WHERE clause is added last, after all optional SET parts.
            query += "where AssetId=@AssetId";

            this.db.ExecuteNonQuery(connection, query, db.ToArray());

            // Update warranty end date in asset custom if needed.
            using (var assetsTable = new DataTable())
            {
                using (var daw = this.db.NewDbDataAdapter())
                {
                    daw.SelectCommand = this.db.NewDbCommand("select * from tblAssetCustom where AssetID = @assetId", connection);
                    daw.SelectCommand.Parameters.Add(this.db.NewDBParameter("@assetId", asset.AssetID));
                    daw.Fill(assetsTable);

                    var updated = false;

                    // Row 0 is the asset's tblAssetCustom row; a NULL lock column counts as
                    // unlocked, and a missing row throws into the catch below.
                    var dbPurchaseDateLock = assetsTable.Rows[0]["PurchaseDateLock"];
                    var dbWarrantyDateLock = assetsTable.Rows[0]["WarrantydateLock"];

                    // Only change the purchase date if the purchase date is not locked.
                    if (dbPurchaseDateLock is DBNull || !Convert.ToBoolean(dbPurchaseDateLock))
                    {
                        // The ship date wins over the earliest start date, while forceStartDate
                        // uses the earliest start date instead. For example, ship date 10 March
                        // and earliest start 1 March give 10 March normally and 1 March when
                        // forced.
                        var purchaseDate = shipDate ?? warrantyStartDate;
                        if (purchaseDate.HasValue)
                        {
                            assetsTable.Rows[0]["PurchaseDate"] = forceStartDate ? warrantyStartDate.Value : purchaseDate.Value;
                            updated = true;
                        }
                    }

                    // Only change the warranty end date if the warranty end date is not locked.
                    if (dbWarrantyDateLock is DBNull || !Convert.ToBoolean(dbWarrantyDateLock))
                    {
                        if (warrantyEndDate.HasValue)
                        {
                            Logger.LogSection(LogSection.ScanWarranty, LogLevel.Debug, asset, "Updating the latest warranty.");

                            // Warrantydate takes the latest end date of all scraped warranties,
                            // including those that were not added as new detail rows.
                            assetsTable.Rows[0]["Warrantydate"] = warrantyEndDate.Value;
                            updated = true;
                        }
                    }

                    // The table is written only when a date changed, so nothing is sent when both
                    // dates are locked or nothing was found.
                    if (updated)
                    {
                        DataTableUpdater.UpdateTable(daw, "warranty_tblAssetCustom", assetsTable, connection, false, null);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Any failure in the steps above is logged and recorded for the asset as the generic
            // text "Database error".
            Logger.LogSection(LogSection.ScanWarranty, LogLevel.Error, ex, "Saving warranties.");

            this.AddWarrantyError(asset, "Database error");
        }
    }

    /// <summary>
    /// Subtract one second from warranty end dates that end at 23:59:59.
    /// </summary>
    /// <param name="warranties">Warranties.</param>
    private void TruncateWarrantyEndDate(IEnumerable<Warranty> warranties)
    {
        foreach (var warranty in warranties)
        {
            // Only end times of exactly 23:59:59 change; for example, 31 December 23:59:59 becomes
            // 23:59:58, and every other time is kept.
            if (warranty.WarrantyEndDate.HasValue && warranty.WarrantyEndDate.Value.Hour == 23 && warranty.WarrantyEndDate.Value.Minute == 59 && warranty.WarrantyEndDate.Value.Second == 59)
            {
                warranty.WarrantyEndDate = warranty.WarrantyEndDate.Value.AddSeconds(-1);
            }
        }
    }

    /// <summary>
    /// Save warranties values in DataTable.
    /// </summary>
    /// <param name="warranties">Warranties.</param>
    /// <param name="warrantiesNew">Warranties in database.</param>
    /// <param name="warrantyId">Warranty Id.</param>
    /// <param name="warrantyStartDate">Warranty start date.</param>
    /// <param name="shipDate">Ship date.</param>
    /// <param name="purchasingCountry">Purchasing country.</param>
    /// <returns>The warranty end date.</returns>
    private DateTime? GetWarranties(IEnumerable<Warranty> warranties, DataTable warrantiesNew, int warrantyId, ref DateTime? warrantyStartDate, ref DateTime? shipDate, ref string purchasingCountry)
    {
        // The result starts as null, so an empty warranty list returns null and leaves the ref
        // values as the caller passed them.
        DateTime? warrantyEndDate = null;

        foreach (var warranty in warranties)
        {
            warrantyEndDate = GetLatestWarrantyEndDate(warrantyEndDate, warranty);

            warrantyStartDate = GetEarliestWarrantyStartDate(warrantyStartDate, warranty);

            // Ship date and purchase country keep the last non-empty value in list order, so a
            // later warranty overrides an earlier one.
            shipDate = GetShippingDate(shipDate, warranty);

            purchasingCountry = GetPurchasingCountry(purchasingCountry, warranty);

            // The check runs against rows added earlier in this call, so duplicates within the
            // scraped list become one row. Warranties without an end date or service type are
            // never added but still feed the dates above.
            if (!this.AlreadyWarrantyExists(warrantiesNew, warranty))
            {
                this.AddNewWarrantyRecord(warrantiesNew, warrantyId, warranty);
            }
        }

        return warrantyEndDate;
    }

    /// <summary>
    /// Add new warranty record to tblWarrantyDetails DataTable.
    /// </summary>
    /// <param name="warrantiesNew">Warranty Details.</param>
    /// <param name="warrantyId">Warranty Id.</param>
    /// <param name="warranty">Warranty.</param>
    private void AddNewWarrantyRecord(DataTable warrantiesNew, int warrantyId, Warranty warranty)
    {
        var row = warrantiesNew.NewRow();

        foreach (var value in GetWarrantyColumns(warranty, warrantiesNew.Columns))
        {
            row[value.Key] = value.Value;
        }

        // WarrantyId is set after the column values, so every row links to the asset's tblWarranty
        // row.
        row["WarrantyId"] = warrantyId;
        warrantiesNew.Rows.Add(row);
    }

    /// <summary>
    /// Determine if warranty already exists in the database.
    /// </summary>
    /// <param name="warrantyDetails">Existing warranties.</param>
    /// <param name="warranty">New warranty.</param>
    /// <returns>True if it does already exists.</returns>
    private bool AlreadyWarrantyExists(DataTable warrantyDetails, Warranty warranty)
    {
        // Reporting a warranty without end date or service type as existing is what keeps it out
        // of the detail rows.
        if (warranty.WarrantyEndDate == null || warranty.ServiceType == null)
        {
            return true;
        }

        foreach (DataRow row in warrantyDetails.Rows)
        {
            var warrantyEndDate = Utils.FixDbNullNullableDateTime(row["WarrantyEndDate"]);
            var serviceType = Utils.FixDbNull<string>(row["ServiceType"]);

            // End dates up to one second apart count as the same, e.g. 23:59:58 and 23:59:59;
            // service types are compared with ==, so case matters.
            if (warrantyEndDate != null &&
                Math.Abs((warrantyEndDate.Value - warranty.WarrantyEndDate.Value).TotalSeconds) <= 1 &&
                serviceType == warranty.ServiceType)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Get purchasing country if there is any.
    /// </summary>
    /// <param name="purchasingCountry">Previous purchasing country.</param>
    /// <param name="warranty">Latest warranty.</param>
    /// <returns>Purchasing country.</returns>
    private static string GetPurchasingCountry(string purchasingCountry, Warranty warranty)
    {
        // A blank country on this warranty keeps the previous value; e.g. previous "NL" and
        // current "" give "NL".
        return string.IsNullOrWhiteSpace(warranty.PurchaseCountry) ? purchasingCountry : warranty.PurchaseCountry;
    }

    /// <summary>
    /// Get shipping date if there is any.
    /// </summary>
    /// <param name="shipDate">Previous shipping date.</param>
    /// <param name="warranty">Latest warranty.</param>
    /// <returns>Shipping date.</returns>
    private static DateTime? GetShippingDate(DateTime? shipDate, Warranty warranty)
    {
        return warranty.ShipDate == null ? shipDate : warranty.ShipDate;
    }

    /// <summary>
    /// Get earliest warranty start date.
    /// </summary>
    /// <param name="warrantyStartDate">Previous warranty start date.</param>
    /// <param name="warranty">Latest warranty.</param>
    /// <returns>Earliest warranty start date.</returns>
    private static DateTime? GetEarliestWarrantyStartDate(DateTime? warrantyStartDate, Warranty warranty)
    {
        // A lifted comparison with a null operand is false, so a null start on the warranty keeps
        // the current value and a null current value takes the warranty's. For example, current 1
        // May and new 1 March give 1 March.
        return warrantyStartDate != null && !(warrantyStartDate > warranty.WarrantyStartDate) ? warrantyStartDate : warranty.WarrantyStartDate;
    }

    /// <summary>
    /// Get latest warranty end date.
    /// </summary>
    /// <param name="warrantyEndDate">Previous warranty end date.</param>
    /// <param name="warranty">Latest warranty.</param>
    /// <returns>Latest warranty end date.</returns>
    private static DateTime? GetLatestWarrantyEndDate(DateTime? warrantyEndDate, Warranty warranty)
    {
        // Same null handling as for start dates, choosing the later value: current 1 May 2024 and
        // new 1 May 2025 give 1 May 2025.
        return warrantyEndDate != null && !(warrantyEndDate < warranty.WarrantyEndDate) ? warrantyEndDate : warranty.WarrantyEndDate;
    }

    /// <summary>
    /// Get values for tblWarrantyDetails.
    /// </summary>
    /// <param name="warranty">Warranty.</param>
    /// <param name="columns">Columns in the table.</param>
    /// <returns>Key/value pair list of columns and values.</returns>
    public static IEnumerable<KeyValuePair<string, object>> GetWarrantyColumns(Warranty warranty, DataColumnCollection columns)
    {
        // Only non-null values for columns present in the table are returned, so rows built from
        // them leave other columns at their defaults; ServiceType is passed through Left(1024).
        var values = new List<KeyValuePair<string, object>>();

        if (warranty.WarrantyStartDate != null && columns.Contains("warrantyStartDate"))
        {
            values.Add(new KeyValuePair<string, object>("warrantyStartDate", warranty.WarrantyStartDate));
        }

        if (warranty.WarrantyEndDate != null && columns.Contains("warrantyEndDate"))
        {
            values.Add(new KeyValuePair<string, object>("warrantyEndDate", warranty.WarrantyEndDate));
        }

        if (warranty.ServiceType != null && columns.Contains("serviceType"))
        {
            values.Add(new KeyValuePair<string, object>("serviceType", warranty.ServiceType.Left(1024)));
        }

        if (warranty.PurchaseCountry != null && columns.Contains("PurchaseCountry"))
        {
            values.Add(new KeyValuePair<string, object>("PurchaseCountry", warranty.PurchaseCountry));
        }

        if (warranty.ShipDate != null && columns.Contains("ShipDate"))
        {
            values.Add(new KeyValuePair<string, object>("ShipDate", warranty.ShipDate));
        }

        return values;
    }

    #endregion

    #region tsys warranty

    /// <summary>
    /// Complete manufacturer and serial number of the asset when they are missing.
    /// </summary>
    /// <param name="asset">Asset.</param>
    private void AddNecessaryFieldsToAsset(IScanningAsset asset)
    {
        try
        {
            // Both fields are overwritten from tblAssetCustom when either is blank; if the asset
            // has no row, Rows[0] throws and the error is logged.
            if (string.IsNullOrWhiteSpace(asset.Manufacturer) || string.IsNullOrWhiteSpace(asset.SerialNumber))
            {
                using (var dt = this.db.ExecuteDataset(
                           "SELECT c.Manufacturer, c.Serialnumber FROM tblAssetCustom c WHERE c.AssetID=@AssetID",
                           this.db.NewDBParameter("@AssetID", asset.AssetIdNumeric)))
                {
                    asset.Manufacturer = dt.Rows[0]["Manufacturer"].ToString();
                    asset.SerialNumber = dt.Rows[0]["SerialNumber"].ToString();
                }
            }
        }
        catch (Exception ex)
        {
            Logger.LogSection(LogSection.ScanWarranty, LogLevel.Error, ex);
        }
    }

    /// <summary>
    /// Determine whether the warranty of the asset is supported and needs to be scanned.
    /// </summary>
    /// <param name="asset">Asset.</param>
    /// <param name="connection">Database connection.</param>
    /// <returns>True if the warranty needs to be scanned.</returns>
    private bool ManufacturerNeedsWarranty(IScanningAsset asset, IDbConnection connection)
    {
        try
        {
            // Any failed check means no scan, and an exception also counts as no scan.
            if (string.IsNullOrWhiteSpace(asset.Manufacturer) || !WarrantyScraper.SupportedManufacturer(asset))
            {
                return false;
            }

            // Serial numbers beginning with "vmware", in any case, are excluded.
            if (string.IsNullOrWhiteSpace(asset.SerialNumber) || asset.SerialNumber.StartsWith("vmware", StringComparison.InvariantCultureIgnoreCase))
            {
                return false;
            }

            if (asset.AssetType == AssetTypes.Monitor && !WarrantyScraper.SupportedMonitorManufacturer(asset))
            {
                return false;
            }

            // When either wait-time entry is missing, both are loaded from TsysWaitTime items 69
            // and 70; WarrantyNeedsToBeScanned reads both keys.
            if (!asset.TblWaitTime.ContainsKey("warranty") || !asset.TblWaitTime.ContainsKey("warrantyretry"))
            {
                asset.TblWaitTime["warranty"] = this.scanConfig.TsysWaitTime.GetData(69);
                asset.TblWaitTime["warrantyretry"] = this.scanConfig.TsysWaitTime.GetData(70);
            }

            return this.WarrantyNeedsToBeScanned(asset, connection);
        }
        catch (Exception ex)
        {
            Logger.LogSection(LogSection.ScanWarranty, LogLevel.Error, ex, "Warranty check needs.");
            return false;
        }
    }

    /// <summary>
    /// Add the asset to the TsysWarrantyQueue.
    /// </summary>
    /// <param name="asset">Asset.</param>
    /// <param name="connection">Database connection.</param>
    private void AddAssetToQueue(IScanningAsset asset, IDbConnection connection)
    {
        try
        {
            // NOT EXISTS keeps one queue row per asset, and selecting from tblassets skips ids
            // that have no asset.
            this.db.ExecuteNonQuery(connection, "INSERT INTO TsysWarrantyQueue (AssetId) SELECT AssetId FROM tblassets WHERE AssetId=@assetid and NOT EXISTS (SELECT 1 FROM TsysWarrantyQueue WHERE AssetId=@assetid)",
                this.db.NewDBParameter("@assetid", asset.AssetIdNumeric));
        }
        catch (Exception ex)
        {
            Logger.LogSection(LogSection.ScanWarranty, LogLevel.Error, ex);
        }
    }

    /// <summary>
    /// Get the next asset to process from the TsysWarrantyQueue.
    /// </summary>
    /// <param name="connection">Database connection.</param>
    /// <returns>Next asset to process.</returns>
    private ScanningAsset GetNextAsset(IDbConnection connection)
    {
        try
        {
            this.db.OpenConn(connection);

            // The repository decides which queued asset comes first; null means the queue is
            // empty.
            var assetId = this.scanConfig.SqlRepository.GetFirstTsysWarranty(this.db, connection);

            if (assetId == null)
            {
                return null;
            }

            // The row is deleted before processing, so each queued asset is handed out once even
            // if its scrape later fails.
            this.db.ExecuteNonQuery(connection, "delete from TsysWarrantyQueue where assetId = @assetId", this.db.NewDBParameter("@assetId", assetId.ToString()));

            var asset = this.assetFactory.Create();

            asset.AssetID = assetId.ToString();
            asset.ScanMethod = ScanMethod.Normal;
            asset.ScanMethodDescription = "Warranty";
            return asset;
        }
        catch (Exception)
        {
            // Any error is treated like an empty queue, which makes StartScanning dispatch and end
            // the pass.
            return null;
        }
    }

    /// <summary>
    /// Last scan update.
    /// </summary>
    /// <param name="connection">DB connection.</param>
    /// <param name="scanTime">Scan time.</param>
    /// <param name="assetId">Asset id.</param>
    private void TsysLastScan(IDbConnection connection, TimeSpan scanTime, string assetId)
    {
        try
        {
            this.db.OpenConn(connection);

            // Counts this asset's rows under config code 69 to choose between update and insert.
            var count = (int)this.db.ExecuteScalar(connection, "select COUNT(1) from TsysLastscan s where s.AssetID =@AssetId and CFGCode = @cfgcode",
                this.db.NewDBParameter("@AssetId", assetId),
                this.db.NewDBParameter("@cfgcode", 69));

            var query = count > 0
                ? "UPDATE TsysLastscan SET lasttime=@lasttime,scantime=@scantime WHERE AssetID=@AssetID AND CFGcode=@cfgcode"
                : "INSERT INTO TsysLastscan (AssetID, CFGcode, lasttime, Scantime) VALUES (@AssetID, @cfgcode, @lasttime, @scantime)";

            // scantime is stored in seconds, e.g. a 2.5-second scrape is saved as 2.5; lasttime is
            // the current database time.
            this.db.ExecuteNonQuery(connection, query,
                this.db.NewDBParameter("@lasttime", this.dateTimeService.GetDatabaseDateTime()),
                this.db.NewDBParameter("@AssetID", assetId),
                this.db.NewDBParameter("@cfgcode", 69),
                this.db.NewDBParameter("@scantime", scanTime.TotalSeconds));
        }
        catch (Exception ex)
        {
            // Failures are only logged, so a missing stamp does not stop processing.
            Logger.LogSection(LogSection.ScanWarranty, LogLevel.Error, ex, "Warranty last scanned.");
        }
    }

    /// <summary>
    /// Check whether the warranty of the asset needs to be scanned,
    /// based on the scan mode, the wait times and the last tries in tblWarranty.
    /// </summary>
    /// <param name="asset">Asset.</param>
    /// <param name="connection">Database connection.</param>
    /// <returns>True if scanning needs to happen.</returns>
    private bool WarrantyNeedsToBeScanned(IScanningAsset asset, IDbConnection connection)
    {
        using (var dt = this.db.ExecuteDataset(connection, @"SELECT LastWarrantyTry, LastWarrantySuccess, ForceUpdate, case when exists (select 1 from tblWarranty where AssetId=@AssetId) then 0 else 1 end as firstScan
                          FROM tblWarranty where AssetId=@AssetId",
            this.db.NewDBParameter("@AssetId", asset.AssetID)))
        {
            // Get the wait times.
            var waitDays = asset.TblWaitTime["warranty"].WaitDays;
            // The day counts for the success wait and the retry wait are read before the mode
            // check.
            var waitDays2 = asset.TblWaitTime["warrantyretry"].WaitDays;

            // Check if the scanning method for warranty is NOT set to normal (1) or normal including AD (3).
            if (asset.TblWaitTime["warranty"].Mode != ScanItemMode.Normal &&
                asset.TblWaitTime["warranty"].Mode != ScanItemMode.NormalAndADImport)
            {
                // Any other mode turns off warranty scanning for the asset before its row is even
                // looked at.
                return false;
            }

            // Warranty data is not available for this machine yet
            if (dt.Rows.Count == 0)
            {
                return true;
            }

            var tblWarrantyRow = dt.Rows[0];

            // ForceUpdate requests a scan regardless of any wait time.
            if ((int)tblWarrantyRow["firstScan"] > 0 || (bool)tblWarrantyRow["ForceUpdate"])
            {
                return true;
            }

            // Check if the wait time (success) has been expired, because waitdays are set to 0.
            if (waitDays == 0)
            {
                return true;
            }

            // Check if we should rescan the warranty
            if (!(tblWarrantyRow["LastWarrantySuccess"] is DBNull))
            {
                // A success older than waitDays triggers a rescan. For example, with waitDays 30,
                // a success 40 days ago qualifies and one 10 days ago does not.
                if ((DateTime)tblWarrantyRow["LastWarrantySuccess"] <= this.dateTimeService.GetDatabaseDateTime()
                                                                            .AddDays(Convert.ToDouble(-waitDays)))
                {
                    return true;
                }
            }

            // Check if we need to do the second wait time (warranty retry) for the warranty scanning
            if (tblWarrantyRow["LastWarrantyTry"] is DBNull)
            {
                // A row with no try time recorded is scanned right away.
                return true;
            }

            if (!(tblWarrantyRow["LastWarrantySuccess"] is DBNull))
            {
                // When a success exists and the last try is not earlier than it, as after a failed
                // try following a success, no retry happens; only the success wait above can
                // trigger a scan.
                if ((DateTime)tblWarrantyRow["LastWarrantySuccess"] <= (DateTime)tblWarrantyRow["LastWarrantyTry"])
                {
                    return false;
                }
            }

            // Check if the wait time (second couter) has been expired, because waitdays are set to 0.
            if (waitDays2 == 0)
            {
                // A retry wait of 0 means every check scans again.
                return true;
            }

            // Check if we should rescan the warranty.
            if ((DateTime)tblWarrantyRow["LastWarrantyTry"] <=
                this.dateTimeService.GetDatabaseDateTime().AddDays(Convert.ToDouble(-waitDays2)))
            {
                // This path is reached when no success exists or the success is newer than the
                // last try. With waitDays2 7, a try 10 days ago triggers a scan and one 3 days ago
                // does not.
                return true;
            }

            return false;
        }
    }

    #endregion
}
