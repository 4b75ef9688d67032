using PrineMex.DL;
using System.Collections.Generic;
using PrineMex.Domain;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IDL
{
    public interface IAssetRepository
    {
        Asset AddOrUpdateAndSave(Asset asset, DatabaseContext context);
        bool DoAnyLsAgentWindowsAssetsExist(DatabaseContext context);
        IEnumerable<Asset> GetAssetByIdsAndScanServer(List<int> assetIds, string scanServer, IDbContext context);
        IEnumerable<Asset> GetAssetsFromGroup(int assetGroupId, IDbContext context);
    }
}
