/*
 * Runs named SQL commands against the configured SQL Server database and returns the results as
 * DataTables for the gatherer. Every query goes through FillTable, which opens a new connection
 * for each call, so no connection is kept open and one public method may query the server several
 * times. Command names are built from a table key k: the existence check is "Check" + k +
 * "TableExists" and the read is "Get" + k.
 */
using Ralvorix.GatherLogs.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace Ralvorix.GatherLogs.DL
{
    internal class Database
    {
        private readonly string _connectionString;
        /// <summary>
        /// Keys are the tables GetConfigInfo reads, and each list names the columns removed from
        /// that table's result before it is returned. The last two lists are empty, so those
        /// results come back whole. Example: for #configs the read command is Get#configs, and a
        /// result column named valid is dropped.
        /// </summary>
        private readonly Dictionary<string, List<string>> _tablesToQuery = new Dictionary<string, List<string>>{
                {"#configs",
                    new List<string>{"productversion", "version", "dbversion", "language", "serviceusername", "port", "databaseversion", "valid"}
                },
                {"#statistics",
                    new List<string>{"Username", "Password", "HelpdeskUsername","HelpdeskPassword","databaseHostname", "databaseInstance"}
                },
                {"#discoveryconfig",
                    new List<string>{"nmapinstallfolder", "nmapversion", "nmapsibversion", "teststoolsversion", "credentialswmiversion"}
                },
                {"#servicesOverview",                    new List<string>()
                },
                {"Autoupdate_settings",
                    new List<string>()
                }
            };
        private static Print Pconsole = new Print();

        internal Database(string connectionString)
        {
            _connectionString = connectionString;
        }

        /// <summary>
        /// Gets the largest 10 tables in the database.
        /// </summary>
        internal DataTable GetTop10Tables()
        {
            return FillTable("Get10Tables", 10);
        }

        /// <summary>
        /// Gets the current ralvorix configuration settings.
        /// </summary>
        internal Dictionary<string, DataTable> GetConfigInfo()
        {
            Dictionary<string, DataTable> returnDataTables = new Dictionary<string, DataTable>();

            //For every set of values in the tablestoquery dictionary (#configs, #statistics, #discoveryconfig).
            foreach (var entry in _tablesToQuery)
            {
                // A missing table is skipped, not queried, so the returned dictionary can hold
                // fewer entries than _tablesToQuery. If every table is missing it is empty, and
                // Gatherer's GetConfigInformation then returns false.
                if (!TableExists(entry.Key))
                {
                    Pconsole.Warning("Could not retrieve Ralvorix " + entry.Key + ". It does not exist in the database (not filled out correctly?), this will be skipped.");
                    continue;
                }
                // Retrieve the data for the current table
                DataTable currentQueryResult = FillTable("Get" + entry.Key);

                // Remove the columns from the dictionary table which we do not need, but are present in the results.
                foreach (var currentCol in entry.Value.Where(col => currentQueryResult.Columns.Contains(col)))
                {
                    // Filtering on Contains first means a listed column that is absent from the
                    // result is ignored, instead of making Remove throw.
                    currentQueryResult.Columns.Remove(currentCol);
                }
                returnDataTables.Add(entry.Key, currentQueryResult);
            }

            return returnDataTables;
        }

        /// <summary>
        /// Gets the Licensing key.
        /// </summary>
        internal string GetLicenseKey()
        {
            DataTable dbResult = FillTable("GetLicense");

            if (dbResult.Rows.Count > 0)
            {
                // DBNull.ToString() gives an empty string, so a null key comes back as "" and not
                // null. The caller treats both as no key.
                return dbResult.Rows[0][0].ToString();
            }
            return null;
        }

        /// <summary>
        /// Gets the amount of assets this license allows.
        /// </summary>
        internal int GetLicensedAssets()
        {
            DataTable dbResult = FillTable("GetLicensedAssets");

            if (dbResult.Rows.Count > 0)
            {
                return Utils.FixDbNull<int>(dbResult.Rows[0][0]);
            }
            // -1 means the command returned no rows, which keeps it apart from any count read from
            // a row.
            return -1;
        }

        /// <summary>
        /// Checks if a specific table exists.
        /// </summary>
        private bool TableExists(string tableName)
        {
            // Reads only the first cell of the first row. A result with no rows makes Rows[0]
            // throw, and any value other than 1 counts as absent.
            return Utils.FixDbNull<int>(FillTable("Check" + tableName + "TableExists").Rows[0][0]) == 1;
        }

        /// <summary>
        /// Collects the autoupdate table plus the last backup.
        /// </summary>
        internal Dictionary<string, DataTable> GetAutoUpdateInfo()
        {
            Dictionary<string, DataTable> returnDataTables = new Dictionary<string, DataTable>();

            if (!TableExists("Autoupdate_settings"))
            {
                Pconsole.Warning("Could not retrieve 'Autoupdate_settings'. It does not exist in the database (not filled out correctly?). This will be skipped.");
            }
            else
            {
                returnDataTables.Add("Autoupdate_settings", FillTable("GetAutoupdateSettings"));
            }

            if (!TableExists("Autoupdate_Backup"))
            {
                Pconsole.Warning("Could not retrieve 'Autoupdate_Backup'. It does not exist in the database (not filled out correctly?). This will be skipped.");
            }
            else
            {
                // The format string builds the command name Get100Autoupdate_Backup.
                returnDataTables.Add("Autoupdate_Backup", FillTable(string.Format("Get{0}{1}", 100, "Autoupdate_Backup")));
            }

            // Each TableExists call runs its check command again, so these warnings are printed in
            // addition to the ones above.
            var hasSettings = TableExists("Autoupdate_settings");
            var hasBackup = TableExists("Autoupdate_Backup");

            if (!hasSettings)
            {
                Pconsole.Warning("Autoupdate_settings does not exist. Autoupdate has never been turned on.");
            }

            if (!hasBackup)
            {
                Pconsole.Warning("Autoupdate_backup does not exist. Autoupdate has not performed any backups in a while.");
            }

            // The last backup result is read only when both tables exist.
            if (hasSettings & hasBackup)
            {
                returnDataTables.Add("Autoupdate_Last_Backup_Result",FillTable("GetLastAutoupdateBackupResult"));
            }
            
            return returnDataTables;
        }


        /// <summary>
        /// Gets a sort of disposable DataTable, but filled
        /// </summary>
        private DataTable FillTable(string query, int limitTo = 0)
        {
            // The adapter opens the closed connection for Fill and closes it again. The using
            // blocks dispose both even when Fill throws, and the exception still reaches the
            // caller.
            using (IDbConnection dbConnection = new SqlConnection(_connectionString))
            {
                using (var dataAdapter = new SqlDataAdapter())
                {
                    var oTable = new DataTable();
                    dataAdapter.SelectCommand = new SqlCommand(query, (SqlConnection)dbConnection);

                    // A limitTo above zero caps the rows: Fill(0, limitTo, table) starts at the
                    // first record and keeps at most limitTo, so GetTop10Tables gets 10 rows at
                    // most. Zero or less fills every row.
                    if (limitTo > 0)
                    {
                        dataAdapter.Fill(0, limitTo, oTable);
                    }
                    else
                    {
                        dataAdapter.Fill(oTable);
                    }
                    return oTable;
                }
            }
        }
    }
}
