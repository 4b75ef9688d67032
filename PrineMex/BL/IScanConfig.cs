/*
 * Declares the core of the scan configuration, which its other parts extend: the server's identity
 * and database connection, the cached system tables, the local network ranges, the user and domain
 * context, the thread counts and the licence. Most members can be set, so one instance carries the
 * current values for the scanners and jobs that share it.
 */
using System.Collections.Generic;
using PrineMex.BL.DatabaseCache;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain;
using PrineMex.Utilities.License;

namespace PrineMex.BL
{
    /// <summary>
    /// The settings of this scanning server that the scanners and jobs share.
    /// </summary>
    public partial interface IScanConfig
    {
        string ThisServer { get; set; }
        string ConnectionString { get; set; }
        bool IsSqlServer { get; }
        string ServiceVersion { get; set; }
        string SiteId { get; set; }
        bool DisableScanQueue { get; set; }
        ISqlRepository SqlRepository { get; }
        TsysAsServersCache TsysAsServersCache { get; }
        TsysConfigCache TsysConfig { get; }
        /// <summary>
        /// Held around each use of LocalIpAddresses, a plain List with no locking of its own.
        /// </summary>
        object LockLocalIpAddresses { get; }
        List<Ipv4AndMask> LocalIpAddresses { get; }
        string StartIpRange { get; set; }
        string EndIpRange { get; set; }
        bool IsDomain { get; set; }
        string CurrentUser { get; set; }
        string CurrentDomain { get; set; }
        string CurrentDnsDomain { get; set; }
        int ListenPort { get; set; }
        int ComputerThreads { get; set; }
        int IpScanThreads { get; set; }
        int MaxDeploymentThreads { get; set; }
        int TotalProcessed { get; }
        LicenseCache LicenseCache { get; set; }
    }
}
