/*
 * Creates and removes assets' MAC addresses, looks assets up by address, and marks a set of
 * addresses as last seen by a scan type.
 */
using System.Collections.Generic;
using Ralvorix.EF.Toolkit;
using PrineMex.Domain.Enums;

namespace PrineMex.IBL
{
    /// <summary>
    /// The MAC addresses stored for assets.
    /// </summary>
    public interface IAssetMacAddressManager
    {
        void RemoveMacAddressesForAssetId(int assetId, IDbContext dbContext);
        void MarkLastSeenByScanType(List<string> macAddresses, ScannedBy scannedBy, bool lastChanged, IDbContext dbContext);
        /// <summary>
        /// Returns the asset ids as a list, so the caller must handle zero or several matches.
        /// </summary>
        List<int> GetAllAssetIdsByMacAddress(string macAddress, IDbContext dbContext);
        void CreateMacAddress(PrineMex.Domain.AssetMacAddress macAddress, ScannedBy scannedBy, IDbContext dbContext);
    }
}
