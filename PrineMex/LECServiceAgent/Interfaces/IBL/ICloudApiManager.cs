/*
 * Gets a scanning server's cloud configuration by name and saves or updates any newer credentials
 * for it.
 */
using PrineMex.Domain.Lec;

namespace PrineMex.LECServiceAgent.Interfaces.IBL
{
    public interface ICloudApiManager
    {
        CloudConfiguration GetCloudConfiguration(string serverName);
        void CheckIfNewCredentialsAreAvailableAndSaveOrUpdate(CloudConfiguration cloudConfiguration);
    }
}
