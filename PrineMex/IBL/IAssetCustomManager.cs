using System.Collections.Generic;
using PrineMex.Domain.Enums;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IBL
{
    /// <summary>
    /// The custom fields and state of assets (tblAssetCustom).
    /// </summary>
    public interface IAssetCustomManager
    {
        void SetAssetCustomState(List<int> assetIds, AssetCustomStateEnum state, IDbContext dbContext);
    }
}
