using System.Data;

namespace PrineMex.IBL
{
    public interface IAssetRadarManager
    {
        void SyncInterfaces(IDbConnection connection, bool isNewInstall);
        /// <summary>Removes the devices that the server's asset radar hasn't seen for the days.</summary>
        void CleanOlderDevices(int maxDays, string serverName, Ralvorix.EF.Toolkit.IDbContext context);
    }
}
