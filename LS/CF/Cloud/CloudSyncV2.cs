using LS.Controllers;
using LS.DAL;
using LS.Models.Cloud;

namespace LS.CF.Cloud
{
    /// <summary>The sync table of the link with the cloud site (LinkWithCloudSite/SyncV2.aspx).</summary>
    public static class CloudSyncV2
    {
        /// <summary>The link as it stands now, null where the installation is not linked.</summary>
        public static CloudConfiguration Load()
        {
            return new CloudConfigurationController(new CloudConfigurationRepository()).GetConfiguration("", false);
        }
    }
}
