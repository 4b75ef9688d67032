/*
 * Counts the scanning-server rows in tsysASServers over the caller's connection; COUNT(*) always
 * yields one row, so the scalar converts without a null case.
 */
using System;
using System.Data;
using PrineMex.DL.Infrastructure;
using PrineMex.Utilities.Data;

namespace PrineMex.Utilities.Sql
{
    public partial class SqlRepository : ISqlRepository
    {
        public int GetNumberOfServers(IDB db, IDbConnection connection)
        {
            return Convert.ToInt32(db.ExecuteScalar(connection, "SELECT COUNT(*) FROM tsysASServers"));
        }
    }
}
