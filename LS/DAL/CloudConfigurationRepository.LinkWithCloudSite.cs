using System;
using System.Data;
using LS.Models.Cloud;

namespace LS.DAL
{
    public partial class CloudConfigurationRepository
    {
        /// <summary>The link with the cloud site of that name (any where the name is empty), null where there is none; read from the cache
        /// (kept a minute) where asked.</summary>
        public CloudConfiguration GetConfiguration(string clientName, bool useCache)
        {
            const string sql = "SELECT TOP 1 * FROM tblCloudConfiguration WHERE @name = '' OR ClientName = @name ORDER BY CloudConfigurationId";
            IDbDataParameter name = DB.NewDBParameter("@name", clientName ?? "");
            // A link made since the cache was filled is read at once.
            string key = "cloudconfiguration:" + clientName;
            DataTable table = useCache ? DB.GetDataFromCache(false, 1, key, sql, name) : DB.ExecuteDataset(sql, name);
            if (useCache && table.Rows.Count == 0) table = DB.GetDataFromCache(true, 1, key, sql, name);
            if (table.Rows.Count == 0) return null;
            DataRow row = table.Rows[0];
            return new CloudConfiguration
            {
                ClientName = row["ClientName"].ToString(),
                Status = (CloudConfigurationStatus)Convert.ToInt32(row["Status"]),
                FeedbackMessage = row["FeedbackMessage"].ToString(),
                ScanningServerName = row["ScanningServerName"].ToString(),
                InstallationName = row["InstallationName"].ToString(),
                InstallationDescription = row["InstallationDescription"].ToString(),
                IsInitialPushSuccessful = Convert.ToBoolean(row["IsInitialPushSuccessful"]),
                LastSyncedDate = row["LastSyncedDate"] as DateTime?,
                NumberOfChangesForNextSync = Convert.ToInt32(row["NumberOfChangesForNextSync"]),
                ShouldRetry = Convert.ToBoolean(row["ShouldRetry"]),
                IsRetrying = Convert.ToBoolean(row["IsRetrying"]),
                IsDeleting = Convert.ToBoolean(row["IsDeleting"]),
                KeepData = Convert.ToBoolean(row["KeepData"]),
                IsDeleted = row["IsDeleted"] == DBNull.Value ? (bool?)null : Convert.ToBoolean(row["IsDeleted"])
            };
        }
    }
}
