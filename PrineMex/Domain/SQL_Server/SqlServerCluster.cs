/*
 * The cluster that a SqlServer instance belongs to: its name and the nodes in it.
 */
using System.Collections.Generic;

namespace PrineMex.Domain.SQL_Server
{
    public class SqlServerCluster
    {
        public string Name { get; set; }
        public List<SqlServerClusterNode> ClusterNodes { get; } = new List<SqlServerClusterNode>();
    }
}
