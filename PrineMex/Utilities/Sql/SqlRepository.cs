/*
 * The SQL of the scanning-server row (tsysASServers), its LDAP configuration row, the scan queue
 * table and the update stamps that tell the other programs a table changed (tsysUpdateDates).
 */
using System.Data;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain.Enums;
using PrineMex.Utilities.Data;

namespace PrineMex.Utilities.Sql
{
    public partial class SqlRepository : ISqlRepository
    {
        /// <summary>
        /// Returns every column of the named server's row; a name that isn't stored gives no rows.
        /// </summary>
        public DataTable GetTsysAsServer(IDB db, IDbConnection connection, string serverName)
        {
            return db.ExecuteDataset(connection, "SELECT * FROM tsysASServers WHERE Servername = @servername", db.NewDBParameter("@servername", serverName));
        }

        /// <summary>
        /// COUNT(1) always returns one row, so the result is 0 rather than null when no cloud
        /// configuration is stored.
        /// </summary>
        public int GetCloudConfigurationCount(IDB db, IDbConnection connection)
        {
            return System.Convert.ToInt32(db.ExecuteScalar(connection, "SELECT COUNT(1) FROM tblCloudConfiguration"));
        }

        /// <summary>
        /// Returns every server row, unfiltered, with all columns.
        /// </summary>
        public DataTable GetTsysAsServers(IDB db, IDbConnection connection)
        {
            return db.ExecuteDataset(connection, "SELECT * FROM tsysASServers");
        }

        public void UpdateAsServer(IDB db, IDbConnection connection, string serverName, bool isDomain, string currentUser, string currentDomain, string currentDnsDomain, string startIpRange, string endIpRange, string serviceVersion)
        {
            // Refreshes the identity and IP range columns and sets LastStart from the database
            // clock; the thread counts, the mail server flag and the asset radar settings stay as
            // they are, and an unknown server name updates nothing.
            db.ExecuteNonQuery(connection, "UPDATE tsysASServers SET IsDomain = @isdomain, CurrentUser = @currentuser, CurrentDomain = @currentdomain, CurrentDnsDomain = @currentdnsdomain, StartIpRange = @startiprange, EndIpRange = @endiprange, Version = @version, LastStart = GETDATE() WHERE Servername = @servername",
                db.NewDBParameter("@isdomain", isDomain), db.NewDBParameter("@currentuser", currentUser), db.NewDBParameter("@currentdomain", currentDomain),
                db.NewDBParameter("@currentdnsdomain", currentDnsDomain), db.NewDBParameter("@startiprange", startIpRange), db.NewDBParameter("@endiprange", endIpRange),
                db.NewDBParameter("@version", serviceVersion), db.NewDBParameter("@servername", serverName));
        }

        public void InsertAsServer(IDB db, IDbConnection connection, string serverName, string serviceVersion, int computerThreads, int ipScanThreads, int maxDeploymentThreads, bool isMailServer, bool isDomain, string currentUser, string currentDomain, string currentDnsDomain, string startIpRange, string endIpRange, AssetRadarMode assetRadarMode, bool assetRadarModeIsDefault)
        {
            // Listenport is written as the fixed 9524, and the asset radar mode is stored as its
            // enum's integer value.
            db.ExecuteNonQuery(connection, "INSERT INTO tsysASServers (Servername, Version, ConcurrentThreads, IPScanThreads, MaxDeploymentThreads, Listenport, Mailserver, IsDomain, CurrentUser, CurrentDomain, CurrentDnsDomain, StartIpRange, EndIpRange, IsAssetRadarEnabled, AssetRadarModeIsDefault, LastStart) VALUES (@servername, @version, @threads, @ipthreads, @deploymentthreads, 9524, @mailserver, @isdomain, @currentuser, @currentdomain, @currentdnsdomain, @startiprange, @endiprange, @assetradar, @assetradardefault, GETDATE())",
                db.NewDBParameter("@servername", serverName), db.NewDBParameter("@version", serviceVersion), db.NewDBParameter("@threads", computerThreads),
                db.NewDBParameter("@ipthreads", ipScanThreads), db.NewDBParameter("@deploymentthreads", maxDeploymentThreads), db.NewDBParameter("@mailserver", isMailServer),
                db.NewDBParameter("@isdomain", isDomain), db.NewDBParameter("@currentuser", currentUser), db.NewDBParameter("@currentdomain", currentDomain),
                db.NewDBParameter("@currentdnsdomain", currentDnsDomain), db.NewDBParameter("@startiprange", startIpRange), db.NewDBParameter("@endiprange", endIpRange),
                db.NewDBParameter("@assetradar", (int)assetRadarMode), db.NewDBParameter("@assetradardefault", assetRadarModeIsDefault));
        }

        public DataTable GetMailServer(IDB db, IDbConnection connection)
        {
            // Returns every row with Mailserver = 1; SetAsMailServer leaves at most one such row.
            return db.ExecuteDataset(connection, "SELECT Servername FROM tsysASServers WHERE Mailserver = 1");
        }

        public void SetAsMailServer(IDB db, IDbConnection connection, string serverName)
        {
            // One statement sets the named server to 1 and every other row to 0; a name that
            // matches no row clears the flag everywhere.
            db.ExecuteNonQuery(connection, "UPDATE tsysASServers SET Mailserver = CASE WHEN Servername = @servername THEN 1 ELSE 0 END", db.NewDBParameter("@servername", serverName));
        }

        public void UpdateAsServersUpdateDate(IDB db, IDbConnection connection)
        {
            // Stamps the tsysASServers entry in tsysUpdateDates so that other programs see the
            // table has changed.
            Stamp(db, connection, "tsysASServers");
        }

        public void AddDefaultLdapConfiguration(IDB db, IDbConnection connection, string serverName)
        {
            // Only Servername is given; the other columns take whatever the table supplies.
            db.ExecuteNonQuery(connection, "INSERT INTO tsysLdapConfig (Servername) VALUES (@servername)", db.NewDBParameter("@servername", serverName));
        }

        /// <summary>
        /// Stamps tsysLdapConfig's entry, the same way UpdateAsServersUpdateDate stamps
        /// tsysASServers.
        /// </summary>
        public void UpdateLdapConfigurationUpdateDate(IDB db, IDbConnection connection)
        {
            Stamp(db, connection, "tsysLdapConfig");
        }

        public void ClearQueueForServer(IDB db, IDbConnection connection, string serverName)
        {
            // The server's queued scans are deleted first and ClearQueue then goes back to 0, so
            // the flag is reset only once the delete has run without throwing.
            db.ExecuteNonQuery(connection, "DELETE FROM tsysCurrentScans WHERE scanserver = @servername", db.NewDBParameter("@servername", serverName));
            db.ExecuteNonQuery(connection, "UPDATE tsysASServers SET ClearQueue = 0 WHERE Servername = @servername", db.NewDBParameter("@servername", serverName));
        }

        public string GetCurrentDateCondition(int days)
        {
            // The number is written into the SQL text: GetCurrentDateCondition(-7) gives
            // DATEADD(day, -7, GETDATE()), seven days before the database server's current time.
            return $"DATEADD(day, {days}, GETDATE())";
        }

        /// <summary>
        /// The database clock expression to splice into queries, the same one
        /// GetCurrentDateCondition uses.
        /// </summary>
        public string GetCurrentDateSql => "GETDATE()";

        /// <summary>
        /// The heartbeat of this server: the time of its last status (LastStatus, which the server options read,
        /// Lastupdate, which the asset radar, scanning queue and first-run pages read, and ServiceLastPolled, which the
        /// cloud link pages read) and the items it processed.
        /// </summary>
        public void WriteServiceStatus(IDB db, string serverName, int totalProcessed)
        {
            // This overload takes no connection, so the call goes through IDB's own connection
            // handling; GETDATE() is evaluated once per statement, so the three columns hold the
            // same time.
            db.ExecuteNonQuery("UPDATE tsysASServers SET LastStatus = GETDATE(), Lastupdate = GETDATE(), ServiceLastPolled = GETDATE(), TotalProcessed = @totalprocessed WHERE Servername = @servername",
                db.NewDBParameter("@totalprocessed", totalProcessed), db.NewDBParameter("@servername", serverName));
        }

        private static void Stamp(IDB db, IDbConnection connection, string table)
        {
            // A table name with no row in tsysUpdateDates updates nothing and raises no error.
            db.ExecuteNonQuery(connection, "UPDATE tsysUpdateDates SET UpdateDate = GETDATE() WHERE TableName = @table", db.NewDBParameter("@table", table));
        }
    }
}
