namespace LS.Models.Cloud
{
    /// <summary>A link of this installation with a cloud site, as the scanning service keeps it.</summary>
    public partial class CloudConfiguration
    {
        public string ClientName { get; set; }
        public CloudConfigurationStatus Status { get; set; }
        public string FeedbackMessage { get; set; }
    }
}
