// Stand-in for System.Data.SqlServerCe, which hands the work on to SQLite: a connection to a database file,
// "Data Source=<file>" (|DataDirectory| and relative paths are resolved; other keys are ignored).
using System;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection : DbConnection
    {
        string connectionString = "";
        internal SqliteConnection Inner;

        static SqlCeConnection() { SqlCeFunctions.Register(); }

        public SqlCeConnection() { }
        public SqlCeConnection(string connectionString) { ConnectionString = connectionString; }

        public override string ConnectionString
        {
            get => connectionString;
            set { Close(); Inner = null; connectionString = value ?? ""; }
        }
        public override string Database => "";
        public override string DataSource => PathOf(connectionString);
        /// <summary>
        /// This reports SQLite's library version, not a SQL Server Compact engine version.
        /// </summary>
        public override string ServerVersion => SqliteConnection.SQLiteVersion;
        public override ConnectionState State => Inner?.State ?? ConnectionState.Closed;

        internal static string PathOf(string connectionString)
        {
            var b = new DbConnectionStringBuilder { ConnectionString = connectionString ?? "" };
            object v;
            string path = (b.TryGetValue("Data Source", out v) || b.TryGetValue("DataSource", out v) ? v as string : null) ?? "";
            if (path.StartsWith("|DataDirectory|", StringComparison.OrdinalIgnoreCase))
                path = Path.Combine(AppDomain.CurrentDomain.GetData("DataDirectory") as string ?? AppDomain.CurrentDomain.BaseDirectory,
                    path.Substring("|DataDirectory|".Length).TrimStart('\\', '/'));
            return path.Length == 0 ? path : Path.GetFullPath(path.Replace('\\', Path.DirectorySeparatorChar));
        }

        public override void Open()
        {
            if (State == ConnectionState.Open) throw new InvalidOperationException("The connection is already open.");
            string path = DataSource;
            if (!File.Exists(path))
                throw new SqlCeException("The database file cannot be found. Check the path to the database. [ Data Source = " + path + " ]");
            try
            {
                Inner = Inner ?? new SqliteConnection("Data Source=" + path + ";Version=3;BinaryGUID=False;Default Timeout=30");
                Inner.Open();
            }
            catch (SqliteException e) { throw new SqlCeException(e.Message, e); }
        }

        public override void Close() => Inner?.Close();
        public override void ChangeDatabase(string databaseName) => throw new NotSupportedException();

        public new SqlCeTransaction BeginTransaction() => BeginTransaction(IsolationLevel.Unspecified);
        public new SqlCeTransaction BeginTransaction(IsolationLevel level) => (SqlCeTransaction)BeginDbTransaction(level);
        /// <summary>
        /// The isolation level is ignored, so every transaction gets SQLite's default behaviour,
        /// whereas SQL Server Compact applies the level it is given.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel level)
        {
            if (State != ConnectionState.Open) throw new InvalidOperationException("The connection is not open.");
            return new SqlCeTransaction(this, Inner.BeginTransaction());
        }

        public new SqlCeCommand CreateCommand() => new SqlCeCommand { Connection = this };
        protected override DbCommand CreateDbCommand() => CreateCommand();

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner?.Dispose();
            Inner = null;
            base.Dispose(disposing);
        }
    }
}
