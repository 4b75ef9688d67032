// Stand-in for System.Data.SqlServerCe, which hands the work on to SQLite: a transaction of a SqlCeConnection.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeTransaction : DbTransaction
    {
        readonly SqlCeConnection connection;
        internal readonly SqliteTransaction Inner;

        internal SqlCeTransaction(SqlCeConnection connection, SqliteTransaction inner) { this.connection = connection; Inner = inner; }

        public new SqlCeConnection Connection => connection;
        protected override DbConnection DbConnection => connection;
        public override IsolationLevel IsolationLevel => Inner.IsolationLevel;
        /// <summary>
        /// SQL Server Compact also offers Commit(CommitMode), which has no overload here.
        /// </summary>
        public override void Commit() => Inner.Commit();
        public override void Rollback() => Inner.Rollback();
        protected override void Dispose(bool disposing) { if (disposing) Inner.Dispose(); base.Dispose(disposing); }
    }
}
