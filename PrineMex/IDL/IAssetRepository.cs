using PrineMex.DL;
using PrineMex.Domain;

namespace PrineMex.IDL
{
    public interface IAssetRepository
    {
        Asset AddOrUpdateAndSave(Asset asset, DatabaseContext context);
        bool DoAnyLsAgentWindowsAssetsExist(DatabaseContext context);
    }
}
