/*
 * Unlinks this scan server from the cloud when a cloud configuration exists for it. Execute only
 * writes a log entry when none is returned; otherwise it calls Unlink and logs success or failure
 * from its boolean result.
 */
using PrineMex.BL;
using PrineMex.LECServiceAgent.Interfaces.IBL;
using PrineMex.Logging;
using System;

namespace PrineMex.UpgradeActions
{
    public class PerformUnlinkCloudInstallationWithoutDataDeletion : IPerformUnlinkCloudInstallationWithoutDataDeletion, IUpgradeAction
    {
        private readonly ICloudApiManager cloudApiManager;
        private readonly ICloudUnlinkingManager cloudUnlinkingManager;
        private readonly IScanConfig scanConfig;

        public PerformUnlinkCloudInstallationWithoutDataDeletion(
            ICloudApiManager cloudApiManager,
            ICloudUnlinkingManager cloudUnlinkingManager,
            IScanConfig scanConfig)
        {
            this.cloudApiManager = cloudApiManager ?? throw new ArgumentNullException("cloudApiManager");
            this.cloudUnlinkingManager = cloudUnlinkingManager ?? throw new ArgumentNullException("cloudUnlinkingManager");
            this.scanConfig = scanConfig ?? throw new ArgumentNullException("scanConfig");
        }

        public void Execute(string version)
        {
            // A null configuration means there is nothing to unlink, so only the log entry is
            // written.
            if (cloudApiManager.GetCloudConfiguration(scanConfig.ThisServer) == null)
            {
                Logger.AlwaysLogSection(
                    LogSection.UPGRADE_1203,
                    LogLevel.INFO,
                    $"Upgraded from version {version} to {scanConfig.ServiceVersion} - current scan server has no active cloud configuration");
            }
            else
            {
                Logger.AlwaysLogSection(
                    LogSection.UPGRADE_1203, 
                    LogLevel.INFO, 
                    $"Upgraded from version {version} to {scanConfig.ServiceVersion} with existing cloud installation - going to unlink the installation");
                // The result is only logged; a false result neither throws nor stops the upgrade.
                bool res = cloudUnlinkingManager.Unlink(scanConfig.ThisServer);
                Logger.AlwaysLogSection(LogSection.UPGRADE_1203, LogLevel.INFO, res ? $"Unlinking after upgrade from version {version} to {scanConfig.ServiceVersion} successful." : $"Unlinking after upgrade from version {version} to {scanConfig.ServiceVersion} failed.");
            }
        }
    }
}
