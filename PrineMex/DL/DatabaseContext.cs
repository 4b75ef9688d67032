/*
 * A unit of work on one database connection for the repositories: the connection given, or a new
 * one on DB.Instance's connection string, which it then closes when disposed.
 */
using System;
using System.Data;
using PrineMex.DL.Infrastructure;

namespace PrineMex.DL
{
    public class DatabaseContext : IDisposable
    {
        private readonly bool ownsConnection;

        public DatabaseContext()
        {
            if (DB.Instance.ConnectionString != null)
            {
                Connection = DB.Instance.NewDbConnection();
                ownsConnection = true;
            }
        }

        public DatabaseContext(IDbConnection connection)
        {
            Connection = connection;
        }

        public IDbConnection Connection { get; }

        public void Dispose()
        {
            if (ownsConnection)
            {
                Connection.Dispose();
            }
        }
    }
}
