using System.Data;
using System.Data.Common;

namespace PrineMex.Utilities.Data
{
    /// <summary>
    /// The service's access to its database: SQL Server, or the Compact database when IsSqlServer
    /// is false.
    /// </summary>
    public interface IDB
    {
        string ConnectionString { get; set; }
        bool IsSqlServer { get; set; }
        bool IsLocalDb { get; set; }
        IDbConnection NewDbConnection();
        IDbConnection NewDbConnection(string connectionString);
        /// <summary>A connection on ConnectionString; the number tells the caller's place apart.</summary>
        IDbConnection NewDbConnection(int caller);
        void OpenConn(IDbConnection connection);
        void CloseConn(IDbConnection connection);
        DbCommand NewDbCommand();
        DbCommand NewDbCommand(string sql, IDbConnection connection, params IDbDataParameter[] parameters);
        DbDataAdapter NewDbDataAdapter();
        IDbDataParameter NewDBParameter(string name, object value);
        /// <summary>A parameter without name or value, to be filled by the caller.</summary>
        IDbDataParameter NewDBParameter();
        void AddParameterWithValue(DbCommand command, string name, object value);
        int ExecuteNonQuery(IDbConnection connection, string sql, params IDbDataParameter[] parameters);
        int ExecuteNonQuery(string sql, params IDbDataParameter[] parameters);
        object ExecuteScalar(IDbConnection connection, string sql, params IDbDataParameter[] parameters);
        object ExecuteScalar(string sql, params IDbDataParameter[] parameters);
        DataTable ExecuteDataset(IDbConnection connection, string sql, params IDbDataParameter[] parameters);
        DataTable ExecuteDataset(string sql, params IDbDataParameter[] parameters);
        /// <summary>Runs an insert and returns the identity value it generated.</summary>
        int ExecuteInsert(string sql, out int id, params IDbDataParameter[] parameters);
        /// <summary>Deletes the rows of the table that the condition chooses, on the table joined to the given tables.</summary>
        void ExecuteDelete(string table, string keyField, string where, IDbConnection connection, params JoinTable[] joins);
        int GetUniqueKey(IDbConnection connection, string selectSql, string insertSql, params IDbDataParameter[] parameters);
    }
}
