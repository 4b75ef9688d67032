namespace LS.Models.Cloud
{
    /// <summary>What the pages show of the installation's link with a cloud site.</summary>
    public class CloudConfigOverview
    {
        public string SiteName { get; set; }
        public SyncStatus Status { get; set; }
        public string InstallationName { get; set; }
        public string SyncServer { get; set; }
        /// <summary>True while the sync server's service polls.</summary>
        public bool SyncServerStatus { get; set; }
        /// <summary>The cloud's web site, whose pages the site's link opens.</summary>
        public string WebsiteUrl { get; set; }

        public string SiteUrl
        {
            get { return General.GetCloudLink(SiteName, null); }
        }
    }
}
