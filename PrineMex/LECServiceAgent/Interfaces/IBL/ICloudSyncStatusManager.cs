/*
 * Brings journal sync settings and installation details into line with a cloud configuration; the
 * Activity argument is optional and defaults to null.
 */
using System.Diagnostics;
using PrineMex.Domain.Lec;

namespace PrineMex.LECServiceAgent.Interfaces.IBL
{
    public interface ICloudSyncStatusManager
    {
        void AlignJournalSyncSettings(CloudConfiguration cloudConfiguration);
        void AlignInstallationDetails(CloudConfiguration cloudConfiguration, Activity activity = null);
    }
}
