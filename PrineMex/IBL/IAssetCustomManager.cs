/*
 * Sets the custom state of one asset or of a list of assets, and reads an asset's custom row by
 * its asset id.
 */
using PrineMex.Domain;
using PrineMex.Domain.Enums;
using Ralvorix.EF.Toolkit;
using System.Collections.Generic;

namespace PrineMex.IBL
{
    /// <summary>
    /// The custom fields and state of assets (tblAssetCustom).
    /// </summary>
    public interface IAssetCustomManager
    {
        void SetAssetCustomState(int assetId, AssetCustomStateEnum state, IDbContext dbContext);
        AssetCustom GetAssetCustomByAssetId(int assetId, IDbContext dbContext);

        /// <summary>
        /// Overload of the setter above that takes a list of asset ids instead of one.
        /// </summary>
        void SetAssetCustomState(List<int> assetIds, AssetCustomStateEnum state, IDbContext dbContext);
    }
}
