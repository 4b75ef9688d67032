namespace PrineMex.LECServiceAgent.Interfaces.IBL
{
    public interface ICloudApiManager
    {
    }
}
