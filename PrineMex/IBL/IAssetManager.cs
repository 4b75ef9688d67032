using System.Collections.Generic;
using PrineMex.Domain;
using PrineMex.Domain.Scanning;
using Ralvorix.EF.Toolkit;
using PrineMex.Utilities.BaseClasses;
using System;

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

        /// <summary>The server's assets that its asset radar found and last saw before the time, of the given types (any where none are given).</summary>
        List<Asset> GetAssetRadarAssetsNotLastSeen(DateTime lastSeenBefore, List<AssetTypes> assetTypes, string serverName, IDbContext dbContext);
        void Remove(List<int> assetIds, IDbContext dbContext);
        void RemoveBy(int assetId, IDbContext dbContext);
        /// <summary>The assets whose MAC is no recognition fingerprint yet (tblDeviceFingerPrint).</summary>
        IList<Asset> GetAssetsNotYetAddedToRecognition(IDbContext dbContext);
    }
}
