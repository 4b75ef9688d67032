using System.Linq;
using System.Reflection;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain;
using PrineMex.IBL.Configuration;

namespace PrineMex.BL.Configuration
{
    /// <summary>
    /// The database cleanup configuration of each scanning server (tsysCleanupConfiguration).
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

        /// <summary>
        /// Saves the state of each step and the start of the last cycle to the server's row.
        /// </summary>
        public void UpdateAndSaveCleanupConfiguration(CleanupConfiguration configuration)
        {
            PropertyInfo[] columns = typeof(CleanupConfiguration).GetProperties().Where(p => p.Name != nameof(CleanupConfiguration.Servername)).ToArray();
            DB.Instance.ExecuteNonQuery($"UPDATE tsysCleanupConfiguration SET {string.Join(", ", columns.Select(c => c.Name + " = @" + c.Name))} WHERE Servername = @Servername",
                typeof(CleanupConfiguration).GetProperties().Select(p => DB.Instance.NewDBParameter("@" + p.Name, p.PropertyType.IsEnum ? (int)p.GetValue(configuration) : p.GetValue(configuration) ?? System.DBNull.Value)).ToArray());
        }
    }
}
