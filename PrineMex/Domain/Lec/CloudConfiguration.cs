using PrineMex.Domain.Lec.Enums;

namespace PrineMex.Domain.Lec
{
    /// <summary>
    /// The link of this installation to the cloud service.
    /// </summary>
    public class CloudConfiguration
    {
        public CloudConfigurationStatus Status { get; set; }
        public bool CanSyncToCloud { get; set; }
    }
}
