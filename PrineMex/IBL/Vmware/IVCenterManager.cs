using Ralvorix.EF.Toolkit;
using PrineMex.Domain.vCenter;

namespace PrineMex.IBL.Vmware
{
    /// <summary>
    /// Stores the data of a scanned vCenter.
    /// </summary>
    public interface IVCenterManager
    {
        void SaveOrUpdateData(VCenter vCenter, IDbContext dbContext);
    }
}
