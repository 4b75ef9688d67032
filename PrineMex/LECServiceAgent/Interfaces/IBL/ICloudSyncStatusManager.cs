namespace PrineMex.LECServiceAgent.Interfaces.IBL
{
    public interface ICloudSyncStatusManager
    {
    }
}
