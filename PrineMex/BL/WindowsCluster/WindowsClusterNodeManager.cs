using System.Collections.Generic;
using System.Data;
using System.Linq;
using PrineMex.Domain.WindowsCluster;
using PrineMex.IBL.WindowsCluster;
using PrineMex.Utilities;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;

namespace PrineMex.BL.WindowsCluster
{
    /// <summary>
    /// The Windows clusters' nodes (tblWindowsClusterNode).
    /// </summary>
    public class WindowsClusterNodeManager : IWindowsClusterNodeManager
    {
        private readonly IDB db;

        public WindowsClusterNodeManager(IDB db)
        {
            this.db = db;
        }

        public List<WindowsClusterNode> GetAll(IDbContext dbContext)
        {
            using (DataTable table = db.ExecuteDataset(dbContext.Connection, "SELECT WindowsClusterNodeId AS Id, WindowsClusterId, AssetID AS AssetId FROM tblWindowsClusterNode"))
            {
                return Utils.DataTableToList<WindowsClusterNode>(table);
            }
        }

        public List<int> GetWindowsClusterNodeIdsByAssetIds(List<int> assetIds)
        {
            using (IDbConnection connection = db.NewDbConnection())
            using (DataTable table = db.ExecuteDataset(connection, $"SELECT WindowsClusterNodeId FROM tblWindowsClusterNode WHERE AssetID IN ({string.Join(",", assetIds)})"))
            {
                return table.Rows.Cast<DataRow>().Select(row => System.Convert.ToInt32(row[0])).ToList();
            }
        }

        public void UnlinkWindowsClusterNodesByAssetIds(List<int> assetIds, IDbContext dbContext)
        {
            db.ExecuteNonQuery(dbContext.Connection, $"UPDATE tblWindowsClusterNode SET AssetID = NULL WHERE AssetID IN ({string.Join(",", assetIds)})");
        }

        public void RemoveByWindowsClusterIdAndSave(int windowsClusterId, IDbContext dbContext)
        {
            db.ExecuteNonQuery(dbContext.Connection, "DELETE FROM tblWindowsClusterNode WHERE WindowsClusterId = @id", db.NewDBParameter("@id", windowsClusterId));
        }
    }
}
