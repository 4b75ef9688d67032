/*
 * Adds the cleanup configuration cache, built from this configuration on first read, and an Azure
 * AD target cache that loads through its repository's GetAll.
 */
using PrineMex.BL.DatabaseCache;
using PrineMex.DL.ScanningTargets;
using PrineMex.Domain.AzureAd;

namespace PrineMex.Config
{
    public partial class ScanConfiguration
    {
        private CleanupConfigurationCache cleanupConfigurationCache;

        public CleanupConfigurationCache CleanupConfigurationCache => cleanupConfigurationCache ??= new CleanupConfigurationCache(this);
        public TargetCache<AzureAdScanningTarget> AzureAdScanningTargetCache { get; } = new TargetCache<AzureAdScanningTarget>(new AzureAdScanningTargetRepository().GetAll);
    }
}
