using Ralvorix.EF.Toolkit;
using PrineMex.Domain.vCenter;

namespace PrineMex.IBL.Vmware
{
    /// <summary>
    /// Stores the data of a scanned ESXi host.
    /// </summary>
    public interface IEsxiManager
    {
        void SaveOrUpdateData(Esxi esxi, IDbContext dbContext);
    }
}
