/*
 * A unit of work on one database connection for the repositories: the connection given, or a new
 * one on DB.Instance's connection string, which it then closes when disposed.
 */
using System;
using System.Data;
using PrineMex.DL.Infrastructure;
using Ralvorix.EF.Toolkit;

namespace PrineMex.DL
{
    public class DatabaseContext : IDbContext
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

        /// <summary>
        /// A context on a new connection; the line, member and file name the caller.
        /// </summary>
        public DatabaseContext(int callerLine, string callerMember, string callerFile)
            : this()
        {
        }

        public DatabaseContext(IDbConnection connection)
        {
            Connection = connection;
        }

        public IDbConnection Connection { get; }

        public void SaveChanges()
        {
        }

        public void Dispose()
        {
            if (ownsConnection)
            {
                Connection.Dispose();
            }
        }
    }
}
