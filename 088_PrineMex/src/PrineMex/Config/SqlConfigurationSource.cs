/*
 * Supplies a configuration provider that publishes one key, the listen port, read from the server
 * row whose name matches this machine, with 9524 used whenever any step of the lookup fails. Build
 * creates a fresh provider. The configuration system then calls Load, which opens a connection
 * through the shared DB instance, runs the query, closes the connection and writes the port into
 * Data.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using Microsoft.Extensions.Configuration;
using PrineMex.DL.Infrastructure;

namespace PrineMex.Config
{
    /// <summary>
    ///  Source code for the SQL Configuration Provider
    /// </summary>
    public class SqlConfigurationSource : IConfigurationSource
    {
        /// <summary>
        /// Builds this instance.
        /// </summary>
        /// <returns>The SQL Configuration Provider built</returns>
        /// <param name="builder">Builder.</param>
        public IConfigurationProvider Build(IConfigurationBuilder builder)
        {
            // Each call returns a new provider with no state of its own, so all the work happens
            // in Load.
            return new SqlConfigurationProvider();
        }
    }

    /// <summary>
    /// SQL Configuration Provider class
    /// </summary>
    public class SqlConfigurationProvider : ConfigurationProvider
    {
        /// <summary>
        /// Initializes a new instance of <see cref="SqlConfigurationProvider"/> class
        /// </summary>
        public SqlConfigurationProvider()
        {
        }

        /// <summary>
        /// Loads the configuration values from the DB
        /// </summary>
        public override void Load()
        {
            // This default is kept unless a row is read and converted successfully.
            int listenPort = 9524;
            IDbConnection con = null;
            try
            {
                // Forcing always to true since this is a AS Ralvorix specific configuration loader
                DB.Instance.IsSqlServer = true;
                // If this entry is missing, connString is null and the next line throws, so the
                // catch keeps the default port.
                ConnectionStringSettings connString = ConfigurationManager.ConnectionStrings["ralvorix"];
                con = DB.Instance.NewDbConnection(connString.ConnectionString); 
                DB.Instance.OpenConn(con);
                try
                {
                    // Using the ASRalvorix Server helper to retrieve the server structure to load the config
                    string machineName = System.Environment.MachineName;
                    // Both sides are lowercased, so a server stored as "SCAN01" still matches a
                    // machine named "scan01".
                    using (var dt = DB.Instance.ExecuteDataset(con, 
                                                               "SELECT * FROM tsysASServers WHERE LOWER(servername) = @ScanServer",
                                                               DB.Instance.NewDBParameter("@ScanServer",machineName.ToLowerInvariant())))
                    {
                        // Only the first matching row is read. An empty result, a null value or
                        // non-numeric text throws and falls back to 9524; a stored 8080 becomes
                        // "8080".
                        listenPort = Convert.ToInt32(dt.Rows[0]["Listenport"]);
                    }
                }
                finally
                {
                    // The connection is closed whether or not the query succeeded, before any
                    // exception reaches the outer catch.
                    DB.Instance.CloseConn(con);
                }
            }
            catch
            {
                listenPort = 9524; // In case of error use the default one
            }
            // This runs on every path, so the key always exists after Load.
            Data["RalvorixApis:ListenPort"] = listenPort.ToString();
        }
    }
}
