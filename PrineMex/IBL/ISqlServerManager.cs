using System.Collections.Generic;
using PrineMex.Domain.SQL_Server;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IBL
{
    /// <summary>
    /// The SQL Server instances found on assets, with their databases, services and cluster nodes.
    /// </summary>
    public interface ISqlServerManager
    {
        void SaveSqlServers(List<SqlServer> sqlServers, int assetId, bool removeMissing, IDbContext dbContext);
    }
}
