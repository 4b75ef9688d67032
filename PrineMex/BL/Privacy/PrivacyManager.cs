using System;
using System.Data;
using PrineMex.DL.Infrastructure;
using PrineMex.IBL.Privacy;

namespace PrineMex.BL.Privacy
{
    /// <summary>
    /// The user's privacy choices in tsysConfig.
    /// </summary>
    public class PrivacyManager : IPrivacyManager
    {
        /// <summary>
        /// True when the user allowed usage metrics (tsysConfig.AllowMetrics).
        /// </summary>
        public bool AllowsMetrics(IDbConnection connection)
        {
            return Convert.ToBoolean(DB.Instance.ExecuteScalar(connection, "SELECT AllowMetrics FROM tsysConfig"));
        }

        /// <summary>
        /// A new smart installation serves its web console with the built-in web server
        /// (tsysConfig.WebServerType 0).
        /// </summary>
        public void FixWebServerTypeForSmartInstall(bool isNewInstall, IDbConnection connection)
        {
            if (isNewInstall)
            {
                DB.Instance.ExecuteNonQuery(connection, "UPDATE tsysConfig SET WebServerType = 0 WHERE InstallationMode = 1");
            }
        }
    }
}
