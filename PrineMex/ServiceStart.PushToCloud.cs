/*
 * The part of ServiceStart that watches the push to the cloud of an installation in ActiveSlave
 * mode: ten minutes after the start (unless the service stops first) it warns when the
 * installation's cloud configuration does not let it sync.
 */
using System;
using PrineMex.Domain;
using PrineMex.Domain.Lec;
using PrineMex.Logging;
using PrineMex.Utilities.PrineMexLifetime;

internal sealed partial class ServiceStart
{
    private void MonitorPushToCloudAfter10Minutes()
    {
        if (PrineMexLifetime.Token.WaitHandle.WaitOne(TimeSpan.FromMinutes(10)))
        {
            return;
        }

        CloudConfiguration cloudConfiguration = cloudApiManager.GetCloudConfiguration(ScanConfig.ThisServer);

        if (cloudConfiguration == null || !cloudConfiguration.CanSyncToCloud)
        {
            Logger.Warn($"Push to {Constants.CloudAbbreviation} is not running 10 minutes after the start");
        }
    }
}
