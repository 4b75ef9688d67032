namespace PrineMex.IBL.Configuration
{
    public interface ICleanupConfigurationManager
    {
        void ReCreateAndSaveCleanupConfiguration(string serverName);
    }
}
