/*
 * Declares the repository calls on scanning servers: read one server by name or all of them,
 * insert or update a server's settings, pick and read the mail server, stamp update dates, add a
 * default LDAP configuration and clear a server's queue. The data calls take an IDB and the
 * connection to run on. GetCurrentDateCondition and GetCurrentDateSql only hand back SQL text.
 */
using System.Data;
using PrineMex.Domain.Enums;
using PrineMex.Utilities.Data;

namespace PrineMex.DL.Infrastructure
{
    /// <summary>
    /// The service's own SQL on the scanning-server tables.
    /// </summary>
    public partial interface ISqlRepository
    {
        /// <summary>
        /// One server is looked up by its name, and the next call returns every server. Both hand
        /// the rows back as a DataTable.
        /// </summary>
        DataTable GetTsysAsServer(IDB db, IDbConnection connection, string serverName);
        DataTable GetTsysAsServers(IDB db, IDbConnection connection);
        void UpdateAsServer(IDB db, IDbConnection connection, string serverName, bool isDomain, string currentUser, string currentDomain, string currentDnsDomain, string startIpRange, string endIpRange, string serviceVersion);
        /// <summary>
        /// Unlike UpdateAsServer, the insert also takes the thread counts, the mail server flag and
        /// the asset radar mode with its is-default flag.
        /// </summary>
        void InsertAsServer(IDB db, IDbConnection connection, string serverName, string serviceVersion, int computerThreads, int ipScanThreads, int maxDeploymentThreads, bool isMailServer, bool isDomain, string currentUser, string currentDomain, string currentDnsDomain, string startIpRange, string endIpRange, AssetRadarMode assetRadarMode, bool assetRadarModeIsDefault);
        DataTable GetMailServer(IDB db, IDbConnection connection);
        void SetAsMailServer(IDB db, IDbConnection connection, string serverName);
        void UpdateAsServersUpdateDate(IDB db, IDbConnection connection);
        void AddDefaultLdapConfiguration(IDB db, IDbConnection connection, string serverName);
        void UpdateLdapConfigurationUpdateDate(IDB db, IDbConnection connection);
        void ClearQueueForServer(IDB db, IDbConnection connection, string serverName);
        /// <summary>
        /// This returns SQL text and runs no command, which is why it takes no IDB or connection.
        /// </summary>
        string GetCurrentDateCondition(int days);
        /// <summary>The SQL expression of the database's current time.</summary>
        string GetCurrentDateSql { get; }
        /// <summary>
        /// Unlike the other calls that take an IDB, this one is given no connection.
        /// </summary>
        void WriteServiceStatus(IDB db, string serverName, int totalProcessed);
    }
}
