/*
 * Checks whether a SQL Server connection's own session is encrypted and logs a warning with the
 * database time when it is not. The server is asked about the connection passed in, not a new one,
 * so the answer holds for that session alone. Any error in the check is only logged at debug
 * level, so it never reaches the caller.
 */
using System;
using System.Data;
using PrineMex.DL.Infrastructure;
using PrineMex.Logging;
using PrineMex.Utilities;

namespace PrineMex.BL.Helper
{
    /// <summary>
    /// Warns when the connection to SQL Server is not encrypted; a Compact database has no
    /// connection to check.
    /// </summary>
    public class CipherManager
    {
        private readonly IDateTimeService dateTimeService;

        public CipherManager(IDateTimeService dateTimeService)
        {
            this.dateTimeService = dateTimeService;
        }

        public void CheckForWeakCiphers(IDbConnection connection, bool isSqlServer)
        {
            if (!isSqlServer)
            {
                return;
            }

            try
            {
                // @@SPID is the session of the given connection, and encrypt_option reads "TRUE"
                // or "FALSE" for it.
                object encrypted = DB.Instance.ExecuteScalar(connection, "SELECT encrypt_option FROM sys.dm_exec_connections WHERE session_id = @@SPID");

                // A DBNull or non-string result turns null under the cast and so counts as not
                // encrypted.
                if (!string.Equals(encrypted as string, "TRUE", StringComparison.OrdinalIgnoreCase))
                {
                    Logger.Warn($"The database connection is not encrypted ({dateTimeService.GetDatabaseDateTime():u})");
                }
            }
            catch (Exception exception)
            {
                Logger.DBG(exception, "Error during check for weak ciphers");
            }
        }
    }
}
