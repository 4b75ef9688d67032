using System.Collections.Generic;
using PrineMex.Domain.HyperV;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IBL.HyperV
{
    /// <summary>
    /// The virtual machines of Hyper-V hosts (tblHyperVGuest).
    /// </summary>
    public interface IHyperVGuestManager
    {
        /// <summary>The guests that are the given assets.</summary>
        List<HyperVGuest> GetHyperVGuestByGuestAssetId(List<int> assetIds, IDbContext dbContext);
        void RemoveByHyperVGuestId(int hyperVGuestId, IDbContext dbContext);
    }
}
