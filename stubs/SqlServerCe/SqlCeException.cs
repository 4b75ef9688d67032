// Stand-in for System.Data.SqlServerCe, which hands the work on to SQLite: the error that every failing
// statement, connection or database creation raises (SQLite's own error is the inner exception).
using System;
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public class SqlCeException : DbException
    {
        public SqlCeException(string message) : base(message) { }
        public SqlCeException(string message, Exception inner) : base(message, inner)
        {
            if (inner is Mono.Data.Sqlite.SqliteException s) NativeError = (int)s.ErrorCode;
        }

        public int NativeError { get; }
    }
}
