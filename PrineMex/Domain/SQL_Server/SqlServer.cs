using System.Collections.Generic;

namespace PrineMex.Domain.SQL_Server
{
    /// <summary>
    /// A SQL Server instance found on a scanned computer (tblSqlServers), with its cluster,
    /// databases and services. Two instances of the same name are the same instance.
    /// </summary>
    public class SqlServer
    {
        public string Name { get; set; }
        public string Edition { get; set; }
        public string Version { get; set; }
        public int? SpLevel { get; set; }
        public SqlServerCluster Cluster { get; set; }
        public List<SqlServerDatabase> Databases { get; } = new List<SqlServerDatabase>();
        public List<SqlServerService> Services { get; } = new List<SqlServerService>();

        public override bool Equals(object obj) => obj is SqlServer other && string.Equals(Name, other.Name, System.StringComparison.OrdinalIgnoreCase);

        public override int GetHashCode() => (Name ?? string.Empty).ToLowerInvariant().GetHashCode();
    }
}
