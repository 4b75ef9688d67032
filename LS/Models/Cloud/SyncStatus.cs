namespace LS.Models.Cloud
{
    /// <summary>How the installation's sync with its cloud site stands, as the link's pages show it.</summary>
    public enum SyncStatus
    {
        Ok,
        InitialPush,
        Error,
        Unlinking
    }
}
