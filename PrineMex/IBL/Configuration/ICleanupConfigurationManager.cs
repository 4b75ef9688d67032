/*
 * Declares rebuilding a named server's cleanup configuration and saving a changed one.
 */
using PrineMex.Domain;

namespace PrineMex.IBL.Configuration
{
    public interface ICleanupConfigurationManager
    {
        void ReCreateAndSaveCleanupConfiguration(string serverName);
        void UpdateAndSaveCleanupConfiguration(CleanupConfiguration configuration);
    }
}
