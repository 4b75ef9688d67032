using PrineMex.DL.Infrastructure;
using PrineMex.IBL.Configuration;

namespace PrineMex.BL.Configuration
{
    /// <summary>
    /// The database cleanup settings of each scanning server (tsysCleanupConfiguration).
    /// </summary>
    public class CleanupConfigurationManager : ICleanupConfigurationManager
    {
        /// <summary>
        /// Gives the server its cleanup row, with the default settings, when it has none.
        /// </summary>
        public void ReCreateAndSaveCleanupConfiguration(string serverName)
        {
            DB.Instance.ExecuteNonQuery("INSERT INTO tsysCleanupConfiguration (Servername) SELECT @servername WHERE NOT EXISTS (SELECT 1 FROM tsysCleanupConfiguration WHERE Servername = @servername)",
                DB.Instance.NewDBParameter("@servername", serverName));
        }
    }
}
