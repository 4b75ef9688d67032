using PrineMex.DL;
using System.Collections.Generic;
using System.Net;
using PrineMex.Domain;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IDL
{
    public interface IAssetRepository
    {
        Asset AddOrUpdateAndSave(Asset asset, DatabaseContext context);
        bool DoAnyLsAgentWindowsAssetsExist(DatabaseContext context);
        IEnumerable<Asset> GetAssetByIdsAndScanServer(List<int> assetIds, string scanServer, IDbContext context);
        /// <summary>
        /// The addresses of the assets whose address lies from start to end.
        /// </summary>
        IEnumerable<string> GetIpAddressOfAssetsWithinIpRange(IPAddress start, IPAddress end, IDbContext context);
        IEnumerable<string> GetIpAddressOfAssetsWithinIpRange(string start, string end, IDbContext context);
        IEnumerable<Asset> GetAssetsFromGroup(int assetGroupId, IDbContext context);
        /// <summary>
        /// The asset of the unique key, or null.
        /// </summary>
        Asset GetAssetByAssetUnique(string assetUnique);
        /// <summary>
        /// Saves the asset's type, OS name, version, build number and time of change.
        /// </summary>
        void UpdateAndSave(Asset asset);
        /// <summary>
        /// The assets whose MAC recognition knows (tblDeviceRecognition).
        /// </summary>
        List<Asset> GetAssetsWithDeviceRecognition(IDbContext context);
    }
}
