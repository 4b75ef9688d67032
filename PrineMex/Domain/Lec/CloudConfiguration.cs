namespace PrineMex.Domain.Lec
{
    /// <summary>
    /// The link of this installation to the cloud service.
    /// </summary>
    public class CloudConfiguration
    {
        public bool CanSyncToCloud { get; set; }
    }
}
