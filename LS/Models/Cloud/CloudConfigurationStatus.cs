namespace LS.Models.Cloud
{
    /// <summary>The state of the link with a cloud site. The main master's script takes 5, 8 and 9 for errors.</summary>
    public enum CloudConfigurationStatus
    {
        Registered = 1,
        Aligned = 2,
        NotFullyConfigured = 5
    }
}
