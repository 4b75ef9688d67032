/*
 * Returns the database server's current time from SELECT GETDATE(), on a connection opened for the
 * call and closed afterwards.
 */
using System;
using System.Data;

namespace PrineMex.DL.Infrastructure
{
    public sealed partial class DB
    {
        /// <summary>
        /// The database's clock.
        /// </summary>
        public DateTime GetDBDate()
        {
            using (IDbConnection connection = NewDbConnection())
            {
                return Convert.ToDateTime(ExecuteScalar(connection, "SELECT GETDATE()"));
            }
        }
    }
}
