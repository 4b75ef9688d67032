// Stand-in for System.Data.SqlServerCe, which hands the work on to SQLite: creates a new, empty database file.
using System;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeEngine : IDisposable
    {
        public SqlCeEngine() { }
        public SqlCeEngine(string connectionString) { LocalConnectionString = connectionString; }

        public string LocalConnectionString { get; set; }

        /// <summary>
        /// Writes an empty SQLite file where SQL Server Compact writes an .sdf database.
        /// </summary>
        public void CreateDatabase()
        {
            string path = SqlCeConnection.PathOf(LocalConnectionString);
            if (File.Exists(path)) throw new SqlCeException("The database file already exists. [ Data Source = " + path + " ]");
            try { SqliteConnection.CreateFile(path); }
            catch (Exception e) { throw new SqlCeException("The database file cannot be created. [ Data Source = " + path + " ]", e); }
        }

        public void Dispose() { }
    }
}
