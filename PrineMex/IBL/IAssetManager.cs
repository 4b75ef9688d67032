using System;
using System.Collections.Generic;
using PrineMex.Domain;
using PrineMex.Utilities.BaseClasses;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IBL
{
    /// <summary>
    /// The assets (tblAssets).
    /// </summary>
    public interface IAssetManager
    {
        /// <summary>The server's assets that its asset radar found and last saw before the time, of the given types (any where none are given).</summary>
        List<Asset> GetAssetRadarAssetsNotLastSeen(DateTime lastSeenBefore, List<AssetTypes> assetTypes, string serverName, IDbContext dbContext);
        void Remove(List<int> assetIds, IDbContext dbContext);
        void RemoveBy(int assetId, IDbContext dbContext);
        /// <summary>The assets whose MAC is no recognition fingerprint yet (tblDeviceFingerPrint).</summary>
        IList<Asset> GetAssetsNotYetAddedToRecognition(IDbContext dbContext);
    }
}
