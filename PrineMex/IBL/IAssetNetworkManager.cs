using Ralvorix.EF.Toolkit;

namespace PrineMex.IBL
{
    /// <summary>
    /// The network side of assets: which of an asset's MACs belongs to an address.
    /// </summary>
    public interface IAssetNetworkManager
    {
        string GetMacAddress(int assetId, string ipAddress, IDbContext dbContext);
    }
}
