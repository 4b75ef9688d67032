/*
 * Pushes this server's installation details to the cloud platform on a repeating schedule and once
 * at service start. The constructor sets the interval and resolves the shared scan configuration.
 * Execute then looks up the server's cloud configuration and aligns details only when it is
 * linked.
 */
using PrineMex.Domain.Lec;
using PrineMex.Domain.Lec.Enums;
using PrineMex.LECServiceAgent.Interfaces.IBL;
using PrineMex.Logging;
using PrineMex.Utilities;
using PrineMex.Utilities.Jobs;
using System;

namespace PrineMex.BL.Jobs
{
    public class AlignCloudInstallationDetailsJob : JobDefinition
    {
        private readonly ICloudApiManager cloudApiManager;
        private readonly ICloudSyncStatusManager cloudSyncStatusManager;
        public static PrineMex.Config.ScanConfiguration ScanConfig;

        public AlignCloudInstallationDetailsJob(ICloudApiManager cloudApiManager, ICloudSyncStatusManager cloudSyncStatusManager)
            //Always run on startup of service : runOnServiceStart = true.
            : base(TimeSpan.FromHours(ConfigurationReader.GetIntSetting("AlignCloudInstallationDetailsJobInHours", 24, 1)), runOnServiceStart: true)
        {
            this.cloudApiManager = cloudApiManager ?? throw new ArgumentNullException(nameof(cloudApiManager));
            this.cloudSyncStatusManager = cloudSyncStatusManager ?? throw new ArgumentNullException(nameof(cloudSyncStatusManager));
            // ScanConfig is static, so every new instance replaces the value that Execute reads.
            ScanConfig = PrineMex.DiContainer.GetInstance<PrineMex.Config.ScanConfiguration>();
        }
        public override void Execute(JobExecutionResultEventArgs e)
        {
            // This lookup runs outside the try below, so its exceptions reach the caller unlogged.
            CloudConfiguration cloudConfiguration = cloudApiManager.GetCloudConfiguration(ScanConfig.ThisServer);
            // A null configuration or any other status skips the run without logging.
            if (cloudConfiguration != null && (cloudConfiguration.Status == CloudConfigurationStatus.Registered || cloudConfiguration.Status == CloudConfigurationStatus.Aligned))
            {
                try
                {
                    cloudSyncStatusManager.AlignInstallationDetails(cloudConfiguration, null);
                }
                catch (Exception ex)
                {
                    // Alignment failures are logged and not rethrown.
                    Logger.Error("Error aligning cloud installation details", ex);
                }
            }
        }
    }
}
