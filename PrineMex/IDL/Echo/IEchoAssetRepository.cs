using System;
using PrineMex.Domain.Echo;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IDL.Echo
{
    /// <summary>
    /// The agents known to this installation (tsysEchoAssets).
    /// </summary>
    public interface IEchoAssetRepository
    {
        EchoAsset FindById(Guid id, IDbContext dbContext);
        void UpdateAssetId(EchoAsset echoAsset, int assetId, IDbContext dbContext);
    }
}
