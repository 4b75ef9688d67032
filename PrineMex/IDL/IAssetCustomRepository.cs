using PrineMex.Domain;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IDL
{
    public interface IAssetCustomRepository
    {
        /// <summary>
        /// The asset's custom fields, or null when it has no row.
        /// </summary>
        AssetCustom GetByAssetId(int assetId, IDbContext context);
        void UpdateAndSave(AssetCustom assetCustom, IDbContext context);
    }
}
