namespace LS.Models.Cloud
{
    /// <summary>What the pages show of the installation's link with a cloud site.</summary>
    public class CloudConfigOverview
    {
        public string SiteName { get; set; }
        public CloudConfigurationStatus Status { get; set; }
    }
}
