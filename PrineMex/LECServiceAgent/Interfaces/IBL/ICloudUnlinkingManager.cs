namespace PrineMex.LECServiceAgent.Interfaces.IBL
{
    /// <summary>
    /// Unlinks a scanning server from the cloud, keeping the data it sent; true when the cloud
    /// confirmed it.
    /// </summary>
    public interface ICloudUnlinkingManager
    {
        bool Unlink(string serverName);
    }
}
