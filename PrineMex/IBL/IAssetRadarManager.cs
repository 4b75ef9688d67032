using System.Data;

namespace PrineMex.IBL
{
    public interface IAssetRadarManager
    {
        void SyncInterfaces(IDbConnection connection, bool isNewInstall);
    }
}
