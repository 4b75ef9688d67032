/*
 * Works on a raw IDbConnection: checks whether metrics are allowed and adjusts the web-server type
 * on new installs.
 */
using System.Data;

namespace PrineMex.IBL.Privacy
{
    public interface IPrivacyManager
    {
        bool AllowsMetrics(IDbConnection connection);
        void FixWebServerTypeForSmartInstall(bool isNewInstall, IDbConnection connection);
    }
}
