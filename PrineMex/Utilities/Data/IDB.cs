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
        void OpenConn(IDbConnection connection);
        void CloseConn(IDbConnection connection);
        DbCommand NewDbCommand();
        DbCommand NewDbCommand(string sql, IDbConnection connection, params DbParameter[] parameters);
        DbDataAdapter NewDbDataAdapter();
        IDbDataParameter NewDBParameter(string name, object value);
        void AddParameterWithValue(DbCommand command, string name, object value);
        int ExecuteNonQuery(IDbConnection connection, string sql, params IDbDataParameter[] parameters);
        int ExecuteNonQuery(string sql, params IDbDataParameter[] parameters);
        object ExecuteScalar(IDbConnection connection, string sql, params IDbDataParameter[] parameters);
        DataTable ExecuteDataset(IDbConnection connection, string sql, params IDbDataParameter[] parameters);
        void ExecuteDelete(string table, string keyField, string where, IDbConnection connection);
        int GetUniqueKey(IDbConnection connection, string selectSql, string insertSql, params IDbDataParameter[] parameters);
    }
}
