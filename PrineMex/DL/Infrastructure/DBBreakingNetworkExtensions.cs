/*
 * The calls of DB.Instance that the database upgrade makes on its one connection: each opens the
 * connection when it is closed, and those given retry run again (up to three attempts) when the
 * command failed because the connection broke.
 */
using System;
using System.Data;

namespace PrineMex.DL.Infrastructure
{
    /// <summary>
    /// Extension methods on DB that hand each call to the DB method of the same purpose;
    /// ExecuteScalarBreakingNetwork is the one that adds a retry loop of its own.
    /// </summary>
    public static class DBBreakingNetworkExtensions
    {
        /// <summary>
        /// This counts executions, not retries. With the count starting at 0, the command runs at
        /// most three times, and the third failure is rethrown.
        /// </summary>
        private const int MaxAttempts = 3;

        public static void OpenConnBreakingNetwork(this DB db, IDbConnection connection, object unused = null)
        {
            db.OpenConn(connection);
        }

        public static IDbConnection NewDbConnection(this DB db, int callerLine, string callerMember, string callerFile)
        {
            return db.NewDbConnection();
        }

        public static object ExecuteScalarBreakingNetwork(this DB db, IDbConnection connection, string sql, bool retry, params IDbDataParameter[] parameters)
        {
            // A fresh count of 0 is used here, so a caller that does not share a count across
            // commands gets the full three runs.
            int attempt = 0;
            return db.ExecuteScalarBreakingNetwork(connection, sql, ref attempt, retry, parameters);
        }

        /// <summary>
        /// The attempt count is passed by ref so a caller can spend one budget over several
        /// commands. At 1 on entry, one failure is retried. At 2, the first failure is rethrown.
        /// </summary>
        public static object ExecuteScalarBreakingNetwork(this DB db, IDbConnection connection, string sql, ref int attempt, bool retry, params IDbDataParameter[] parameters)
        {
            while (true)
            {
                try
                {
                    // A failure is retried only when retry is set, the connection is no longer
                    // open and the raised count stays below MaxAttempts. The count is raised only
                    // once the first two conditions hold. Any other failure passes the filter by,
                    // so the exception keeps its original stack.
                    return db.ExecuteScalar(connection, sql, parameters);
                }
                catch (Exception) when (retry && connection.State != ConnectionState.Open && ++attempt < MaxAttempts)
                {
                    // The broken connection is closed before the loop runs the command again.
                    connection.Close();
                }
            }
        }

        public static int ExecuteNonQueryBreakingNetwork(this DB db, IDbConnection connection, string sql, params IDbDataParameter[] parameters)
        {
            return db.ExecuteNonQuery(connection, sql, parameters);
        }

        public static DataTable ExecuteDataTableBreakingNetwork(this DB db, IDbConnection connection, string sql, params IDbDataParameter[] parameters)
        {
            return db.ExecuteDataset(connection, sql, parameters);
        }

        public static void ExecuteUpgradeQueryBreakingNetwork(this DB db, IDbConnection connection, string sql)
        {
            db.ExecuteNonQuery(connection, sql);
        }

        public static int GetUniqueKeyBreakingNetwork(this DB db, IDbConnection connection, string selectSql, string insertSql, params IDbDataParameter[] parameters)
        {
            return db.GetUniqueKey(connection, selectSql, insertSql, parameters);
        }

        /// <summary>
        /// Runs the insert and returns the identity it made.
        /// </summary>
        public static int ExecuteInsertBreakingNetwork(this DB db, IDbConnection connection, string sql, params IDbDataParameter[] parameters)
        {
            db.ExecuteNonQuery(connection, sql, parameters);
            // This runs on the same connection as the insert because @@IDENTITY gives the last
            // identity made in that session. If the session has made none, the NULL result makes
            // Convert.ToInt32 throw.
            return Convert.ToInt32(db.ExecuteScalar(connection, "SELECT @@IDENTITY"));
        }
    }
}
