/*
 * The settings of this scanning server, filled at start from the config file (SetupScanConfig), the
 * database and the server row, and shared by the jobs and scanners (registered as itself and as
 * IScanConfig).
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using PrineMex.BL;
using PrineMex.BL.DatabaseCache;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain;
using PrineMex.Domain.Enums;
using PrineMex.Utilities;
using PrineMex.Domain.ResourceApi;
using PrineMex.Utilities.Credentials;
using PrineMex.Utilities.License;
using PrineMex.Utilities.Data;
using PrineMex.Utilities.Sql;

namespace PrineMex.Config
{
    public partial class ScanConfiguration : IScanConfig
    {
        /// <summary>
        /// Counter behind TotalProcessed. IncrementTotalProcessed raises it atomically with
        /// Interlocked, while ResetTotalProcessed and the getter use a plain write and a plain
        /// read.
        /// </summary>
        private int totalProcessed;

        /// <summary>
        /// The property initializers of every partial file of this class run before this body, so
        /// their caches and target repositories already exist here. Caches that are given this
        /// configuration receive the object while it is still being constructed.
        /// </summary>
        public ScanConfiguration()
        {
            SqlRepository = new SqlRepository();
            TsysAsServersCache = new TsysAsServersCache(this);
            TsysConfig = new TsysConfigCache();
        }

        public string ThisServer { get; set; }
        public string ConnectionString { get; set; }

        /// <summary>
        /// SQL Server unless the connection string names a Compact database file (.sdf).
        /// </summary>
        public bool IsSqlServer => !new SqlConnectionStringBuilder(ConnectionString ?? string.Empty).DataSource.Trim().EndsWith(".sdf", System.StringComparison.OrdinalIgnoreCase);

        public string ServiceVersion { get; set; }
        public string SiteId { get; set; }
        public bool ModeDebug { get; set; }
        public bool DisableAutoUpdate { get; set; }
        public bool EnableAutoUpdate { get; set; }
        public bool NoGCCollect { get; set; }
        public bool WaitForPendingFinalizers { get; set; }
        public bool WWWHeaders { get; set; }
        public bool ShowQueueStatus { get; set; }
        public bool DisableScanQueue { get; set; }
        public bool EnableServicePortOnHttp { get; set; }
        public bool UseCustomSSLCertificate { get; set; }
        public string CertificateThumbPrint { get; set; }
        public string CertificateHashAlgorithm { get; set; }
        public bool ScanServerIsVistaOrLater { get; set; }
        public int SqlServerVersion { get; set; }
        public string SqlServerVersionFull { get; set; }
        public SqlServerEngines SqlServerEngine { get; set; }
        public ISqlRepository SqlRepository { get; }
        /// <summary>
        /// Built in the constructor with this configuration and reloaded by Refresh.
        /// </summary>
        public TsysAsServersCache TsysAsServersCache { get; }
        public TsysConfigCache TsysConfig { get; }
        public object LockLocalIpAddresses { get; } = new object();
        /// <summary>
        /// This is a plain List, which is not safe for concurrent writes, so access across threads
        /// goes under LockLocalIpAddresses.
        /// </summary>
        public List<Ipv4AndMask> LocalIpAddresses { get; } = new List<Ipv4AndMask>();
        public string StartIpRange { get; set; }
        public string EndIpRange { get; set; }
        public string InterfaceName { get; set; }
        public bool IsDomain { get; set; }
        public string CurrentUser { get; set; }
        public string CurrentDomain { get; set; }
        public string CurrentDnsDomain { get; set; }
        public int ListenPort { get; set; }
        public int ComputerThreads { get; set; }
        public int IpScanThreads { get; set; }
        public int MaxDeploymentThreads { get; set; }
        public int TotalProcessed => totalProcessed;
        /// <summary>
        /// Stays null until it is assigned; while it is null or its status is not OK,
        /// ShouldStopAssetCreation returns true. BuildLicenseCache makes a new cache but does not
        /// assign it to this property.
        /// </summary>
        public LicenseCache LicenseCache { get; set; }
        public CredentialEncryption CredentialEncryption { get; private set; }
        public ExternalResource ExtendedDisplayData { get; private set; }
        /// <summary>
        /// LastScannedEvents, LastScannedUptimes and TsysOsList stay null until their Init methods
        /// run. Each Init replaces its dictionary with an empty one, which drops every cached
        /// entry.
        /// </summary>
        public ConcurrentDictionary<int, DateTime> LastScannedEvents { get; private set; }
        public ConcurrentDictionary<int, DateTime> LastScannedUptimes { get; private set; }
        public ConcurrentDictionary<string, int> TsysOsList { get; private set; }

        public LicenseCache BuildLicenseCache()
        {
            return new LicenseCache();
        }

        public void InitCredentialEncryption(IDbConnection connection, IDB db)
        {
            CredentialEncryption = new CredentialEncryption();
        }

        /// <summary>
        /// Starts the per-asset caches of the event log and uptime scans and of the OS codes empty;
        /// the scans fill them.
        /// </summary>
        public void InitLastScannedEvents(IDbConnection connection, IDB db)
        {
            LastScannedEvents = new ConcurrentDictionary<int, DateTime>();
        }

        public void InitLastScannedUptimes(IDbConnection connection, IDB db)
        {
            LastScannedUptimes = new ConcurrentDictionary<int, DateTime>();
        }

        public void InitTsysOsList(IDbConnection connection, IDB db)
        {
            // Keys are compared ignoring case under the invariant culture, so "Windows 10" and
            // "WINDOWS 10" are one entry.
            TsysOsList = new ConcurrentDictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
        }

        public void CacheExtendedDisplays(ExternalResource extendedDisplayData, bool force, bool log)
        {
            ExtendedDisplayData = extendedDisplayData;
        }

        /// <summary>
        /// True while the database holds no finished first run.
        /// </summary>
        public bool IsNewInstall { get; set; }

        /// <summary>
        /// Reads the config row; run after the database upgrade.
        /// </summary>
        public void InitDatabase(IDbConnection connection, IDB db)
        {
            // Reloads only the config row; IsNewInstall is set by UpdateInstallationMode, not
            // here.
            TsysConfig.Update(connection);
        }

        public void UpdateInstallationMode(IDbConnection connection, IDB db)
        {
            TsysConfig.Update(connection);
            // A missing config row and a null FirstRun both count as a new install.
            IsNewInstall = TsysConfig.Config?.FirstRun ?? true;
        }

        /// <summary>
        /// Reloads the cached rows of the database, the performance scanning targets among them.
        /// </summary>
        public void Refresh(IDbConnection connection, IDB db, IDateTimeService dateTimeService)
        {
            // Each database cache reloads over the given connection, and the credentials load
            // through db. The three target caches reload through the repository GetAll each was
            // built with, not through this connection.
            TsysConfig.Update(connection);
            TsysAsServersCache.Update(connection);
            TsysWaitTime.Update(connection);
            CredentialManager.Load(connection, db);
            PerformanceCounterTargetsCache.ForceUpdate();
            ChromeOsScanningTargetCache.ForceUpdate();
            VMwareWorkspaceOneUemScanningTargetCache.ForceUpdate();
        }

        public void ResetTotalProcessed()
        {
            totalProcessed = 0;
        }

        public void IncrementTotalProcessed()
        {
            // Atomic, so scanner threads that count at the same time each add one.
            System.Threading.Interlocked.Increment(ref totalProcessed);
        }
    }
}
