using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Web;
using System.Web.Caching;

namespace LS
{
    /// <summary>
    /// The web console's data layer: SQL Server, or the embedded SQL Server Compact database
    /// (<see cref="Global.IsSqlServer"/>, set from the connection string by <see cref="Global.SetDatabaseInfo"/>).
    /// </summary>
    public static partial class DB
    {
        public static IDbConnection Connect()
        {
            string connectionString = Global.ConnectionStrings["ralvorixdb"].ConnectionString;
            IDbConnection connection = Global.IsSqlServer ? new SqlConnection(connectionString) : (IDbConnection)new SqlCeConnection(connectionString);
            connection.Open();
            return connection;
        }

        public static IDbDataParameter NewDBParameter(string name, object value)
        {
            if (Global.IsSqlServer) return new SqlParameter(name, value ?? DBNull.Value);
            return new SqlCeParameter(name, value ?? DBNull.Value);
        }

        public static DataTable ExecuteDataset(string sql, params IDbDataParameter[] parameters)
        {
            return ExecuteDataset(sql, true, parameters);
        }

        /// <summary>Runs <paramref name="sql"/> and returns its rows. Where it fails, the error is logged and,
        /// unless <paramref name="raiseError"/> is set, an empty table is returned.</summary>
        public static DataTable ExecuteDataset(string sql, bool raiseError, params IDbDataParameter[] parameters)
        {
            return Execute(sql, raiseError, CommandType.Text, parameters, ReadTable) ?? new DataTable();
        }

        public static object ExecuteScalar(string sql, params IDbDataParameter[] parameters)
        {
            return ExecuteScalar(sql, true, parameters);
        }

        public static object ExecuteScalar(string sql, bool raiseError, params IDbDataParameter[] parameters)
        {
            return Execute(sql, raiseError, CommandType.Text, parameters, command => command.ExecuteScalar());
        }

        public static int ExecuteNonQuery(string sql, params IDbDataParameter[] parameters)
        {
            return Execute(sql, true, CommandType.Text, parameters, command => command.ExecuteNonQuery());
        }

        /// <summary>Runs a stored database object (view or procedure) by name. The Compact database has none:
        /// there their query text is kept in tsysDBObjects.</summary>
        public static DataTable ExecuteObject(string name, bool raiseError = true, params IDbDataParameter[] parameters)
        {
            if (Global.IsSqlServer)
            {
                return Execute(name, raiseError, CommandType.StoredProcedure, parameters, ReadTable) ?? new DataTable();
            }
            string query = (string)ExecuteScalar("SELECT Query FROM tsysDBObjects WHERE DBObjName = @name", raiseError, NewDBParameter("@name", name));
            if (query == null)
            {
                if (raiseError) throw new ArgumentException("Database object " + name + " does not exist.");
                return new DataTable();
            }
            return ExecuteDataset(query, raiseError, parameters);
        }

        /// <summary>The rows of <paramref name="sql"/> (a query, or the name of a database object: one word), kept in the cache under
        /// <paramref name="key"/> for <paramref name="minutes"/> minutes.</summary>
        public static DataTable GetDataFromCache(bool refresh, int minutes, string key, string sql, params IDbDataParameter[] parameters)
        {
            var table = HttpRuntime.Cache[key] as DataTable;
            if (table == null || refresh)
            {
                table = sql.Trim().IndexOf(' ') < 0 ? ExecuteObject(sql.Trim(), true, parameters) : ExecuteDataset(sql, parameters);
                HttpRuntime.Cache.Insert(key, table, null, DateTime.UtcNow.AddMinutes(minutes), Cache.NoSlidingExpiration);
            }
            return table;
        }

        private static DataTable ReadTable(IDbCommand command)
        {
            var table = new DataTable();
            using (IDataReader reader = command.ExecuteReader()) table.Load(reader);
            return table;
        }

        private static T Execute<T>(string sql, bool raiseError, CommandType type, IDbDataParameter[] parameters, Func<IDbCommand, T> run)
        {
            try
            {
                using (IDbConnection connection = Connect())
                using (IDbCommand command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    command.CommandType = type;
                    if (parameters != null)
                        foreach (IDbDataParameter parameter in parameters) command.Parameters.Add(parameter);
                    T result = run(command);
                    command.Parameters.Clear();
                    return result;
                }
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "Query failed: " + sql);
                if (raiseError) throw;
                return default(T);
            }
        }
    }
}
