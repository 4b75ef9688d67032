using System;
using System.Data;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain;
using PrineMex.Utilities;

namespace PrineMex.BL.DatabaseCache
{
    /// <summary>
    /// This server's cleanup configuration, read by RefreshCache at the start of a cleanup cycle and
    /// dropped by ForceCacheRefresh at its end.
    /// </summary>
    public class CleanupConfigurationCache
    {
        private readonly IScanConfig scanConfig;

        public CleanupConfigurationCache(IScanConfig scanConfig)
        {
            this.scanConfig = scanConfig;
        }

        public CleanupConfiguration ThisServerCachedConfiguration { get; private set; }

        /// <summary>
        /// Reads this server's row (made when missing) as the cycle that starts at the given time sees it.
        /// </summary>
        public void RefreshCache(DateTime now, IDbConnection connection)
        {
            var server = DB.Instance.NewDBParameter("@servername", scanConfig.ThisServer);
            DB.Instance.ExecuteNonQuery(connection, "INSERT INTO tsysCleanupConfiguration (Servername) SELECT @servername WHERE NOT EXISTS (SELECT 1 FROM tsysCleanupConfiguration WHERE Servername = @servername)", server);
            using (DataTable table = DB.Instance.ExecuteDataset(connection, "SELECT * FROM tsysCleanupConfiguration WHERE Servername = @servername", DB.Instance.NewDBParameter("@servername", scanConfig.ThisServer)))
            {
                ThisServerCachedConfiguration = Utils.DataTableToList<CleanupConfiguration>(table)[0];
            }

            ThisServerCachedConfiguration.LastCleanup = now;
        }

        public void ForceCacheRefresh()
        {
            ThisServerCachedConfiguration = null;
        }
    }
}
