/*
 * The one data layer of the service (DB.Instance): System.Data.SqlClient when IsSqlServer is set,
 * else the Compact database through System.Data.SqlServerCe. A call that is given no connection
 * opens one on ConnectionString and closes it again.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Linq;
using PrineMex.Utilities.Data;

namespace PrineMex.DL.Infrastructure
{
    public sealed partial class DB : IDB
    {
        /// <summary>
        /// A single shared instance with a private constructor; its settings apply to the whole
        /// process, so ConnectionString and IsSqlServer must be set before any connection or
        /// command is made.
        /// </summary>
        public static DB Instance { get; } = new DB();

        private DB()
        {
        }

        /// <summary>
        /// May stay null, in which case DatabaseContext's parameterless constructor leaves its
        /// Connection unset.
        /// </summary>
        public string ConnectionString { get; set; }

        /// <summary>
        /// Chooses the provider for every connection, command, adapter and parameter made here;
        /// objects made under one setting don't work with those made under the other.
        /// </summary>
        public bool IsSqlServer { get; set; }

        public bool IsLocalDb { get; set; }

        public IDbConnection NewDbConnection()
        {
            return NewDbConnection(ConnectionString);
        }

        public IDbConnection NewDbConnection(string connectionString)
        {
            return IsSqlServer ? new SqlConnection(connectionString) : new SqlCeConnection(connectionString);
        }

        public void OpenConn(IDbConnection connection)
        {
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
        }

        /// <summary>
        /// Accepts null and any state other than Closed, so it can be called in cleanup paths
        /// without checks.
        /// </summary>
        public void CloseConn(IDbConnection connection)
        {
            if (connection != null && connection.State != ConnectionState.Closed)
            {
                connection.Close();
            }
        }

        public DbCommand NewDbCommand()
        {
            return IsSqlServer ? new SqlCommand() : new SqlCeCommand();
        }

        /// <summary>
        /// Unlike the private Command, this neither opens the connection nor accepts a null
        /// parameter array; the connection must be a DbConnection of the matching provider.
        /// </summary>
        public DbCommand NewDbCommand(string sql, IDbConnection connection, params IDbDataParameter[] parameters)
        {
            DbCommand command = NewDbCommand();
            command.CommandText = sql;
            command.Connection = (DbConnection)connection;
            command.Parameters.AddRange(parameters);
            return command;
        }

        public DbDataAdapter NewDbDataAdapter()
        {
            return IsSqlServer ? new SqlDataAdapter() : new SqlCeDataAdapter();
        }

        /// <summary>
        /// Null becomes DBNull.Value, so the parameter sends SQL NULL instead of going out without
        /// a value.
        /// </summary>
        public IDbDataParameter NewDBParameter(string name, object value)
        {
            value ??= DBNull.Value;
            return IsSqlServer ? new SqlParameter(name, value) : new SqlCeParameter(name, value);
        }

        public void AddParameterWithValue(DbCommand command, string name, object value)
        {
            command.Parameters.Add(NewDBParameter(name, value));
        }

        public int ExecuteNonQuery(IDbConnection connection, string sql, params IDbDataParameter[] parameters)
        {
            // Command opens the connection if needed and leaves it open; only its owner closes it,
            // such as a using block or a DatabaseContext.
            using (IDbCommand command = Command(connection, sql, parameters))
            {
                return command.ExecuteNonQuery();
            }
        }

        public int ExecuteNonQuery(string sql, params IDbDataParameter[] parameters)
        {
            using (IDbConnection connection = NewDbConnection())
            {
                OpenConn(connection);
                return ExecuteNonQuery(connection, sql, parameters);
            }
        }

        public IDbDataParameter NewDBParameter()
        {
            return IsSqlServer ? new SqlParameter() : new SqlCeParameter();
        }

        /// <summary>
        /// The first value of the query's result, on a connection of its own.
        /// </summary>
        public object ExecuteScalar(string sql, params IDbDataParameter[] parameters)
        {
            using (IDbConnection connection = NewDbConnection())
            {
                return ExecuteScalar(connection, sql, parameters);
            }
        }

        public object ExecuteScalar(IDbConnection connection, string sql, params IDbDataParameter[] parameters)
        {
            using (IDbCommand command = Command(connection, sql, parameters))
            {
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Fill copies every row into a detached DataTable, so the result stays usable after the
        /// connection closes.
        /// </summary>
        public DataTable ExecuteDataset(IDbConnection connection, string sql, params IDbDataParameter[] parameters)
        {
            using (DbCommand command = (DbCommand)Command(connection, sql, parameters))
            using (DbDataAdapter adapter = NewDbDataAdapter())
            {
                var table = new DataTable();
                adapter.SelectCommand = command;
                adapter.Fill(table);
                return table;
            }
        }

        /// <summary>
        /// Deletes the rows of a table that match a condition, on the table joined (inner) to the given
        /// tables; the key field names the rows.
        /// </summary>
        public void ExecuteDelete(string table, string keyField, string where, IDbConnection connection, params JoinTable[] joins)
        {
            // For table tblA, keyField AssetID and one join with Table tblB, FromTable null,
            // Column X and JoinColumn Y, this gives DELETE FROM tblA WHERE AssetID IN (SELECT
            // tblA.AssetID FROM tblA INNER JOIN tblB ON tblA.X = tblB.Y WHERE where), with the
            // where text inserted as written.
            string joined = string.Concat(joins.Select(j => $" INNER JOIN {j.Table} ON {j.FromTable ?? table}.{j.Column} = {j.Table}.{j.JoinColumn}"));
            ExecuteNonQuery(connection, $"DELETE FROM {table} WHERE {keyField} IN (SELECT {table}.{keyField.Trim()} FROM {table}{joined} WHERE {where})");
        }

        /// <summary>
        /// Returns the key that the select finds, else runs the insert and returns its new key.
        /// </summary>
        public int GetUniqueKey(IDbConnection connection, string selectSql, string insertSql, params IDbDataParameter[] parameters)
        {
            // The select and the insert each get copies of the parameters, since one set can't be
            // added to two commands; the connection stays open throughout, so @@IDENTITY belongs
            // to this insert's session.
            object key = ExecuteScalar(connection, selectSql, Copy(parameters));

            if (key == null || key == DBNull.Value)
            {
                ExecuteNonQuery(connection, insertSql, Copy(parameters));
                key = ExecuteScalar(connection, "SELECT @@IDENTITY");
            }

            // Convert.ToInt32 also accepts the decimal that SQL Server returns for @@IDENTITY.
            return Convert.ToInt32(key);
        }

        private IDbDataParameter[] Copy(IDbDataParameter[] parameters)
        {
            return parameters.Select(p => NewDBParameter(p.ParameterName, p.Value)).ToArray();
        }

        private IDbCommand Command(IDbConnection connection, string sql, IDbDataParameter[] parameters)
        {
            OpenConn(connection);
            IDbCommand command = connection.CreateCommand();
            command.CommandText = sql;
            // 300 seconds on SQL Server; the Compact provider gets 0.
            command.CommandTimeout = IsSqlServer ? 300 : 0;

            // A null array, such as null passed for a params argument, adds no parameters.
            foreach (IDbDataParameter parameter in parameters ?? new IDbDataParameter[0])
            {
                command.Parameters.Add(parameter);
            }

            return command;
        }
    }
}
