/*
 * Seeds recognition fingerprints from assets and asset radar devices not yet in recognition. If
 * the licence allows it, the code first makes sure some server has asset recognition enabled,
 * switching on this server when none has it and reloading the server cache. It then prefills from
 * both sources if the cache says this server is a recognition server. The reload must come before
 * that check, because the check reads the cached flag. Each phase catches and logs its own
 * exceptions, so a failure in the first doesn't stop the second.
 */
using Ralvorix.EF.Toolkit;
using PrineMex.BL;
using PrineMex.BL.Recognition;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain;
using PrineMex.Domain.Recognition;
using PrineMex.IBL;
using PrineMex.IBL.Recognition;
using PrineMex.IDL;
using PrineMex.IDL.Recognition;
using PrineMex.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace PrineMex.UpgradeActions
{
    public class PrefillRecognition : IPrefillRecognition, IUpgradeAction
    {
        private readonly IAssetManager assetManager;
        private readonly IAssetRadarDeviceRepository assetRadarDeviceRepository;
        private readonly IRecognitionManager recognitionManager;
        private readonly IDbContextFactory contextFactory;
        private readonly IScanConfig scanConfig;
        private readonly IAsServerRepository asServerRepository;

        public PrefillRecognition(
            IAssetManager assetManager,
            IRecognitionManager recognitionManager,
            IDbContextFactory contextFactory,
            IScanConfig scanConfig,
            IAsServerRepository asServerRepository,
            IAssetRadarDeviceRepository assetRadarDeviceRepository)
        {
            this.assetManager = assetManager ?? throw new ArgumentNullException("assetManager");
            this.assetRadarDeviceRepository = assetRadarDeviceRepository ?? throw new ArgumentNullException("assetRadarDeviceRepository");
            this.recognitionManager = recognitionManager ?? throw new ArgumentNullException("recognitionManager");
            this.contextFactory = contextFactory ?? throw new ArgumentNullException("contextFactory");
            this.scanConfig = scanConfig ?? throw new ArgumentNullException("scanConfig");
            this.asServerRepository = asServerRepository ?? throw new ArgumentNullException("asServerRepository");
        }

        public void Execute(string version)
        {
            Logger.AlwaysLogSection(LogSection.UPGRADE_1197, LogLevel.INFO, $"Upgraded from version {version} to {scanConfig.ServiceVersion} - going to prefill recognition");

            if (scanConfig.LicenseCache.License.HasAccessToFeatures())
            {
                EnableAtLeastOneServerOnUpgrade();
                PrefillFromAssetsAndAssetRadarDevices();
            }
            else
            {
                Logger.LogSection(LogSection.UPGRADE_1197, LogLevel.INFO, "License does not allow recognition - abort recognition prefill");
            }

            Logger.AlwaysLogSection(LogSection.UPGRADE_1197, LogLevel.INFO, $"Upgraded from version {version} to {scanConfig.ServiceVersion} - finished recognition prefill");
        }

        private void EnableAtLeastOneServerOnUpgrade()
        {
            try
            {
                Logger.AlwaysLogSection(LogSection.UPGRADE_1197, LogLevel.INFO, $"Making sure that at least one server has recognition enabled after upgrade");
                using (ContextManager contextManager = new ContextManager(this.contextFactory))
                {
                    this.EnableAtLeastOneServerOnUpgrade(contextManager);
                }
            }
            catch (Exception ex)
            {
                Logger.AlwaysLogSection(LogSection.UPGRADE_1197, LogLevel.ERROR, "Error while enabling recognition on at least one server", ex);
            }
        }

        /// <summary>
        /// Acts only when no server at all has recognition enabled. If this server's AsServer row
        /// is not found by its name, nothing changes and the cache is not reloaded.
        /// </summary>
        private void EnableAtLeastOneServerOnUpgrade(ContextManager ctxManager)
        {
            if (!this.asServerRepository.HasAnyServerAssetRecognitionEnabled(ctxManager.Context))
            {
                Logger.AlwaysLogSection(LogSection.UPGRADE_1197, LogLevel.INFO, "No server has recognition enabled. Enabling current server");
                AsServer asServerByServerName = this.asServerRepository.GetAsServerByServerName(scanConfig.ThisServer, ctxManager.Context);
                if (asServerByServerName != null)
                {
                    // Only the EnableAssetRecognition setting changes; it is passed by name in a
                    // one-entry dictionary.
                    this.asServerRepository.UpdateMultipleConfigProperties(asServerByServerName, new Dictionary<string, object>()
                    {
                        { "EnableAssetRecognition", true }
                    }, ctxManager.Context);
                    // Refreshes TsysAsServersCache so that PrefillFromAssetsAndAssetRadarDevices,
                    // which reads ThisServer.EnableAssetRecognition from that cache, sees the new
                    // value in this same run.
                    ReloadAsServerCache();
                    Logger.AlwaysLogSection(LogSection.UPGRADE_1197, LogLevel.INFO, "The current server has been enabled");
                }
            }
            else
            {
                Logger.AlwaysLogSection(LogSection.UPGRADE_1197, LogLevel.INFO, "A server has recognition enabled. No need for further actions.");
            }
        }

        private void ReloadAsServerCache()
        {
            // Uses a new connection built from the configured connection string, separate from the
            // context's connection, and disposes it after the update.
            using (IDbConnection connection = DB.Instance.NewDbConnection(this.scanConfig.ConnectionString))
            {
                this.scanConfig.TsysAsServersCache.Update(connection);
            }
        }

        private void PrefillFromAssetsAndAssetRadarDevices()
        {
            try
            {
                if (this.scanConfig.TsysAsServersCache.ThisServer.EnableAssetRecognition)
                {
                    // Assets are prefilled before asset radar devices, each in its own context
                    // with its own save; if the asset pass throws, the radar device pass is
                    // skipped.
                    this.PrefillFromAssets();
                    this.PrefillFromAssetRadarDevices();
                }
                else
                {
                    Logger.AlwaysLogSection(LogSection.UPGRADE_1197, LogLevel.INFO, "No recognition prefill as this server is not configured as recognition server");
                }
            }
            catch (Exception ex)
            {
                Logger.AlwaysLogSection(LogSection.UPGRADE_1197, LogLevel.ERROR, "Error while prefilling recognition", ex);
            }
        }

        private void PrefillFromAssets()
        {
            this.PrefillFrom<Asset>("assets",
                (ctx => this.assetManager.GetAssetsNotYetAddedToRecognition(ctx)),
                (assets, ctx) => this.recognitionManager.AddAssetsAsFingerPrintWithoutSave(assets, ctx));
        }

        private void PrefillFromAssetRadarDevices()
        {
            this.PrefillFrom<AssetRadarDevice>("asset radar devices", GetAssetRadarDevicesFromDb, AddAssetRadarDevicesToRecognition);
        }

        /// <summary>
        /// Runs both passes the same way: it loads the pending items, queues them through the add
        /// callback, which does not save, then saves once for the whole list. An empty list skips
        /// the callback and the save. For example, 350 pending assets give one start line with 350,
        /// one SaveChanges and one finish line.
        /// </summary>
        private void PrefillFrom<T>(string type, Func<IDbContext, IList<T>> getAssetsFromDb,
            Action<IList<T>, IDbContext> addToRecognition)
        {
            using (ContextManager ctxManager = new ContextManager(this.contextFactory))
            {
                // Change detection stays off for both the load and the queued adds in this
                // context.
                ctxManager.DisableChangeDetection();
                IList<T> assets = getAssetsFromDb(ctxManager.Context);

                if (assets.Count > 0)
                {
                    Logger.AlwaysLogSection(LogSection.UPGRADE_1197, LogLevel.INFO,
                        $"Start prefilling {assets.Count} recognition fingerprints from {type}.");
                    addToRecognition(assets, ctxManager.Context);
                    // This single save writes every fingerprint the callback queued; if the
                    // callback throws first, nothing from this pass is saved.
                    ctxManager.Context.SaveChanges();
                    Logger.AlwaysLogSection(LogSection.UPGRADE_1197, LogLevel.INFO,
                        $"Saved all queued recognition fingerprints from {type}.");
                }
                else
                {
                    Logger.AlwaysLogSection(LogSection.UPGRADE_1197, LogLevel.INFO,
                        $"No {type} found that needed recognition prefill");
                }
            }
        }

        /// <summary>
        /// Wraps the repository call so it fits PrefillFrom's Func&lt;IDbContext,
        /// IList&lt;T&gt;&gt; parameter.
        /// </summary>
        private IList<AssetRadarDevice> GetAssetRadarDevicesFromDb(IDbContext context)
        {
            return this.assetRadarDeviceRepository.GetAssetRadarDevicesNotYetAddedToRecognition(context);
        }

        /// <summary>
        /// Wraps the manager call so it fits PrefillFrom's Action&lt;IList&lt;T&gt;, IDbContext&gt;
        /// parameter; like the asset variant, it queues without saving.
        /// </summary>
        private void AddAssetRadarDevicesToRecognition(IList<AssetRadarDevice> assetRadarDevices, IDbContext context)
        {
            this.recognitionManager.AddAssetRadarDevicesAsFingerPrintWithoutSave(assetRadarDevices, context);
        }
    }
}
