using System.Collections.Generic;
using PrineMex.Domain;
using PrineMex.Domain.Scanning;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IBL
{
    /// <summary>
    /// The assets (tblAssets) as the scans find and update them, and when each of their sections
    /// was last scanned (TsysLastscan).
    /// </summary>
    public interface IAssetManager
    {
        Dictionary<int, SectionLastScan> GetLastScannedTimes(int assetId, IDbContext dbContext);
        Asset GetAsset(int assetId, IDbContext dbContext);
        Asset GetAssetByMacAddress(string macAddress, IDbContext dbContext);
        Asset GetAssetByAssetUnique(string assetUnique, IDbContext dbContext);
        Asset AddAndSaveHyperV(IDbContext dbContext, Asset asset, string manufacturer, string model);
        void UpdateAndSave(Asset asset, IDbContext dbContext);
    }
}
