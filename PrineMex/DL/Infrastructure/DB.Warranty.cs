using System;
using System.Data;

namespace PrineMex.DL.Infrastructure
{
    public sealed partial class DB
    {
        public IDbConnection NewDbConnection(int caller)
        {
            return NewDbConnection();
        }

        public DataTable ExecuteDataset(string sql, params IDbDataParameter[] parameters)
        {
            using (IDbConnection connection = NewDbConnection())
            {
                return ExecuteDataset(connection, sql, parameters);
            }
        }

        /// <summary>
        /// Runs the insert on a connection of its own and reads the identity value it generated there.
        /// </summary>
        public int ExecuteInsert(string sql, out int id, params IDbDataParameter[] parameters)
        {
            using (IDbConnection connection = NewDbConnection())
            {
                int rows = ExecuteNonQuery(connection, sql, parameters);
                id = Convert.ToInt32(ExecuteScalar(connection, "SELECT @@IDENTITY"));
                return rows;
            }
        }
    }
}
