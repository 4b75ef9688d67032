namespace PrineMex.IBL.Configuration
{
    public interface ICleanupConfigurationManager
    {
    }
}
