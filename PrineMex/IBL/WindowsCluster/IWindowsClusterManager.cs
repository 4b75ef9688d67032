/*
 * Lists all Windows clusters and removes one, saving the context; the type is fully qualified
 * because the namespace shares its name.
 */
using System.Collections.Generic;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IBL.WindowsCluster
{
    /// <summary>
    /// The Windows clusters (tblWindowsCluster).
    /// </summary>
    public interface IWindowsClusterManager
    {
        List<Domain.WindowsCluster.WindowsCluster> GetAll(IDbContext dbContext);
        void RemoveAndSave(Domain.WindowsCluster.WindowsCluster windowsCluster, IDbContext dbContext);
    }
}
