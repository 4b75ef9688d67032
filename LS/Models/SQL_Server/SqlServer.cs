using System.Collections.Generic;

namespace LS.Models.SQL_Server
{
    /// <summary>A SQL Server instance on an asset (tblSqlServers) with its services, databases and cluster.</summary>
    public class SqlServer
    {
        public int SqlServerId;
        public string ServiceName;
        public string InstanceName;
        public string InstanceId;
        public string SkuName;
        public string DisplayVersion;
        public string Version;
        public string FileVersion;
        public int? SpLevel;
        public int? IsWow64;
        public string LanguageName;
        public string InstallPath;
        public string DataPath;
        public int? Authentication;
        public bool IsClustered;
        public SqlServerCluster Cluster;
        public List<SqlServerService> Services = new List<SqlServerService>();
        public List<SqlDatabase> Databases = new List<SqlDatabase>();
    }

    /// <summary>The failover cluster of a clustered instance, with its nodes (tblSqlServerClusterNodes).</summary>
    public class SqlServerCluster
    {
        public string Name;
        public List<SqlServerClusterNode> ClusterNodes = new List<SqlServerClusterNode>();
    }

    /// <summary>A node of the cluster, and the asset of that name where there is one.</summary>
    public class SqlServerClusterNode
    {
        public string Name;
        public int? LinkedAssetId;
    }

    /// <summary>A Windows service of the instance (tblSqlServerServices).</summary>
    public class SqlServerService
    {
        public string Name;
        public SqlServiceStartupType? StartupType;
        public SqlServiceState? State;
    }

    public enum SqlServiceStartupType
    {
        Boot, System, Automatic, Manual, Disabled
    }

    public enum SqlServiceState
    {
        Stopped, StartPending, StopPending, Running, ContinuePending, PausePending, Paused
    }

    /// <summary>A database of the instance (tblSqlDatabases), its sizes in KB.</summary>
    public class SqlDatabase
    {
        public string Name;
        public decimal? DataFilesSizeKb;
        public decimal? LogFilesSizeKb;
        public decimal? LogFilesUsedSizeKb;
    }
}
