/*
 * Writes initial change-log entries for every asset that already has device recognition data.
 * Execute requires licence feature access, CreateAssetChangeLogs requires this server to be a
 * recognition server, and CreateAssetChangeLogForExistingAssets does the work in batches of 1000
 * assets. It pairs each asset with its DeviceRecognition by MAC and saves once per batch. Failures
 * are logged, not rethrown, so the upgrade goes on.
 */
using Ralvorix.EF.Toolkit;
using PrineMex.BL;
using PrineMex.Domain;
using PrineMex.Domain.Recognition;
using PrineMex.IBL.AssetChangeLog;
using PrineMex.IDL;
using PrineMex.IDL.Recognition;
using PrineMex.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace PrineMex.UpgradeActions
{
    public class CreateAssetChangeLog : ICreateAssetChangeLog, IUpgradeAction
    {
        private readonly IAssetRepository assetRepository;
        private readonly IDeviceRecognitionRepository deviceRecognitionRepository;
        private readonly IAssetChangeTracker assetChangeTracker;
        private readonly IDbContextFactory contextFactory;
        private readonly IScanConfig scanConfig;

        public CreateAssetChangeLog(
            IAssetRepository assetRepository,
            IDeviceRecognitionRepository deviceRecognitionRepository,
            IAssetChangeTracker assetChangeTracker,
            IDbContextFactory contextFactory,
            IScanConfig scanConfig)
        {
            this.assetRepository = assetRepository ?? throw new ArgumentNullException("assetRepository");
            this.deviceRecognitionRepository = deviceRecognitionRepository ?? throw new ArgumentNullException("deviceRecognitionRepository");
            this.assetChangeTracker = assetChangeTracker ?? throw new ArgumentNullException("assetChangeTracker");
            this.contextFactory = contextFactory ?? throw new ArgumentNullException("contextFactory");
            this.scanConfig = scanConfig ?? throw new ArgumentNullException("scanConfig");
        }

        public void Execute(string version)
        {
            Logger.AlwaysLogSection(LogSection.UPGRADE_1201, LogLevel.INFO, $"Upgraded from version {version} to {scanConfig.ServiceVersion} - going to create initial AssetChangeLogs");

            // Without licence feature access the whole step is skipped, and that skip is logged
            // with LogSection rather than AlwaysLogSection.
            if (scanConfig.LicenseCache.License.HasAccessToFeatures())
            {
                CreateAssetChangeLogs();
            }
            else
            {
                Logger.LogSection(LogSection.UPGRADE_1201, LogLevel.INFO, "License does not allow recognition - skipping creation of AssetChangeLogs");
            }

            Logger.AlwaysLogSection(LogSection.UPGRADE_1201, LogLevel.INFO, $"Upgraded from version {version} to {scanConfig.ServiceVersion} - finished creating AssetChangeLogs");
        }

        private void CreateAssetChangeLogs()
        {
            try
            {
                if (scanConfig.TsysAsServersCache.ThisServer.EnableAssetRecognition)
                {
                    CreateAssetChangeLogForExistingAssets();
                }
                else
                {
                    Logger.AlwaysLogSection(LogSection.UPGRADE_1201, LogLevel.INFO, "No AssetChangeLog creation as this server is not configured as recognition server");
                }
            }
            catch (Exception ex)
            {
                Logger.AlwaysLogSection(LogSection.UPGRADE_1201, LogLevel.ERROR, "Error while creating initial AssetChangeLogs", ex);
            }
        }

        /// <summary>
        /// It is public, so it can be called outside the licence and server checks. Its own catch
        /// logs at WARN, so its exceptions never reach the ERROR handler in CreateAssetChangeLogs.
        /// </summary>
        public void CreateAssetChangeLogForExistingAssets()
        {
            try
            {
                using (ContextManager ctxManager = new ContextManager(this.contextFactory))
                {
                    // Change detection is switched off once and stays off for every batch handled
                    // in this context.
                    ctxManager.DisableChangeDetection();
                    foreach (List<Asset> assets in SplitIntoSmallerBatches(this.assetRepository.GetAssetsWithDeviceRecognition(ctxManager.Context), 1000))
                    {
                        // Each batch needs only one lookup: the MACs of all its assets are fetched
                        // together.
                        IList<DeviceRecognition> source = this.deviceRecognitionRepository.FindByMacAddresses(assets.Select(a => a.Mac).ToList(), ctxManager.Context);
                        foreach (Asset asset in assets)
                        {
                            // If several rows share the MAC, the first one found is taken. If no
                            // row has it, First throws, which ends the remaining batches, while
                            // batches already saved stay saved.
                            DeviceRecognition deviceRecognition = source.First((d => d.MacAddress == asset.Mac));
                            this.assetChangeTracker.CreateChangeLogsForExistingAsset(asset, deviceRecognition, ctxManager.Context);
                        }

                        // Saves once per batch, so 2,500 assets mean three saves, of 1000, 1000
                        // and 500 assets.
                        ctxManager.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.AlwaysLogSection(LogSection.UPGRADE_1201, LogLevel.WARN, "Error creating AssetChangeLogs for Existing Assets", ex);
            }
        }

        /// <summary>
        /// Consumes its input: the list passed in is empty on return. With batchSize 1000 and 2,500
        /// items, the batches hold 1000, 1000 and 500; an empty input gives no batches.
        /// </summary>
        private static List<List<Asset>> SplitIntoSmallerBatches(List<Asset> largeList, int batchSize)
        {
            List<List<Asset>> assetsList = new List<List<Asset>>();
            while (largeList.Count > 0)
            {
                int count = largeList.Count > batchSize ? batchSize : largeList.Count;
                assetsList.Add(largeList.GetRange(0, count));
                largeList.RemoveRange(0, count);
            }
            return assetsList;
        }
    }
}
