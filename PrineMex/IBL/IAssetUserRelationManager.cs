using Ralvorix.EF.Toolkit;

namespace PrineMex.IBL
{
    /// <summary>
    /// The relations of assets to directory users (tblAssetUserRelations).
    /// </summary>
    public interface IAssetUserRelationManager
    {
        void RemoveBy(string username, string domain, IDbContext context);
    }
}
