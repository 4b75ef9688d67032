/*
 * Lists and deletes the Windows cluster rows of tblWindowsCluster over the given context's
 * connection. GetAll renames WindowsClusterId to Id so the rows fill the domain type's Id.
 * RemoveAndSave deletes only the cluster row, while
 * WindowsClusterNodeManager.RemoveByWindowsClusterIdAndSave deletes the cluster's node rows.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PrineMex.IBL.WindowsCluster;
using PrineMex.Utilities;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;

namespace PrineMex.BL.WindowsCluster
{
    public class WindowsClusterManager : IWindowsClusterManager
    {
        private readonly IDB db;

        public WindowsClusterManager(IDB db)
        {
            this.db = db;
        }

        public List<Domain.WindowsCluster.WindowsCluster> GetAll(IDbContext dbContext)
        {
            using (DataTable table = db.ExecuteDataset(dbContext.Connection, "SELECT WindowsClusterId AS Id, Name FROM tblWindowsCluster"))
            {
                return Utils.DataTableToList<Domain.WindowsCluster.WindowsCluster>(table);
            }
        }

        public void RemoveAndSave(Domain.WindowsCluster.WindowsCluster windowsCluster, IDbContext dbContext)
        {
            db.ExecuteNonQuery(dbContext.Connection, "DELETE FROM tblWindowsCluster WHERE WindowsClusterId = @id", db.NewDBParameter("@id", windowsCluster.Id));
        }
    }
}
