using System;
using System.Data.Common;
using System.IO;
using LS.Models;

namespace LS.Controllers
{
    /// <summary>The console's database as the link with the cloud site's page shows it (LinkWithCloudSite/Database.aspx).</summary>
    public class DatabaseInfoController
    {
        private static DatabaseSizeInfo cached;

        public string GetDatabaseServerName()
        {
            return DB.GetDataSource();
        }

        /// <summary>On SQL Server the size of its data and log files, else the database file's.</summary>
        public DatabaseSizeInfo GetDatabaseSizeInfo(bool useCache)
        {
            if (useCache && cached != null) return cached;
            if (Global.IsSqlServer)
                cached = new DatabaseSizeInfo
                {
                    DataSize = Convert.ToInt64(DB.ExecuteScalar("SELECT ISNULL(SUM(CAST(size AS bigint)), 0) * 8192 FROM sys.database_files WHERE type = 0")),
                    LogSize = Convert.ToInt64(DB.ExecuteScalar("SELECT ISNULL(SUM(CAST(size AS bigint)), 0) * 8192 FROM sys.database_files WHERE type = 1"))
                };
            else
            {
                FileInfo file;
                using (var connection = (DbConnection)DB.Connect()) file = new FileInfo(connection.DataSource);
                cached = new DatabaseSizeInfo { DataSize = file.Exists ? file.Length : 0 };
            }
            return cached;
        }
    }
}
