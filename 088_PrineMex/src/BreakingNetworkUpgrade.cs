/*
 * Brings a SQL Server database from its stored schema version up to 1110 in one pass, started by
 * ExecuteSqlServerUpgrade. A missing version counts as a new install: base tables, views,
 * procedures and seed data are created from resources, and the version is then treated as 20.
 * Numbered upgradescript resources then run in ascending order, each followed by any data
 * migration tied to its number. When several servers share the database, a column in TsysConfig
 * acts as a cross-server lock. After the scripts, gathered new-feature notices are saved and the
 * change-tracking triggers are rebuilt if a cloud configuration exists; ApplyGatedMigrations
 * separately runs toggle-named SQL files from disk once each.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Ralvorix.EF.Toolkit;
using Ralvorix.FeatureToggles;
using PrineMex.BL;
using PrineMex.BL.Mailing.Sanitizer;
using PrineMex.BL.Vmware;
using PrineMex.DL;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain;
using PrineMex.Domain.Lec;
using PrineMex.Domain.vCenter;
using PrineMex.IBL;
using PrineMex.IDL;
using PrineMex.IDL.Base;
using PrineMex.IDL.Lec;
using PrineMex.LECServiceAgent.Interfaces.IBL;
using PrineMex.Logging;
using PrineMex.Utilities;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.ELinq;
using PrineMex.Utilities.Exceptions;
using PrineMex.Utilities.Sql;
using PrineMex.Utilities.Strings;
using Ralvorix.VCenterScanning.Domain;

/// <summary>
/// All members are static and share no fields. The open connection is passed through every call,
/// and server settings are read from ServiceStart.ScanConfig.
/// </summary>
internal static class BreakingNetworkUpgrade
{
    /// <summary>
    /// Public entry point for the versioned upgrade. It does nothing on non-SQL Server setups, when
    /// the version could not be read, or when the database is already at 1110 or above. Otherwise
    /// the work runs inside a telemetry activity named PerformSqlServerUpgradeBreakingNetwork.
    /// </summary>
    public static void ExecuteSqlServerUpgrade(IDbConnection connection)
    {
        if (!ServiceStart.ScanConfig.IsSqlServer)
        {
            return;
        }
        DB.Instance.OpenConnBreakingNetwork(connection, null);
        // GetSchemaVersion returns int.MaxValue when its query throws. The check below uses that
        // value as a stop signal, so a failed read never starts an upgrade.
        int schemaVersion = BreakingNetworkUpgrade.GetSchemaVersion(connection);
        if (schemaVersion == 2147483647)
        {
            return;
        }
        // 1110 is also the target version handed to PerformUpgrade, so an equal or newer database
        // is left untouched.
        if (schemaVersion >= 1110)
        {
            return;
        }
        // The activity passed to the delegate may be null; PerformUpgrade checks for that before
        // adding tags.
        Telemetry.Instance.Execute(delegate (Activity activity)
        {
            BreakingNetworkUpgrade.PerformUpgrade(connection, schemaVersion, activity);
        }, null, true, "PerformSqlServerUpgradeBreakingNetwork");
    }

    /// <summary>
    /// Takes the cross-server update lock when needed and builds the base schema on a new install.
    /// It then hands off to ExecuteUpgradeScripts, which is also where the lock is released.
    /// </summary>
    private static void PerformUpgrade(IDbConnection connection, int fromVersion, Activity activity)
    {
        if (activity != null)
        {
            activity.AddTag("FromSchema", fromVersion);
            activity.AddTag("ToSchema", 1110);
        }
        // The query returns 0 when tsysASServers does not exist yet, so a very early database
        // counts as a single-server setup and no lock is taken.
        int serverCount = Utils.FixDbNullInt(DB.Instance.ExecuteScalarBreakingNetwork(connection, "IF (OBJECT_ID (N'tsysASServers', N'U') IS NOT NULL) SELECT COUNT(1) FROM tsysASServers ELSE SELECT 0", true, new IDbDataParameter[0]));
        // The lock is only used when the database is past version 133 and more than one server is
        // registered. A single server, or an older schema, upgrades without waiting.
        bool lockUpdate = fromVersion > 133 && ServiceStart.ScanConfig.IsSqlServer && serverCount > 1;
        if (lockUpdate)
        {
            bool firstAttempt = true;
            int updatedRows;
            // Claims the update slot. The UPDATE only matches when ServerCurrentlyUpdating is NULL
            // or already names this server. While another server holds it, 0 rows change, so this
            // server sleeps 5 seconds and tries again with no limit on attempts. Re-entry by the
            // same server succeeds at once.
            do
            {
                if (!firstAttempt)
                {
                    Thread.Sleep(5000);
                }
                else
                {
                    firstAttempt = false;
                }
                updatedRows = DB.Instance.ExecuteNonQueryBreakingNetwork(connection, "UPDATE TsysConfig SET ServerCurrentlyUpdating=@ServerCurrentlyUpdating WHERE ServerCurrentlyUpdating IS NULL OR ServerCurrentlyUpdating=@ServerCurrentlyUpdating", new IDbDataParameter[]
                {
                    DB.Instance.NewDBParameter("@ServerCurrentlyUpdating", ServiceStart.ScanConfig.ThisServer)
                });
            }
            while (updatedRows <= 0);
        }
        // Version 0 comes from GetSchemaVersion when TsysConfig or its Schemaversion column is
        // absent, so the base objects must be created from scratch.
        if (fromVersion == 0)
        {
            // This flag later stops new-feature notices and web tab cleanup, which only apply to
            // databases that already existed.
            ServiceStart.ScanConfig.IsNewInstall = true;
            // Objects are only created if the server reports a current database name; otherwise
            // nothing is created and no scripts run.
            if (DB.Instance.ExecuteDataTableBreakingNetwork(connection, "SELECT DB_NAME()", Array.Empty<IDbDataParameter>()).Rows.Count > 0)
            {
                // Order matters: tables come before the views that read them, then procedures,
                // then seed data. Each step logs its own failure and does not stop the steps after
                // it.
                BreakingNetworkUpgrade.CreateObjects(connection, "Tables");
                BreakingNetworkUpgrade.CreateObjects(connection, "Views");
                BreakingNetworkUpgrade.CreateProcedures(connection);
                BreakingNetworkUpgrade.PopulateData(connection);
                // Setting 20 makes GetUpgradeScripts pick only scripts numbered 21 and up,
                // treating the newly created objects as schema 20.
                fromVersion = 20;
            }
            else
            {
                Logger.Info("Could not get the current database name. Skipping upgrade.");
                return;
            }
        }
        BreakingNetworkUpgrade.ExecuteUpgradeScripts(fromVersion, 1110, lockUpdate, connection, ServiceStart.ScanConfig.IsNewInstall);
    }

    /// <summary>
    /// Runs the populatedata resource as batches. Errors are logged and swallowed, so the upgrade
    /// goes on to the numbered scripts.
    /// </summary>
    private static void PopulateData(IDbConnection connection)
    {
        try
        {
            BreakingNetworkUpgrade.ExecuteScript(ResourceStrings.GetResourceManager().GetObject("populatedata"), "Populate Data", connection);
        }
        catch (Exception ex)
        {
            Logger.Error(ex.GetInnermostExceptionMessage("Error populating data"), ex);
        }
    }

    /// <summary>
    /// Same pattern as PopulateData, using the procedures resource and logging its own error text.
    /// </summary>
    private static void CreateProcedures(IDbConnection connection)
    {
        try
        {
            BreakingNetworkUpgrade.ExecuteScript(ResourceStrings.GetResourceManager().GetObject("procedures"), "Add Procedures", connection);
        }
        catch (Exception ex)
        {
            Logger.Error(ex.GetInnermostExceptionMessage("Error creating procedures"), ex);
        }
    }

    /// <summary>
    /// The resource key is the lower-cased kind, so 'Tables' reads the tables resource and logs the
    /// step as 'Create Tables'.
    /// </summary>
    private static void CreateObjects(IDbConnection connection, string objectKind)
    {
        try
        {
            BreakingNetworkUpgrade.ExecuteScript(ResourceStrings.GetResourceManager().GetObject(objectKind.ToLowerInvariant()), "Create " + objectKind, connection);
        }
        catch (Exception ex)
        {
            Logger.Error(ex.GetInnermostExceptionMessage("Error creating " + objectKind.ToLowerInvariant()), ex);
        }
    }

    /// <summary>
    /// Runs the pending numbered scripts with numbers above fromVersion and up to toVersion, then
    /// saves new-feature notices. The finally block clears ServerCurrentlyUpdating whenever
    /// releaseUpdateLock is set, even when a step throws or the method returns early, so waiting
    /// servers can proceed. Trigger recreation runs afterwards in its own try, after the lock is
    /// released.
    /// </summary>
    private static void ExecuteUpgradeScripts(int fromVersion, int toVersion, bool releaseUpdateLock, IDbConnection connection, bool isNewInstall)
    {
        try
        {
            List<NewFeature> newFeatures = new List<NewFeature>();
            // Example: fromVersion 20 and toVersion 1110 select every upgradescript resource
            // numbered 21 through 1110, keyed so they iterate in numeric order.
            SortedDictionary<int, BreakingNetworkUpgrade.UpgradeScript> scripts = BreakingNetworkUpgrade.GetUpgradeScripts(fromVersion, toVersion);
            // With no scripts, nothing else runs: no space freeing, no notices, no trigger
            // recreation. The lock is still released by the finally block.
            if (scripts.Count == 0)
            {
                Logger.Info("Could not find any upgrade script.");
                return;
            }
            try
            {
                // The batch creates the schema if it is absent, returning 1 when it already
                // existed and 2 when it was just created. Any other result aborts before the
                // scripts run. An exception here is only logged, and the upgrade continues.
                string schemaQuery = "IF EXISTS (SELECT * FROM sys.schemas WHERE name = 'ralvorixuser')\n\t\t\t\t\t\t\t\t\t\t\t\tBEGIN\n\t\t\t\t\t\t\t\t\t\t\t\tSELECT 1\n\t\t\t\t\t\t\t\t\t\t\t\tEND\n\t\t\t\t\t\t\t\t\t\t\tELSE\n\t\t\t\t\t\t\t\t\t\t\t\tBEGIN\n\t\t\t\t\t\t\t\t\t\t\t\tEXEC('CREATE SCHEMA ralvorixuser')\n\t\t\t\t\t\t\t\t\t\t\t\tSELECT 2\n\t\t\t\t\t\t\t\t\t\t\t\tEND";
                switch (Utils.FixDbNullInt(DB.Instance.ExecuteScalarBreakingNetwork(connection, schemaQuery, false, new IDbDataParameter[0])))
                {
                    case 1:
                        Logger.Info("Schema 'ralvorixuser' already exists, skipping creation.");
                        break;
                    case 2:
                        Logger.Info("Schema 'ralvorixuser' did not exist and is created.");
                        break;
                    default:
                        Logger.Info("Could not validate schema 'ralvorixuser'.");
                        return;
                }
            }
            catch (Exception ex)
            {
                // Logging and continuing means scripts still run even when the schema check itself
                // failed.
                Logger.Error(ex.GetInnermostExceptionMessage("Unexpected Error during evaluation of ralvorixuser schema."), ex);
            }
            Logger.Info("Start truncating database during upgrade.");
            // Runs before the scripts so that a nearly full Express database has room for their
            // changes. Errors in the truncation statements are not caught there and leave this
            // method through the finally block.
            BreakingNetworkUpgrade.FreeDatabaseSpace(connection);
            Logger.Info("End truncating database during upgrade.");
            BreakingNetworkUpgrade.RunUpgradeScripts(connection, isNewInstall, scripts, newFeatures);
            // Notices are gathered across all executed scripts and saved together after the last
            // one.
            BreakingNetworkUpgrade.SaveNewFeatures(newFeatures, connection);
        }
        finally
        {
            if (releaseUpdateLock)
            {
                DB.Instance.ExecuteNonQuery("UPDATE TsysConfig SET ServerCurrentlyUpdating=NULL", new IDbDataParameter[0]);
            }
        }
        try
        {
            Logger.Info("Verifying whether there is already a cloud configuration.");
            // Triggers are only rebuilt when at least one cloud configuration row exists. The
            // context used for the lookup is disposed before the rebuild starts.
            ICloudConfigurationRepository cloudConfigurationRepository = PrineMex.DiContainer.GetInstance<ICloudConfigurationRepository>();
            CloudConfiguration cloudConfiguration = null;
            DatabaseContext databaseContext = new DatabaseContext();
            try
            {
                cloudConfiguration = cloudConfigurationRepository.FirstOrDefault(databaseContext);
            }
            finally
            {
                if (databaseContext != null)
                {
                    ((IDisposable)databaseContext).Dispose();
                }
            }
            if (cloudConfiguration == null)
            {
                Logger.Info("No cloud configuration found.");
            }
            else
            {
                Logger.Info("Recreating the database triggers because the Service has been upgraded.");
                // The rebuild is given the shared connection string rather than the connection
                // passed in. A failure is logged by the catch below and does not fail the upgrade.
                PrineMex.DiContainer.GetInstance<IDatabaseSqlServerManager>().CreateChangeTrackingTriggers(DB.Instance.ConnectionString);
            }
        }
        catch (Exception ex2)
        {
            Logger.Error(ex2.GetInnermostExceptionMessage("Something went wrong during the recreate of the database triggers."), ex2);
        }
    }

    /// <summary>
    /// Runs each selected script in ascending order. Before each one the stored version is read
    /// again, and the script is skipped unless its number is above it, so nothing at or below the
    /// stored version is applied twice. A failing script is only logged; its maintenance and
    /// migration steps still run, and the loop moves on to the next number.
    /// </summary>
    private static void RunUpgradeScripts(IDbConnection connection, bool isNewInstall, SortedDictionary<int, BreakingNetworkUpgrade.UpgradeScript> scripts, List<NewFeature> newFeatures)
    {
        foreach (KeyValuePair<int, BreakingNetworkUpgrade.UpgradeScript> script in scripts)
        {
            int scriptNumber = script.Key;
            // This is the version before the script runs. The script-129 branch below reads it
            // too.
            int currentVersion = BreakingNetworkUpgrade.GetSchemaVersion(connection);
            if (scriptNumber > currentVersion)
            {
                // Pre- and post-maintenance only act for script 20; for every other number they
                // return at once.
                BreakingNetworkUpgrade.RunPreScriptMaintenance(connection, scriptNumber);
                try
                {
                    BreakingNetworkUpgrade.ExecuteScript(script.Value.GetContent(), "upgradescript" + scriptNumber.ToString(), connection);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex.GetInnermostExceptionMessage("Error executing upgrade script " + "upgradescript" + scriptNumber.ToString() + "."), ex);
                }
                BreakingNetworkUpgrade.RunPostScriptMaintenance(connection, scriptNumber);
                try
                {
                    // Each data migration runs right after the script with the same number, and
                    // only when that script was not skipped. Failures in these steps are caught
                    // separately from the script's own errors.
                    switch (scriptNumber)
                    {
                        case 75:
                            BreakingNetworkUpgrade.MigrateDoNotScanList(connection);
                            break;
                        case 110:
                            BreakingNetworkUpgrade.MigrateMailConfig(connection);
                            BreakingNetworkUpgrade.SetDefaultEncryptionKeyFlag(connection);
                            break;
                        case 126:
                            BreakingNetworkUpgrade.MigrateWebRoles(connection);
                            break;
                        case 129:
                            if (currentVersion >= 126 || currentVersion <= 128)
                            {
                                BreakingNetworkUpgrade.FixRolePermissions(connection);
                            }
                            break;
                        case 144:
                            BreakingNetworkUpgrade.SanitizeKnowledgeBase(connection);
                            break;
                        case 154:
                            BreakingNetworkUpgrade.MigrateEmailAliases(connection);
                            break;
                        case 161:
                            BreakingNetworkUpgrade.MigrateVmwareData(connection);
                            break;
                        // After script 201, BitLocker permissions are added through IRoleManager
                        // in a context that wraps the same connection. The context is disposed
                        // even if the call throws.
                        case 201:
                            {
                                IRoleManager roleManager = PrineMex.DiContainer.GetInstance<IRoleManager>();
                                DatabaseContext databaseContext = new DatabaseContext(connection);
                                try
                                {
                                    roleManager.AddBitlockerPermissions(databaseContext);
                                }
                                finally
                                {
                                    if (databaseContext != null)
                                    {
                                        ((IDisposable)databaseContext).Dispose();
                                    }
                                }
                                break;
                            }
                    }
                    // Notices are only collected when upgrading an existing database and only for
                    // scripts above 229. GetNewFeatures returns an empty list for numbers it has
                    // no entry for.
                    if (!isNewInstall && scriptNumber > 229)
                    {
                        newFeatures.AddRange(BreakingNetworkUpgrade.GetNewFeatures(scriptNumber));
                    }
                    // Called after every executed script. CleanupWebTabs itself returns unless the
                    // install is not new and the script number is above 299.
                    BreakingNetworkUpgrade.CleanupWebTabs(connection, isNewInstall, scriptNumber);
                }
                catch (Exception ex2)
                {
                    Logger.Error(ex2.GetInnermostExceptionMessage("Error executing extra upgrade script " + "upgradescript" + scriptNumber.ToString() + "."), ex2);
                }
            }
        }
    }

    /// <summary>
    /// Only acts after script 20, calling TriggerMaintenance.aao twice on the same connection.
    /// </summary>
    private static void RunPostScriptMaintenance(IDbConnection connection, int scriptNumber)
    {
        if (scriptNumber != 20)
        {
            return;
        }
        TriggerMaintenance.aao(connection, true);
        TriggerMaintenance.aao(connection, true);
    }

    /// <summary>
    /// Only acts before script 20, calling aap and then aaq on the same connection.
    /// </summary>
    private static void RunPreScriptMaintenance(IDbConnection connection, int scriptNumber)
    {
        if (scriptNumber != 20)
        {
            return;
        }
        TriggerMaintenance.aap(connection, true);
        TriggerMaintenance.aaq(connection, true);
    }

    /// <summary>
    /// Frees space only on SQL Server engine edition 4 (Express), and only when the database is
    /// within 300 MB of its version's size limit. Errors while measuring are logged and leave
    /// truncate false, so nothing is deleted.
    /// </summary>
    private static void FreeDatabaseSpace(IDbConnection connection)
    {
        bool truncate = false;
        try
        {
            // The query derives the limit in GB from the @@VERSION text before the first dash: 10
            // for 2014, 2012 and 2008 R2, 4 for 2008 and 2005, NULL for other versions, and -1 for
            // non-Express engines. '2008 R2' is tested before '2008' because the plain 2008
            // pattern also matches R2 text.
            DataTable editionTable = DB.Instance.ExecuteDataTableBreakingNetwork(connection, "SELECT d.engine_edition , maxsize = CASE WHEN engine_edition = 4 THEN CASE WHEN d.sversion_name LIKE '%2014%' THEN 10 WHEN d.sversion_name LIKE '%2012%' THEN 10 WHEN d.sversion_name LIKE '%2008 R2%' THEN 10 WHEN d.sversion_name LIKE '%2008%' THEN 4 WHEN d.sversion_name LIKE '%2005%' THEN 4 END ELSE -1 END FROM (SELECT sversion_name = SUBSTRING(v.ver, 0, CHARINDEX('-', v.ver) - 1) , engine_edition = SERVERPROPERTY('EngineEdition') , edition = SERVERPROPERTY('Edition') , server_name = SERVERPROPERTY('ServerName') FROM (SELECT ver = @@VERSION) v ) d", Array.Empty<IDbDataParameter>());
            if (editionTable.Rows.Count > 0 && editionTable.Rows[0]["engine_edition"].ToString() == "4")
            {
                // Converts GB to MB, so 10 becomes 10240. A NULL limit, or one not typed as int,
                // becomes 0, and -1 becomes -1024; both skip the size check.
                long maxSize = (long)(editionTable.Rows[0]["maxsize"] as int?).GetValueOrDefault() * 1024L;
                if (maxSize > 0L)
                {
                    // size counts 8 KB pages, so size/128 is MB; Available is the unused MB in
                    // each file.
                    DataTable filesTable = DB.Instance.ExecuteDataTableBreakingNetwork(connection, "SELECT name AS 'File Name' , physical_name AS 'Physical Name' , size/128 AS 'Size',size/128.0 - CAST(FILEPROPERTY(name, 'SpaceUsed') AS int)/128.0 AS 'Available'FROM sys.database_files;", Array.Empty<IDbDataParameter>());
                    long usedSize = 0L;
                    // usedSize adds Size minus the truncated Available for every data and log
                    // file. Example: one 10000 MB file with 60.7 MB free gives 9940 used; against
                    // a 10240 MB limit that leaves 300, which triggers truncation, while 340 left
                    // would not.
                    foreach (DataRow fileRow in filesTable.Rows)
                    {
                        usedSize += (long)Convert.ToInt32(fileRow["Size"].ToString());
                        usedSize -= (long)Convert.ToInt32(Math.Truncate((decimal)fileRow["Available"]));
                    }
                    if (maxSize - usedSize <= 300L)
                    {
                        truncate = true;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Logger.Error("Error during make free space in database", ex);
        }
        if (!truncate)
        {
            return;
        }
        // The three log tables are emptied first, so no rows still point at the message table.
        DB.Instance.ExecuteNonQueryBreakingNetwork(connection, "TRUNCATE TABLE [tblNtlog]", Array.Empty<IDbDataParameter>());
        DB.Instance.ExecuteNonQueryBreakingNetwork(connection, "TRUNCATE TABLE [tblWindowsClusterLog]", Array.Empty<IDbDataParameter>());
        DB.Instance.ExecuteNonQueryBreakingNetwork(connection, "TRUNCATE TABLE [tblHyperVLog]", Array.Empty<IDbDataParameter>());
        // SQL Server refuses TRUNCATE on a table that a foreign key references. So the three
        // constraints are dropped, tblntlogmessage is truncated, and each constraint is re-added
        // WITH NOCHECK and then enabled with CHECK CONSTRAINT.
        DB.Instance.ExecuteNonQueryBreakingNetwork(connection, "ALTER TABLE [tblNtlog] DROP CONSTRAINT [FK_tblntlog_tblntlogmessage]", Array.Empty<IDbDataParameter>());
        DB.Instance.ExecuteNonQueryBreakingNetwork(connection, "ALTER TABLE [tblWindowsClusterLog] DROP CONSTRAINT [FK_tblWindowsClusterLog_tblNtlogMessage]", Array.Empty<IDbDataParameter>());
        DB.Instance.ExecuteNonQueryBreakingNetwork(connection, "ALTER TABLE [tblHyperVLog] DROP CONSTRAINT [FK_tblHyperVLog_tblNtlogMessage]", Array.Empty<IDbDataParameter>());
        DB.Instance.ExecuteNonQueryBreakingNetwork(connection, "TRUNCATE TABLE tblntlogmessage", Array.Empty<IDbDataParameter>());
        DB.Instance.ExecuteNonQueryBreakingNetwork(connection, "ALTER TABLE [tblNtlog] WITH NOCHECK ADD CONSTRAINT [FK_tblntlog_tblntlogmessage] FOREIGN KEY([MessageID]) REFERENCES [tblNtlogMessage] ([MessageID]) NOT FOR REPLICATION", Array.Empty<IDbDataParameter>());
        DB.Instance.ExecuteNonQueryBreakingNetwork(connection, "ALTER TABLE [tblNtlog] CHECK CONSTRAINT [FK_tblntlog_tblntlogmessage]", Array.Empty<IDbDataParameter>());
        DB.Instance.ExecuteNonQueryBreakingNetwork(connection, "ALTER TABLE [tblWindowsClusterLog] WITH NOCHECK ADD CONSTRAINT [FK_tblWindowsClusterLog_tblNtlogMessage] FOREIGN KEY([EventMessageId]) REFERENCES [tblNtlogMessage] ([MessageID]) NOT FOR REPLICATION", Array.Empty<IDbDataParameter>());
        DB.Instance.ExecuteNonQueryBreakingNetwork(connection, "ALTER TABLE [tblWindowsClusterLog] CHECK CONSTRAINT [FK_tblWindowsClusterLog_tblNtlogMessage]", Array.Empty<IDbDataParameter>());
        DB.Instance.ExecuteNonQueryBreakingNetwork(connection, "ALTER TABLE [tblHyperVLog] WITH NOCHECK ADD CONSTRAINT [FK_tblHyperVLog_tblNtlogMessage] FOREIGN KEY([EventMessageId]) REFERENCES [tblNtlogMessage] ([MessageID]) NOT FOR REPLICATION", Array.Empty<IDbDataParameter>());
        DB.Instance.ExecuteNonQueryBreakingNetwork(connection, "ALTER TABLE [tblHyperVLog] CHECK CONSTRAINT [FK_tblHyperVLog_tblNtlogMessage]", Array.Empty<IDbDataParameter>());
    }

    /// <summary>
    /// Reads Schemaversion from TsysConfig. It returns 0 when the table or column does not exist,
    /// and int.MaxValue when the query throws; callers treat the latter as 'do not upgrade'.
    /// </summary>
    private static int GetSchemaVersion(IDbConnection connection)
    {
        int schemaVersion;
        try
        {
            schemaVersion = Utils.FixDbNullInt(DB.Instance.ExecuteScalarBreakingNetwork(connection, "IF (OBJECT_ID (N'TsysConfig', N'U') IS NOT NULL AND EXISTS(SELECT 1 FROM sys.columns WHERE Name = N'Schemaversion' AND Object_ID = OBJECT_ID (N'TsysConfig', N'U'))) SELECT Schemaversion FROM TsysConfig ELSE SELECT 0", true, new IDbDataParameter[0]), 20);
        }
        catch (Exception ex)
        {
            Logger.Error(ex.GetInnermostExceptionMessage("Could not get the current schema version of the database."), ex);
            schemaVersion = int.MaxValue;
        }
        return schemaVersion;
    }

    /// <summary>
    /// Strips SQL comments, then splits the text into batches at lines that are only GO, in any
    /// case and with surrounding spaces ignored. Each non-empty batch is sent on its own, because
    /// GO is a client-side separator the server does not accept. Only text followed by a GO line is
    /// sent. A null script does nothing, and a failing batch throws to the caller, leaving the
    /// later batches unsent.
    /// </summary>
    private static void ExecuteScript(object script, string updateName, IDbConnection connection)
    {
        if (script == null)
        {
            return;
        }
        StringBuilder stringBuilder = new StringBuilder();
        Logger.Info("Starting update: " + updateName);
        using (StringReader stringReader = new StringReader(SqlUtils.RemoveComments(script.ToString(), false, false)))
        {
            string line;
            while ((line = stringReader.ReadLine()) != null)
            {
                if (string.Equals(line.Trim(), "GO", StringComparison.InvariantCultureIgnoreCase))
                {
                    string batch = stringBuilder.ToString().Trim();
                    if (batch.Length > 0)
                    {
                        DB.Instance.ExecuteUpgradeQueryBreakingNetwork(connection, batch);
                    }
                    stringBuilder.Clear();
                }
                else
                {
                    stringBuilder.AppendLine(line);
                }
            }
        }
    }

    /// <summary>
    /// Collects resources whose key is 'upgradescript' followed by a number above fromVersion and
    /// up to toVersion. The SortedDictionary orders them numerically, so upgradescript100 comes
    /// after upgradescript99 even though it sorts before it as text. Keys that do not parse are
    /// ignored; two keys that parse to the same number, such as upgradescript021 and
    /// upgradescript21, make Add throw.
    /// </summary>
    private static SortedDictionary<int, BreakingNetworkUpgrade.UpgradeScript> GetUpgradeScripts(int fromVersion, int toVersion)
    {
        SortedDictionary<int, BreakingNetworkUpgrade.UpgradeScript> sortedDictionary = new SortedDictionary<int, BreakingNetworkUpgrade.UpgradeScript>();
        foreach (object obj in ResourceStrings.GetResourceManager().GetResourceSet(CultureInfo.CurrentUICulture, true, true))
        {
            DictionaryEntry entry = (DictionaryEntry)obj;
            string key = entry.Key.ToString();
            int scriptNumber;
            if (key.StartsWith("upgradescript") && int.TryParse(key.Replace("upgradescript", "").Trim(), out scriptNumber) && scriptNumber > fromVersion && scriptNumber <= toVersion)
            {
                sortedDictionary.Add(scriptNumber, new BreakingNetworkUpgrade.UpgradeScript(key, entry.Value));
            }
        }
        return sortedDictionary;
    }

    /// <summary>
    /// Rewrites every scan exclusion as one row per registered server. Each asset name from the
    /// snapshot is deleted and then re-inserted with its comment once for each server in
    /// tsysASServers. If an asset name appears twice in the snapshot, the later row's delete
    /// removes the copies made for the earlier one, so the last comment wins. With no servers, the
    /// exclusions are deleted and none are re-created.
    /// </summary>
    private static void MigrateDoNotScanList(IDbConnection connection)
    {
        DataTable doNotScanTable = DB.Instance.ExecuteDataTableBreakingNetwork(connection, "SELECT * FROM TsysDonotscan", Array.Empty<IDbDataParameter>());
        try
        {
            foreach (DataRow doNotScanRow in doNotScanTable.Rows)
            {
                DB.Instance.ExecuteNonQuery(connection, "DELETE FROM TsysDonotscan WHERE Assetname=@Assetname", new IDbDataParameter[]
                {
                    DB.Instance.NewDBParameter("@Assetname", doNotScanRow["Assetname"])
                });
                // The server list is re-read for every exclusion row and disposed after each use.
                using (DataTable serversTable = DB.Instance.ExecuteDataTableBreakingNetwork(connection, "SELECT Servername FROM tsysASServers", Array.Empty<IDbDataParameter>()))
                {
                    foreach (DataRow serverRow in serversTable.Rows)
                    {
                        DB.Instance.ExecuteNonQueryBreakingNetwork(connection, "INSERT INTO TsysDonotscan (ServerName, Assetname, Comment) values (@ServerName,@Assetname,@Comment)", new IDbDataParameter[]
                        {
                            DB.Instance.NewDBParameter("@ServerName", serverRow["ServerName"]),
                            DB.Instance.NewDBParameter("@Assetname", doNotScanRow["Assetname"]),
                            DB.Instance.NewDBParameter("@Comment", doNotScanRow["Comment"])
                        });
                    }
                }
            }
        }
        finally
        {
            if (doNotScanTable != null)
            {
                ((IDisposable)doNotScanTable).Dispose();
            }
        }
    }

    /// <summary>
    /// Copies SMTP settings from the old per-server columns into a single tsysMailConfig row. The
    /// first server with SendAlertreports or SendEventAlerts set to 'True' is used; if no server
    /// has either flag set, the first server row is copied. Nothing is inserted when tsysASServers
    /// is empty.
    /// </summary>
    private static void MigrateMailConfig(IDbConnection connection)
    {
        DataTable serversTable = DB.Instance.ExecuteDataTableBreakingNetwork(connection, "SELECT * FROM tsysASServers", Array.Empty<IDbDataParameter>());
        try
        {
            bool inserted = false;
            if (serversTable.Rows.Count > 0)
            {
                foreach (DataRow serverRow in serversTable.Rows)
                {
                    // The double negation reads as: either flag's text is exactly 'True'. The
                    // break stops after the first match, so only one row is inserted.
                    if (!(serverRow["SendAlertreports"].ToString() != "True") || !(serverRow["SendEventAlerts"].ToString() != "True"))
                    {
                        DB.Instance.ExecuteNonQueryBreakingNetwork(connection, "INSERT INTO tsysMailConfig (ServerName, SMTPserver, SMTPport, SMTPFrom, SMTPFromDisplay, SMTPAuthenticate, SMTPUsername, SMTPPassword, SendAlertReports, SendEventAlerts, SMTPUseSSL)  VALUES (@ServerName,@SMTPserver, @SMTPport, @SMTPFrom, @SMTPFromDisplay, @SMTPAuthenticate, @SMTPUsername, @SMTPPassword, @SendAlertReports, @SendEventAlerts, @SMTPUseSSL)", new IDbDataParameter[]
                        {
                            DB.Instance.NewDBParameter("@ServerName", serverRow["ServerName"]),
                            DB.Instance.NewDBParameter("@SMTPserver", serverRow["SMTPserver"]),
                            DB.Instance.NewDBParameter("@SMTPport", serverRow["SMTPport"]),
                            DB.Instance.NewDBParameter("@SMTPFrom", serverRow["SMTPFrom"]),
                            DB.Instance.NewDBParameter("@SMTPFromDisplay", serverRow["SMTPFromDisplay"]),
                            DB.Instance.NewDBParameter("@SMTPAuthenticate", serverRow["SMTPAuthenticate"]),
                            DB.Instance.NewDBParameter("@SMTPUsername", serverRow["SMTPUsername"]),
                            DB.Instance.NewDBParameter("@SMTPPassword", serverRow["SMTPPassword"]),
                            DB.Instance.NewDBParameter("@SendAlertReports", serverRow["SendAlertReports"]),
                            DB.Instance.NewDBParameter("@SendEventAlerts", serverRow["SendEventAlerts"]),
                            DB.Instance.NewDBParameter("@SMTPUseSSL", serverRow["SMTPUseSSL"])
                        });
                        inserted = true;
                        break;
                    }
                }
                // This fallback row is only used when the loop found no server with either alert
                // flag set.
                DataRow firstServerRow = serversTable.Rows[0];
                if (!inserted)
                {
                    DB.Instance.ExecuteNonQueryBreakingNetwork(connection, "INSERT INTO tsysMailConfig (ServerName,SMTPserver,SMTPport, SMTPFrom,SMTPFromDisplay,SMTPAuthenticate,SMTPUsername,SMTPPassword,SendAlertReports,SendEventAlerts, SMTPUseSSL)  VALUES (@ServerName,@SMTPserver, @SMTPport, @SMTPFrom, @SMTPFromDisplay, @SMTPAuthenticate, @SMTPUsername, @SMTPPassword, @SendAlertReports, @SendEventAlerts, @SMTPUseSSL)", new IDbDataParameter[]
                    {
                        DB.Instance.NewDBParameter("@ServerName", firstServerRow["ServerName"]),
                        DB.Instance.NewDBParameter("@SMTPserver", firstServerRow["SMTPserver"]),
                        DB.Instance.NewDBParameter("@SMTPport", firstServerRow["SMTPport"]),
                        DB.Instance.NewDBParameter("@SMTPFrom", firstServerRow["SMTPFrom"]),
                        DB.Instance.NewDBParameter("@SMTPFromDisplay", firstServerRow["SMTPFromDisplay"]),
                        DB.Instance.NewDBParameter("@SMTPAuthenticate", firstServerRow["SMTPAuthenticate"]),
                        DB.Instance.NewDBParameter("@SMTPUsername", firstServerRow["SMTPUsername"]),
                        DB.Instance.NewDBParameter("@SMTPPassword", firstServerRow["SMTPPassword"]),
                        DB.Instance.NewDBParameter("@SendAlertReports", firstServerRow["SendAlertReports"]),
                        DB.Instance.NewDBParameter("@SendEventAlerts", firstServerRow["SendEventAlerts"]),
                        DB.Instance.NewDBParameter("@SMTPUseSSL", firstServerRow["SMTPUseSSL"])
                    });
                }
            }
        }
        finally
        {
            if (serversTable != null)
            {
                ((IDisposable)serversTable).Dispose();
            }
        }
    }

    /// <summary>
    /// The flag becomes true when at most one server is registered, including when there are none.
    /// </summary>
    private static void SetDefaultEncryptionKeyFlag(IDbConnection connection)
    {
        int serverCount = Utils.FixDbNullInt(DB.Instance.ExecuteScalarBreakingNetwork(connection, "SELECT COUNT(1) FROM tsysASServers", true, new IDbDataParameter[0]));
        DB.Instance.ExecuteNonQueryBreakingNetwork(connection, "UPDATE TsysConfig SET MultipleServersUseDefaultEncryptionKey = @MultipleServersUseDefaultEncryptionKey", new IDbDataParameter[]
        {
            DB.Instance.NewDBParameter("@MultipleServersUseDefaultEncryptionKey", serverCount <= 1)
        });
    }

    /// <summary>
    /// Converts the old fixed web roles into named roles with permission lists, and does nothing
    /// unless at least one old role lists members. Each known AuthID becomes a tsysRoles entry
    /// named after its description, with a shared base permission list plus extras for that AuthID;
    /// a role with no listed members gets every web user. An 'Asset Management 5.x' role then
    /// receives all users, and each user's Roleid in htblusers is set to it.
    /// </summary>
    private static void MigrateWebRoles(IDbConnection connection)
    {
        DataTable rolesTable = DB.Instance.ExecuteDataTableBreakingNetwork(connection, "SELECT AuthID, AuthMembers, AuthDescription FROM tsysWebRoles", Array.Empty<IDbDataParameter>());
        bool hasMembers = false;
        hasMembers = BreakingNetworkUpgrade.HasRoleMembers(rolesTable, hasMembers);
        if (!hasMembers)
        {
            return;
        }
        // The two excluded names are the unauthenticated placeholder accounts, so they never join
        // any role.
        DataTable usersTable = DB.Instance.ExecuteDataTableBreakingNetwork(connection, "SELECT Username FROM tsysWebUsers WHERE username <> '.\\Unauthenticated' AND username <> '..\\Unauthenticated'", Array.Empty<IDbDataParameter>());
        List<string> usernames = new List<string>();
        BreakingNetworkUpgrade.CollectUsernames(usersTable, usernames);
        foreach (DataRow roleRow in rolesTable.Rows)
        {
            string authMembers = Utils.FixDbNull<string>(roleRow["AuthMembers"]) ?? "";
            // Members are comma separated; empty pieces are dropped here, and whitespace-only ones
            // are skipped in AddRoleMembers. Example: 'a, ,b,' splits into 'a', ' ' and 'b', of
            // which only 'a' and 'b' are inserted.
            string[] members = authMembers.Split(new string[]
            {
                ","
            }, StringSplitOptions.RemoveEmptyEntries);
            // An old role with no members of its own is opened to every collected web user.
            if (members.Length == 0)
            {
                members = usernames.ToArray();
            }
            int authId = Utils.FixDbNullInt(roleRow["AuthID"]);
            string description = Utils.FixDbNull<string>(roleRow["AuthDescription"]);
            // Base permissions that every migrated role receives. The switch below appends the ids
            // specific to each AuthID, none of which repeat a base id.
            List<int> permissions = new List<int>
            {
                19, 20, 21, 23, 24, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41, 42, 46, 49
            };
            switch (authId)
            {
                case 2:
                    permissions.AddRange(new int[] { 1, 8 });
                    break;
                case 3:
                    permissions.AddRange(new int[] { 1, 9 });
                    break;
                case 4:
                    permissions.AddRange(new int[] { 1, 11 });
                    break;
                case 5:
                    permissions.AddRange(new int[] { 1, 7 });
                    break;
                case 6:
                    permissions.AddRange(new int[] { 1, 15 });
                    break;
                case 7:
                    permissions.AddRange(new int[] { 1, 12 });
                    break;
                case 8:
                    permissions.AddRange(new int[] { 1, 13 });
                    break;
                case 9:
                    permissions.AddRange(new int[] { 1, 2, 3, 4, 5 });
                    break;
                case 10:
                    permissions.AddRange(new int[] { 1, 14, 44 });
                    break;
                case 11:
                    permissions.AddRange(new int[] { 1, 10 });
                    break;
                case 12:
                    permissions.AddRange(new int[] { 1, 2, 3, 4, 5, 6 });
                    break;
                case 16:
                    permissions.AddRange(new int[] { 1, 17 });
                    break;
                case 17:
                    permissions.AddRange(new int[] { 1, 16 });
                    break;
                // An AuthID with no case here is not migrated; continue moves to the next role
                // without creating one.
                default:
                    continue;
            }
            // The select and insert on the role name are passed together, and the returned key
            // becomes roleId for the permission and member rows.
            int roleId = DB.Instance.GetUniqueKeyBreakingNetwork(connection, "SELECT * FROM tsysRoles WHERE Name=@n", "INSERT INTO tsysRoles (Name) VALUES (@n)", new IDbDataParameter[]
            {
                DB.Instance.NewDBParameter("@n", description)
            });
            BreakingNetworkUpgrade.AddRolePermissions(connection, permissions, roleId);
            BreakingNetworkUpgrade.AddRoleMembers(connection, members, roleId);
        }
        // The role key is fetched before the user check, so this query runs even when no users
        // exist; only the permissions and memberships depend on usernames.
        int assetManagementRoleId = DB.Instance.GetUniqueKeyBreakingNetwork(connection, "SELECT * FROM tsysRoles WHERE Name=@n", "INSERT INTO tsysRoles (Name) VALUES (@n)", new IDbDataParameter[]
        {
            DB.Instance.NewDBParameter("@n", "Asset Management 5.x")
        });
        List<int> assetManagementPermissions = new List<int>
        {
            19, 20, 21, 23, 24, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41, 42, 46, 49
        };
        assetManagementPermissions.AddRange(new int[] { 1, 47 });
        // Without users, the role gets neither permissions nor members.
        if (usernames.Count <= 0)
        {
            return;
        }
        BreakingNetworkUpgrade.AddAssetManagementPermissions(connection, assetManagementPermissions, assetManagementRoleId);
        // Names are trimmed both before the membership insert and before matching htblusers.name.
        foreach (string username in Enumerable.Where<string>(usernames, (s) => !string.IsNullOrWhiteSpace(s)))
        {
            DB.Instance.ExecuteNonQueryBreakingNetwork(connection, "INSERT INTO tsysRoleMembers (RoleID, Member) VALUES (@RoleID, @Member)", new IDbDataParameter[]
            {
                DB.Instance.NewDBParameter("@RoleID", assetManagementRoleId),
                DB.Instance.NewDBParameter("@Member", username.Trim())
            });
            DB.Instance.ExecuteNonQueryBreakingNetwork(connection, "UPDATE htblusers SET Roleid=@Roleid WHERE name=@name", new IDbDataParameter[]
            {
                DB.Instance.NewDBParameter("@Roleid", assetManagementRoleId),
                DB.Instance.NewDBParameter("@name", username.Trim())
            });
        }
    }

    /// <summary>
    /// Inserts one tsysRolePermissions row per id for the given role. No duplicate check is made,
    /// so the list must hold distinct ids.
    /// </summary>
    private static void AddAssetManagementPermissions(IDbConnection connection, List<int> permissions, int roleId)
    {
        foreach (int permissionId in permissions)
        {
            DB.Instance.ExecuteNonQueryBreakingNetwork(connection, "INSERT INTO tsysRolePermissions (RoleID, PermissionID) VALUES (@RoleID, @PermissionID)", new IDbDataParameter[]
            {
                DB.Instance.NewDBParameter("@RoleID", roleId),
                DB.Instance.NewDBParameter("@PermissionID", permissionId)
            });
        }
    }

    /// <summary>
    /// Adds each non-blank member, trimmed, as its own tsysRoleMembers row.
    /// </summary>
    private static void AddRoleMembers(IDbConnection connection, string[] members, int roleId)
    {
        foreach (string member in members)
        {
            if (!string.IsNullOrWhiteSpace(member))
            {
                DB.Instance.ExecuteNonQueryBreakingNetwork(connection, "INSERT INTO tsysRoleMembers (RoleID, Member) VALUES (@RoleID, @Member)", new IDbDataParameter[]
                {
                    DB.Instance.NewDBParameter("@RoleID", roleId),
                    DB.Instance.NewDBParameter("@Member", member.Trim())
                });
            }
        }
    }

    /// <summary>
    /// Same insert as AddAssetManagementPermissions, used for the roles migrated from tsysWebRoles.
    /// </summary>
    private static void AddRolePermissions(IDbConnection connection, List<int> permissions, int roleId)
    {
        foreach (int permissionId in permissions)
        {
            DB.Instance.ExecuteNonQueryBreakingNetwork(connection, "INSERT INTO tsysRolePermissions (RoleID, PermissionID) VALUES (@RoleID, @PermissionID)", new IDbDataParameter[]
            {
                DB.Instance.NewDBParameter("@RoleID", roleId),
                DB.Instance.NewDBParameter("@PermissionID", permissionId)
            });
        }
    }

    /// <summary>
    /// Appends Username values in table order, skipping rows whose value is null or blank after
    /// FixDbNull.
    /// </summary>
    private static void CollectUsernames(DataTable usersTable, List<string> usernames)
    {
        foreach (object obj in usersTable.Rows)
        {
            string username = Utils.FixDbNull<string>(((DataRow)obj)["Username"]);
            if (!string.IsNullOrWhiteSpace(username))
            {
                usernames.Add(username);
            }
        }
    }

    /// <summary>
    /// Returns true at the first role with a non-blank AuthMembers value. Otherwise it returns the
    /// value passed in, which the caller sets to false.
    /// </summary>
    private static bool HasRoleMembers(DataTable rolesTable, bool hasMembers)
    {
        foreach (object obj in rolesTable.Rows)
        {
            if (!string.IsNullOrWhiteSpace(Utils.FixDbNull<string>(((DataRow)obj)["AuthMembers"])))
            {
                hasMembers = true;
                break;
            }
        }
        return hasMembers;
    }

    /// <summary>
    /// Remaps permission ids for three roles found by name: 12 to 17 for Deployment, 9 to 13 for
    /// Add docs, and 12 to 16 for GlobalTabs. Only rows still holding the old id change, so a
    /// second run changes nothing more.
    /// </summary>
    private static void FixRolePermissions(IDbConnection connection)
    {
        DB.Instance.ExecuteNonQueryBreakingNetwork(connection, "UPDATE tsysRolePermissions SET PermissionID = 17 WHERE PermissionID = 12 AND RoleID IN (SELECT RoleID FROM tsysRoles WHERE Name = 'Deployment')", Array.Empty<IDbDataParameter>());
        DB.Instance.ExecuteNonQueryBreakingNetwork(connection, "UPDATE tsysRolePermissions SET PermissionID = 13 WHERE PermissionID = 9 AND RoleID IN (SELECT RoleID FROM tsysRoles WHERE Name = 'Add docs')", Array.Empty<IDbDataParameter>());
        DB.Instance.ExecuteNonQueryBreakingNetwork(connection, "UPDATE tsysRolePermissions SET PermissionID = 16 WHERE PermissionID = 12 AND RoleID IN (SELECT RoleID FROM tsysRoles WHERE Name = 'GlobalTabs')", Array.Empty<IDbDataParameter>());
    }

    /// <summary>
    /// Rewrites every knowledge base message through HtmlSanitizer.SanitizeHtml, one UPDATE per
    /// article keyed by kbid, even when the text is unchanged. A NULL message becomes an empty
    /// string through ToString before sanitizing.
    /// </summary>
    private static void SanitizeKnowledgeBase(IDbConnection connection)
    {
        DataTable articlesTable = DB.Instance.ExecuteDataTableBreakingNetwork(connection, "SELECT kbid, message FROM htblknowledgebase", Array.Empty<IDbDataParameter>());
        foreach (DataRow articleRow in articlesTable.Rows)
        {
            DB.Instance.ExecuteNonQueryBreakingNetwork(connection, "UPDATE htblknowledgebase SET message = @message WHERE kbid = @kbid", new IDbDataParameter[]
            {
                DB.Instance.NewDBParameter("@message", HtmlSanitizer.SanitizeHtml(articleRow["message"].ToString(), Array.Empty<string>())),
                DB.Instance.NewDBParameter("@kbid", articleRow["kbid"])
            });
        }
    }

    /// <summary>
    /// Splits each account's semicolon-separated aliases into one htblemailaccountaliases row per
    /// alias, carrying the account's display name. Empty parts are dropped, but parts are not
    /// trimmed: 'a;;b' gives two rows, and 'a; b' stores ' b' with its leading space.
    /// </summary>
    private static void MigrateEmailAliases(IDbConnection connection)
    {
        DataTable accountsTable = DB.Instance.ExecuteDataTableBreakingNetwork(connection, "SELECT accountid, aliases, displayname FROM htblemailaccounts", Array.Empty<IDbDataParameter>());
        foreach (DataRow accountRow in accountsTable.Rows)
        {
            foreach (string alias in accountRow["aliases"].ToString().Split(new string[]
            {
                ";"
            }, StringSplitOptions.RemoveEmptyEntries))
            {
                DB.Instance.ExecuteNonQueryBreakingNetwork(connection, "INSERT htblemailaccountaliases (accountid, email, displayname) VALUES (@accountid, @email, @displayname)", new IDbDataParameter[]
                {
                    DB.Instance.NewDBParameter("@accountid", accountRow["accountid"]),
                    DB.Instance.NewDBParameter("@email", alias),
                    DB.Instance.NewDBParameter("@displayname", accountRow["displayname"])
                });
            }
        }
    }

    /// <summary>
    /// Handles each asset of Assettype 18 whose first tblVmwareInfo row has no Version, or a
    /// Version without 'vcenter'. Its network rows and disks move from the asset to the host
    /// record, the info row is marked VmwareHost, and its guests are migrated. Every guest network
    /// MAC is then trimmed and upper-cased. One try covers everything, so an exception stops the
    /// remaining hosts and the MAC pass and is only logged.
    /// </summary>
    private static void MigrateVmwareData(IDbConnection connection)
    {
        try
        {
            DataTable hostsTable = DB.Instance.ExecuteDataTableBreakingNetwork(connection, "SELECT AssetID, lastchanged, lasttried FROM tblAssets WHERE Assettype = 18", Array.Empty<IDbDataParameter>());
            foreach (DataRow hostRow in hostsTable.Rows)
            {
                int assetId = Utils.FixDbNullInt(hostRow["AssetID"]);
                DataTable vmwareInfoTable = DB.Instance.ExecuteDataTableBreakingNetwork(connection, "SELECT VmwareID, Version FROM tblVmwareInfo WHERE AssetID = @AssetID", new IDbDataParameter[]
                {
                    DB.Instance.NewDBParameter("@AssetID", assetId)
                });
                // Assets with no tblVmwareInfo row are skipped, and only the first row is used
                // when there are several.
                if (vmwareInfoTable.Rows.Count != 0)
                {
                    string version = Utils.FixDbNull<string>(vmwareInfoTable.Rows[0]["Version"]);
                    // A blank Version counts as a host; any version text containing 'vcenter', in
                    // any case, is left alone.
                    if (string.IsNullOrWhiteSpace(version) || !version.ToLowerInvariant().Contains("vcenter"))
                    {
                        int hostId = Utils.FixDbNullInt(vmwareInfoTable.Rows[0]["VmwareID"]);
                        // Network rows are detached from the asset and re-keyed by HostID, the
                        // VmwareID of the info row, with type Physical.
                        DB.Instance.ExecuteNonQueryBreakingNetwork(connection, "UPDATE tblVmwareNetwork SET AssetId = null, HostID=@HostID, NetworkType=@NetworkType WHERE AssetID=@AssetID", new IDbDataParameter[]
                        {
                            DB.Instance.NewDBParameter("@AssetID", assetId),
                            DB.Instance.NewDBParameter("@NetworkType", NetworkType.Physical),
                            DB.Instance.NewDBParameter("@HostID", hostId)
                        });
                        // Every disk gets its own new datastore row on this host, marked
                        // accessible, and is then pointed at that datastore and unlinked from the
                        // asset. Example: three disks create three datastores.
                        foreach (DataRow diskRow in DB.Instance.ExecuteDataTableBreakingNetwork(connection, "SELECT DiskID FROM tblVmwareDisk WHERE AssetID = @AssetID", new IDbDataParameter[]
                        {
                            DB.Instance.NewDBParameter("@AssetID", assetId)
                        }).Rows)
                        {
                            // The value returned by the insert is used as the new datastore's id.
                            int datastoreId = DB.Instance.ExecuteInsertBreakingNetwork(connection, "INSERT INTO tblVmwareDatastores(HostID, Accessible) VALUES (@HostID, 1)", new IDbDataParameter[]
                            {
                                DB.Instance.NewDBParameter("@HostID", hostId)
                            });
                            DB.Instance.ExecuteNonQueryBreakingNetwork(connection, "UPDATE tblVmwareDisk SET DatastoreID=@DatastoreID, AssetID=null WHERE DiskID=@DiskID", new IDbDataParameter[]
                            {
                                DB.Instance.NewDBParameter("@DatastoreID", datastoreId),
                                DB.Instance.NewDBParameter("@DiskID", diskRow["DiskID"])
                            });
                        }
                        DB.Instance.ExecuteNonQueryBreakingNetwork(connection, "UPDATE tblVmwareInfo SET AssetType=@AssetType WHERE VmwareID=@VmwareID", new IDbDataParameter[]
                        {
                            DB.Instance.NewDBParameter("@AssetType", AssetTypes.VmwareHost),
                            DB.Instance.NewDBParameter("@VmwareID", hostId)
                        });
                        // The host asset's lastchanged and lasttried become the seen and tried
                        // times of any guest assets created for it.
                        BreakingNetworkUpgrade.MigrateVmwareGuests(Utils.FixDbNullDateTime(hostRow["lastchanged"]), Utils.FixDbNullDateTime(hostRow["lasttried"]), hostId, assetId, connection);
                    }
                }
            }
            // The pass covers every guest network row, not just those of migrated hosts. Blank
            // MACs are left untouched.
            DataTable guestNetworksTable = DB.Instance.ExecuteDataTableBreakingNetwork(connection, "SELECT GuestNetworkID, MacAddress FROM tblVmwareGuestNetwork", Array.Empty<IDbDataParameter>());
            if (guestNetworksTable.Rows.Count > 0)
            {
                foreach (DataRow guestNetworkRow in guestNetworksTable.Rows)
                {
                    string macAddress = guestNetworkRow["MacAddress"].ToString();
                    if (!string.IsNullOrWhiteSpace(macAddress))
                    {
                        DB.Instance.ExecuteNonQueryBreakingNetwork(connection, "UPDATE tblVmwareGuestNetwork SET MacAddress=@MacAddress WHERE GuestNetworkID=@GuestNetworkID", new IDbDataParameter[]
                        {
                            DB.Instance.NewDBParameter("@MacAddress", macAddress.Trim().ToUpperInvariant()),
                            DB.Instance.NewDBParameter("@GuestNetworkID", guestNetworkRow["GuestNetworkID"])
                        });
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Logger.Error("Error during upgrade oid vmware data: " + ex.GetInnermostExceptionMessage(""), ex);
        }
    }

    /// <summary>
    /// Loads the guests still keyed by the host's AssetID and passes them on; a host with no guests
    /// stops here.
    /// </summary>
    private static void MigrateVmwareGuests(DateTime lastChanged, DateTime lastTried, int hostId, int assetId, IDbConnection connection)
    {
        DataTable guestsTable = DB.Instance.ExecuteDataTableBreakingNetwork(connection, "SELECT GuestID, Name, lastchanged, Memory FROM tblVmwareGuest WHERE AssetID = @AssetID", new IDbDataParameter[]
        {
            DB.Instance.NewDBParameter("@AssetID", assetId)
        });
        if (guestsTable.Rows.Count == 0)
        {
            return;
        }
        BreakingNetworkUpgrade.MigrateGuestAssets(lastChanged, lastTried, hostId, connection, guestsTable);
    }

    /// <summary>
    /// Links or removes each guest of one host. A guest without MACs is deleted. A guest with a MAC
    /// matching an existing asset's MAC is pointed at that asset. Otherwise a new guest asset is
    /// built, added to asset group 0 and saved, and the guest row is pointed at it. All
    /// repositories share one DatabaseContext over the given connection, and a failure on one guest
    /// is logged at Info level before the next guest.
    /// </summary>
    private static void MigrateGuestAssets(DateTime lastChanged, DateTime lastTried, int hostId, IDbConnection connection, DataTable guestsTable)
    {
        DatabaseContext databaseContext = new DatabaseContext(connection);
        try
        {
            IAssetRepository assetRepository = RepositoryBuilder.GetRepository<IAssetRepository>();
            IAssetGroupRepository assetGroupRepository = RepositoryBuilder.GetRepository<IAssetGroupRepository>();
            // Group 0 is loaded once; every new asset joins it, and it is saved again after each
            // created guest.
            AssetGroup assetGroup = assetGroupRepository.GetAssetGroupById(0, databaseContext);
            IAssetMacAddressRepository macAddressRepository = RepositoryBuilder.GetRepository<IAssetMacAddressRepository>();
            IIndirectScanRepository indirectScanRepository = RepositoryBuilder.GetRepository<IIndirectScanRepository>();
            IAssetCustomRepository assetCustomRepository = RepositoryBuilder.GetRepository<IAssetCustomRepository>();
            // One VmwareGuestManager is shared by all guests of this host and uses the current
            // scan configuration.
            VmwareGuestManager vmwareGuestManager = new VmwareGuestManager(ServiceStart.ScanConfig, macAddressRepository, assetRepository, indirectScanRepository, assetCustomRepository);
            foreach (DataRow guestRow in guestsTable.Rows)
            {
                try
                {
                    DataTable guestMacsTable = DB.Instance.ExecuteDataTableBreakingNetwork(connection, "SELECT MacAddress FROM tblVmwareGuestNetwork WHERE GuestID = @GuestID", new IDbDataParameter[]
                    {
                        DB.Instance.NewDBParameter("@GuestID", guestRow["GuestID"])
                    });
                    // handled stays false only when the guest has MACs but none of them matches an
                    // existing asset.
                    bool handled = false;
                    if (guestMacsTable.Rows.Count > 0)
                    {
                        List<IDbDataParameter> macParameters = new List<IDbDataParameter>();
                        string macList = BreakingNetworkUpgrade.BuildMacParameterList(guestMacsTable, macParameters);
                        // Several assets can match; only the first row is used.
                        DataTable matchingAssetsTable = DB.Instance.ExecuteDataTableBreakingNetwork(connection, "SELECT tblAssetMacAddress.AssetID AS AssetID, tblAssets.Assettype AS Assettype FROM tblAssetMacAddress \n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\tINNER JOIN tblAssets ON tblAssetMacAddress.AssetID = tblAssets.AssetID \n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\tWHERE tblAssetMacAddress.Mac IN (" + macList + ")", macParameters.ToArray());
                        if (matchingAssetsTable.Rows.Count > 0)
                        {
                            int matchingAssetId = Utils.FixDbNullInt(matchingAssetsTable.Rows[0]["AssetID"]);
                            // The matched asset's Assettype is copied onto the guest, and an empty
                            // value falls back to VmwareGuest.
                            DataTable assetTypeTable = DB.Instance.ExecuteDataTableBreakingNetwork(connection, "SELECT Assettype FROM tblAssets WHERE AssetID = @AssetID", new IDbDataParameter[]
                            {
                                DB.Instance.NewDBParameter("@AssetID", matchingAssetId)
                            });
                            // The guest's MacAddress becomes its first network MAC, trimmed and
                            // upper-cased, even when a different MAC made the match.
                            DB.Instance.ExecuteNonQueryBreakingNetwork(connection, "UPDATE tblVmwareGuest SET AssetID=@AssetID, HostID=@HostID, MacAddress=@MacAddress, AssetType=@AssetType WHERE GuestID=@GuestID", new IDbDataParameter[]
                            {
                                DB.Instance.NewDBParameter("@AssetID", matchingAssetId),
                                DB.Instance.NewDBParameter("@HostID", hostId),
                                DB.Instance.NewDBParameter("@MacAddress", guestMacsTable.Rows[0]["MacAddress"].ToString().Trim().ToUpperInvariant()),
                                DB.Instance.NewDBParameter("@AssetType", string.IsNullOrEmpty(assetTypeTable.Rows[0]["Assettype"].ToString()) ? AssetTypes.VmwareGuest : assetTypeTable.Rows[0]["Assettype"]),
                                DB.Instance.NewDBParameter("@GuestID", guestRow["GuestID"])
                            });
                            handled = true;
                        }
                    }
                    else
                    {
                        // A guest with no network rows has nothing to match or to build an asset
                        // from, so its row is deleted.
                        handled = true;
                        DB.Instance.ExecuteNonQueryBreakingNetwork(connection, "DELETE FROM tblVmwareGuest WHERE GuestID=@GuestID", new IDbDataParameter[]
                        {
                            DB.Instance.NewDBParameter("@GuestID", guestRow["GuestID"])
                        });
                    }
                    if (!handled)
                    {
                        // The VirtualMachine carries the guest's MACs that are not already an
                        // asset's AssetUnique, and CreateGuestAsset takes its MAC from it.
                        VirtualMachine virtualMachine = BreakingNetworkUpgrade.BuildVirtualMachine(connection, guestMacsTable);
                        Asset asset = BreakingNetworkUpgrade.CreateGuestAsset(guestRow, assetGroup, lastChanged, lastTried, virtualMachine);
                        virtualMachine.Asset = asset;
                        // MAC addresses are updated and the group saved before the asset itself is
                        // saved. The asset's Id is only read from AddOrUpdateAndSave.
                        vmwareGuestManager.UpdateVmMacAddresses(virtualMachine, databaseContext);
                        assetGroupRepository.UpdateAndSave(assetGroup, databaseContext);
                        int id = assetRepository.AddOrUpdateAndSave(asset, databaseContext).Id;
                        DB.Instance.ExecuteNonQuery(connection, "UPDATE tblVmwareGuest SET AssetID=@AssetID, HostID=@HostID, MacAddress=@MacAddress, AssetType=@AssetType WHERE GuestID=@GuestID", new IDbDataParameter[]
                        {
                            DB.Instance.NewDBParameter("@AssetID", id),
                            DB.Instance.NewDBParameter("@HostID", hostId),
                            DB.Instance.NewDBParameter("@MacAddress", asset.Mac ?? string.Empty),
                            DB.Instance.NewDBParameter("@AssetType", AssetTypes.VmwareGuest),
                            DB.Instance.NewDBParameter("@GuestID", guestRow["GuestID"])
                        });
                    }
                }
                catch (Exception ex)
                {
                    Logger.Info("Upgrade - VM: " + ex.Message + " " + ex.StackTrace);
                }
            }
        }
        finally
        {
            if (databaseContext != null)
            {
                ((IDisposable)databaseContext).Dispose();
            }
        }
    }

    private static string BuildMacParameterList(DataTable macTable, List<IDbDataParameter> parameters)
    {
        List<string> names = new List<string>();
        foreach (DataRow macRow in macTable.Rows)
        {
            // The name comes from the count before this row is added, so the numbering starts at 0
            // and has no gaps.
            string name = "@Mac" + names.Count.ToString(CultureInfo.InvariantCulture);
            names.Add(name);
            parameters.Add(DB.Instance.NewDBParameter(name, macRow["MacAddress"].ToString()));
        }
        return string.Join(", ", names);
    }

    /// <summary>
    /// Builds a VirtualMachine from a guest's MACs, leaving out any MAC that equals an existing
    /// asset's AssetUnique. That comparison is an exact, case-sensitive match on the raw text. Kept
    /// MACs are upper-cased into NetworkDevices, and the last one kept also becomes MacAddress. An
    /// empty table returns a VirtualMachine whose NetworkDevices is not set.
    /// </summary>
    private static VirtualMachine BuildVirtualMachine(IDbConnection connection, DataTable guestMacsTable)
    {
        VirtualMachine virtualMachine = new VirtualMachine();
        if (guestMacsTable.Rows.Count <= 0)
        {
            return virtualMachine;
        }
        List<IDbDataParameter> macParameters = new List<IDbDataParameter>();
        string macList = BreakingNetworkUpgrade.BuildMacParameterList(guestMacsTable, macParameters);
        DataTable existingAssetsTable = DB.Instance.ExecuteDataTableBreakingNetwork(connection, "SELECT AssetUnique FROM tblAssets WHERE Mac IN (" + macList + ")", macParameters.ToArray());
        List<VmwareGuestNetwork> networkDevices = new List<VmwareGuestNetwork>();
        foreach (DataRow macRow in guestMacsTable.Rows)
        {
            // When no asset has one of these MACs, every non-blank MAC is kept.
            if (existingAssetsTable.Rows.Count <= 0 || !Enumerable.Any<DataRow>(existingAssetsTable.AsEnumerable(), (DataRow y) => y.Field<string>("AssetUnique") == macRow["MacAddress"].ToString()))
            {
                string macAddress = Utils.FixDbNull<string>(macRow["MacAddress"]);
                if (!string.IsNullOrWhiteSpace(macAddress))
                {
                    networkDevices.Add(new VmwareGuestNetwork
                    {
                        Mac = macAddress.ToUpperInvariant()
                    });
                    virtualMachine.MacAddress = macAddress.ToUpperInvariant();
                }
            }
        }
        virtualMachine.NetworkDevices = networkDevices;
        return virtualMachine;
    }

    /// <summary>
    /// Builds the new guest asset and adds it to the group's Assets. First-seen and last-seen both
    /// take the host's lastchanged, while LastChanged comes from the guest row. AssetUnique is the
    /// upper-cased MAC, or 'upgrade' plus a new GUID when there is none, so each guest without a
    /// MAC still gets a distinct value.
    /// </summary>
    private static Asset CreateGuestAsset(DataRow guestRow, AssetGroup assetGroup, DateTime lastChanged, DateTime lastTried, VirtualMachine virtualMachine)
    {
        Asset asset = new Asset
        {
            Assettype = AssetTypes.VmwareGuest,
            AssetTypeLock = new bool?(false),
            Scanserver = ServiceStart.ScanConfig.ThisServer,
            ServiceVersion = ServiceStart.ScanConfig.ServiceVersion,
            Lastseen = new DateTime?(lastChanged),
            Firstseen = new DateTime?(lastChanged),
            Lasttried = new DateTime?(lastTried),
            AssetName = Utils.FixDbNull<string>(guestRow["Name"]),
            AssetCustom = new List<AssetCustom>
            {
                new AssetCustom()
            },
            ManualMAC = false,
            Mac = virtualMachine.GetMacAddress,
            LastChanged = Utils.FixDbNullDateTime(guestRow["lastchanged"]),
            LocationID = -1,
            Memory = new decimal?(Utils.FixDbNull<decimal>(guestRow["Memory"])),
            AssetUnique = (string.IsNullOrWhiteSpace(virtualMachine.GetMacAddress) ? ("upgrade" + Guid.NewGuid().ToString()) : virtualMachine.GetMacAddress.ToUpperInvariant())
        };
        assetGroup.Assets.Add(asset);
        return asset;
    }

    /// <summary>
    /// Returns the notices for a given script number: three for 231, one each for 290 and 300, nine
    /// for 530, and none for any other number. Each notice has a fixed Id, so it keeps the same Id
    /// whichever upgrade path reaches it.
    /// </summary>
    private static List<NewFeature> GetNewFeatures(int scriptNumber)
    {
        List<NewFeature> list = new List<NewFeature>();
        switch (scriptNumber)
        {
            case 231:
                list.Add(new NewFeature
                {
                    Id = 1,
                    Name = "Silent Ralvorix install",
                    Icon = "Silent-Install-Icon.png",
                    Link = "https://www.ralvorix.com/knowledgebase/ralvorix-silent-install/",
                    IsGated = false,
                    Version = "8.0"
                });
                list.Add(new NewFeature
                {
                    Id = 2,
                    Name = "MIB Browser",
                    Icon = "MIB-Browser-Icon.png",
                    Link = "https://www.ralvorix.com/knowledgebase/mib-browser/",
                    IsGated = true,
                    Version = "8.0"
                });
                list.Add(new NewFeature
                {
                    Id = 3,
                    Name = "Asset Radar",
                    Icon = "Asset-Radar-Icon.png",
                    Link = "https://www.ralvorix.com/knowledgebase/asset-radar/",
                    IsGated = true,
                    Version = "8.0"
                });
                break;
            case 290:
                list.Add(new NewFeature
                {
                    Id = 4,
                    Name = "Credential-free Device Recognition",
                    Icon = "Asset-Recognition-Icon.png",
                    Link = "https://www.ralvorix.com/knowledgebase/credential-free-device-recognition/",
                    IsGated = true,
                    PermissionId = new int?(2),
                    Version = "8.2"
                });
                break;
            case 300:
                list.Add(new NewFeature
                {
                    Id = 5,
                    Name = "Microsoft Cloud Service",
                    Icon = "MicrosoftCloudService32.png",
                    Link = "https://www.ralvorix.com/knowledgebase/creating-microsoft-cloud-services-application/",
                    Version = "8.3",
                    IsGated = true
                });
                break;
            case 530:
                list.Add(new NewFeature
                {
                    Id = 11,
                    Icon = "aws48.png",
                    Name = "Support for multiple AWS account in the same region",
                    Link = "https://www.ralvorix.com/knowledgebase/how-to-scan-an-aws-cloud-environment/",
                    PermissionId = new int?(5),
                    IsGated = false,
                    Version = "10.0.0"
                });
                list.Add(new NewFeature
                {
                    Id = 12,
                    Icon = "Info.png",
                    Name = "Windows certificates scanning",
                    Link = "https://www.ralvorix.com/knowledgebase/windows-computer-certificates/",
                    PermissionId = new int?(5),
                    IsGated = false,
                    Version = "10.0.0"
                });
                list.Add(new NewFeature
                {
                    Id = 13,
                    Icon = "windows-store-app.png",
                    Name = "Microsoft Store Apps scanning",
                    Link = "https://www.ralvorix.com/knowledgebase/microsoft-store-apps/",
                    PermissionId = new int?(5),
                    IsGated = false,
                    Version = "10.0.0"
                });
                list.Add(new NewFeature
                {
                    Id = 14,
                    Icon = "services.png",
                    Name = "Windows drivers scanning",
                    Link = "https://www.youtube.com/watch?v=KXZUEx_7GTo",
                    PermissionId = new int?(5),
                    IsGated = false,
                    Version = "10.0.0"
                });
                list.Add(new NewFeature
                {
                    Id = 15,
                    Icon = "linux48.png",
                    Name = "Improved Linux scanning: custom file and directory scanning, users and groups, extra software",
                    Link = "https://www.ralvorix.com/knowledgebase/how-to-scan-linux-computers/",
                    PermissionId = new int?(5),
                    IsGated = false,
                    Version = "10.0.0"
                });
                list.Add(new NewFeature
                {
                    Id = 16,
                    Icon = "domain.gif",
                    Name = "LDAPS support for Active Directory scanning",
                    Link = "https://www.ralvorix.com/knowledgebase/ldaps/",
                    PermissionId = new int?(5),
                    IsGated = false,
                    Version = "10.0.0"
                });
                list.Add(new NewFeature
                {
                    Id = 17,
                    Icon = "azureAd16.png",
                    Name = "Microsoft Entra ID (Azure Active Directory) users and groups scanning",
                    Link = "https://www.ralvorix.com/knowledgebase/azure-active-directory/",
                    PermissionId = new int?(5),
                    IsGated = false,
                    Version = "10.0.0"
                });
                list.Add(new NewFeature
                {
                    Id = 18,
                    Icon = "Info.png",
                    Name = "Extended monitor data",
                    Link = "https://content.ralvorix.com/EDSVideo",
                    PermissionId = new int?(5),
                    IsGated = false,
                    Version = "10.0.0"
                });
                list.Add(new NewFeature
                {
                    Id = 19,
                    Icon = "Info.png",
                    Name = "Windows rename detection without MAC address",
                    Link = "https://www.ralvorix.com/knowledgebase/windows-rename-detection/",
                    PermissionId = new int?(5),
                    IsGated = false,
                    Version = "10.0.0"
                });
                break;
        }
        return list;
    }

    /// <summary>
    /// Saves each notice through INewFeatureRepository in a context over the given connection. If
    /// saving throws while the connection is open, the error is logged and the remaining notices
    /// are dropped. If the connection is not open, it waits 5 minutes and retries the whole list,
    /// with no limit on retries, blocking this thread meanwhile. An empty list saves nothing and
    /// returns at once.
    /// </summary>
    private static void SaveNewFeatures(List<NewFeature> features, IDbConnection connection)
    {
        bool done = false;
        do
        {
            try
            {
                INewFeatureRepository repository = RepositoryBuilder.GetRepository<INewFeatureRepository>();
                DatabaseContext databaseContext = new DatabaseContext(connection);
                try
                {
                    foreach (NewFeature feature in features)
                    {
                        repository.AddAndSave(feature, databaseContext);
                    }
                    done = true;
                }
                finally
                {
                    if (databaseContext != null)
                    {
                        ((IDisposable)databaseContext).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                // Connection state decides the outcome: an open connection means the failure is
                // not a connectivity one, so retrying is abandoned.
                if (connection.State == ConnectionState.Open)
                {
                    Logger.Error(ex.GetInnermostExceptionMessage("Exception during creation of new features"), ex);
                    done = true;
                }
                else
                {
                    Logger.Error("Could not connect to the database, retrying in 5 minutes.", ex);
                    Thread.Sleep((int)TimeSpan.FromMinutes(5.0).TotalMilliseconds);
                }
            }
        }
        while (!done);
    }

    /// <summary>
    /// Cleans iframe web tab controls whose stored state mentions the domain checked in the code,
    /// for existing installs after scripts above 299. Controls are read in one context, sorted into
    /// deletions and updates by ClassifyWebTab, and written back in a second context, with
    /// deletions applied first.
    /// </summary>
    private static void CleanupWebTabs(IDbConnection connection, bool isNewInstall, int scriptNumber)
    {
        if (isNewInstall || scriptNumber <= 299)
        {
            return;
        }
        IWebTabControlRepository repository = RepositoryBuilder.GetRepository<IWebTabControlRepository>();
        List<WebTabControl> controls = null;
        DatabaseContext databaseContext = new DatabaseContext(connection);
        try
        {
            controls = repository.GetIFrameControls(databaseContext);
        }
        finally
        {
            if (databaseContext != null)
            {
                ((IDisposable)databaseContext).Dispose();
            }
        }
        // No iframe controls at all, or none mentioning the domain, leaves nothing to change.
        if (controls.IsNullOrEmpty<WebTabControl>())
        {
            return;
        }
        controls = Enumerable.ToList<WebTabControl>(Enumerable.Where<WebTabControl>(controls, (c) => c.State.CaseInsensitiveContains("ralvorix.com")));
        if (controls.IsNullOrEmpty<WebTabControl>())
        {
            return;
        }
        // Only the keys 'delete' and 'update' are used; ClassifyWebTab adds each control to one of
        // them or to neither.
        Dictionary<string, List<WebTabControl>> changes = new Dictionary<string, List<WebTabControl>>
        {
            {
                "delete",
                new List<WebTabControl>()
            },
            {
                "update",
                new List<WebTabControl>()
            }
        };
        foreach (WebTabControl control in controls)
        {
            BreakingNetworkUpgrade.ClassifyWebTab(changes, control);
        }
        DatabaseContext databaseContext2 = new DatabaseContext(connection);
        try
        {
            foreach (WebTabControl removedControl in changes["delete"])
            {
                repository.RemoveIFrameControlById(removedControl.Id, databaseContext2);
            }
            foreach (WebTabControl updatedControl in changes["update"])
            {
                repository.UpdateIFrameControl(updatedControl, databaseContext2);
            }
        }
        finally
        {
            if (databaseContext2 != null)
            {
                ((IDisposable)databaseContext2).Dispose();
            }
        }
    }

    /// <summary>
    /// Decides what to do with one iframe control from its XML state. Controls without state, or
    /// missing any of url, height, title, daily or urls, are left alone. Domain entries in the urls
    /// list are blanked first. If the main url does not mention the domain, only the cleaned list
    /// is saved. If it does and no usable url remains, the control is deleted; otherwise the first
    /// remaining url is promoted to the main url and its slot blanked.
    /// </summary>
    private static void ClassifyWebTab(Dictionary<string, List<WebTabControl>> changes, WebTabControl control)
    {
        if (control.StateAsXElement == null)
        {
            return;
        }
        XElement state = control.StateAsXElement;
        XElement urlElement = state.Element("url");
        string url = ((urlElement != null) ? urlElement.Value : null);
        XElement heightElement = state.Element("height");
        string height = ((heightElement != null) ? heightElement.Value : null);
        XElement titleElement = state.Element("title");
        string title = ((titleElement != null) ? titleElement.Value : null);
        XElement dailyElement = state.Element("daily");
        string daily = ((dailyElement != null) ? dailyElement.Value : null);
        XElement urlsElement = state.Element("urls");
        // The urls text is split on semicolons with empty parts kept, so blanked slots keep their
        // positions and the rejoined string has the same number of entries.
        string[] urls = ((urlsElement != null) ? urlsElement.Value.Split(';', StringSplitOptions.None) : null);
        if (url == null || height == null || title == null || daily == null || urls == null)
        {
            return;
        }
        BreakingNetworkUpgrade.ClearRalvorixUrls(urls);
        // The replacement control copies the identity and layout fields; only State is set below.
        WebTabControl webTabControl = new WebTabControl
        {
            Id = control.Id,
            TabId = control.TabId,
            ControlId = control.ControlId,
            RowId = control.RowId,
            ColumnId = control.ColumnId
        };
        if (!url.CaseInsensitiveContains("ralvorix.com"))
        {
            webTabControl.State = BreakingNetworkUpgrade.BuildState(url, height, title, daily, string.Join(";", urls)).ToString();
            changes["update"].Add(webTabControl);
            return;
        }
        // Whitespace-only entries count as blank in the all-blank test but as non-empty in the
        // single-entry count.
        if (Array.TrueForAll<string>(urls, new Predicate<string>(string.IsNullOrWhiteSpace)) || (Enumerable.Count<string>(urls, (string id) => !string.IsNullOrEmpty(id)) == 1 && urls.ContainsSubstring("ralvorix.com")))
        {
            changes["delete"].Add(webTabControl);
            return;
        }
        // Example: a main url on the domain with urls 'a;b' after blanking becomes main url 'a'
        // and urls ';b', so 'b' stays in the second slot.
        string newUrl = string.Empty;
        for (int j = 0; j < urls.Length; j++)
        {
            if (!urls[j].IsNullOrEmpty<char>())
            {
                newUrl = urls[j];
                urls[j] = string.Empty;
                break;
            }
        }
        webTabControl.State = BreakingNetworkUpgrade.BuildState(newUrl, height, title, daily, string.Join(";", urls)).ToString();
        changes["update"].Add(webTabControl);
    }

    /// <summary>
    /// Blanks, in place, every entry that mentions the domain, leaving an empty string in its slot.
    /// A null or empty array is left as it is.
    /// </summary>
    private static void ClearRalvorixUrls(string[] urls)
    {
        if (urls.IsNullOrEmpty<string>())
        {
            return;
        }
        for (int i = 0; i < urls.Length; i++)
        {
            if (urls[i].CaseInsensitiveContains("ralvorix.com"))
            {
                urls[i] = string.Empty;
            }
        }
    }

    /// <summary>
    /// Rebuilds the state element with its five children in a fixed order: url, height, title,
    /// daily, urls.
    /// </summary>
    private static XElement BuildState(string url, string height, string title, string daily, string urls)
    {
        return new XElement("state", new object[]
        {
            new XElement("url", url),
            new XElement("height", height),
            new XElement("title", title),
            new XElement("daily", daily),
            new XElement("urls", urls)
        });
    }

    /// <summary>
    /// Runs feature-gated SQL files once each. It does nothing with no enabled toggles, or when
    /// there is no Gated-Migrations folder under Resources/scripts in the application base
    /// directory. Recorded migrations are read first. Each pending file runs through ExecuteScript
    /// and is recorded under its file name without '.sql' only if it succeeds, so a failed file is
    /// tried again on the next call and a successful one never again.
    /// </summary>
    public static void ApplyGatedMigrations(IDbConnection connection)
    {
        List<FeatureToggle> allEnabledFeatureToggles = FeatureTogglesProvider.GetAllEnabledFeatureToggles();
        if (allEnabledFeatureToggles.Count == 0)
        {
            return;
        }
        DirectoryInfo directoryInfo = new DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "scripts", "Gated-Migrations"));
        if (!directoryInfo.Exists)
        {
            Logger.DBG("Path to the 'Gated-Migrations' folder doesn't exist (" + directoryInfo.FullName + ").");
            return;
        }
        IGatedMigrationRepository gatedMigrationRepository = PrineMex.DiContainer.GetInstance<IGatedMigrationRepository>();
        List<GatedMigration> executedMigrations = new List<GatedMigration>();
        DatabaseContext databaseContext = new DatabaseContext(connection);
        try
        {
            IQueryable<GatedMigration> dbSet = gatedMigrationRepository.GetDbSet(databaseContext);
            // A null DbSet or an empty table leaves executedMigrations empty, which makes every
            // matching file pending.
            List<GatedMigration> storedMigrations = ((dbSet != null) ? Enumerable.ToList<GatedMigration>(dbSet) : null);
            if (!storedMigrations.IsNullOrEmpty<GatedMigration>())
            {
                executedMigrations.AddRange(storedMigrations);
            }
        }
        finally
        {
            if (databaseContext != null)
            {
                ((IDisposable)databaseContext).Dispose();
            }
        }
        // Files run in the order DirectoryInfo.GetFiles returns them; this code does not sort
        // them.
        foreach (BreakingNetworkUpgrade.UpgradeScript script in BreakingNetworkUpgrade.GetPendingGatedScripts(directoryInfo, allEnabledFeatureToggles, executedMigrations))
        {
            string scriptName = script.GetFileName();
            try
            {
                BreakingNetworkUpgrade.ExecuteScript(script.GetContent(), scriptName, connection);
                Logger.Info("Executed the development script with file name '" + scriptName + "'.");
                DatabaseContext databaseContext2 = new DatabaseContext(connection);
                try
                {
                    // The stored name drops the last four characters, the '.sql' extension, so
                    // 'Reports.sql' is recorded as 'Reports' and matches its toggle key.
                    gatedMigrationRepository.AddAndSave(new GatedMigration
                    {
                        FeatureToggle = scriptName.Substring(0, scriptName.Length - 4)
                    }, databaseContext2);
                }
                finally
                {
                    if (databaseContext2 != null)
                    {
                        ((IDisposable)databaseContext2).Dispose();
                    }
                }
                Logger.Info("Added the feature toggle to tsysGatedMigrations.");
            }
            catch (Exception ex)
            {
                // The failure is logged and the next script still runs; nothing is recorded for
                // this one.
                Logger.Error(ex.GetInnermostExceptionMessage(("Error executing a development script: " + scriptName) + "."), ex);
            }
        }
    }

    /// <summary>
    /// Picks the .sql files whose name without extension equals an enabled toggle's key and has no
    /// recorded migration, both compared without regard to case, and reads each file's full text.
    /// An exception while checking or reading a file is logged and stops the scan, returning only
    /// the files collected before it.
    /// </summary>
    private static IEnumerable<BreakingNetworkUpgrade.UpgradeScript> GetPendingGatedScripts(DirectoryInfo directory, IReadOnlyCollection<FeatureToggle> enabledToggles, IReadOnlyCollection<GatedMigration> executedMigrations)
    {
        List<BreakingNetworkUpgrade.UpgradeScript> list = new List<BreakingNetworkUpgrade.UpgradeScript>();
        foreach (FileInfo item in directory.GetFiles("*.sql"))
        {
            string fileName = item.Name;
            string featureName = fileName.Substring(0, fileName.Length - 4);
            try
            {
                if (Enumerable.Any<FeatureToggle>(enabledToggles, (FeatureToggle toggle) => toggle.Key.CaseInsensitiveEquals(featureName)))
                {
                    if (!Enumerable.Any<GatedMigration>(executedMigrations, (GatedMigration migration) => migration.FeatureToggle.CaseInsensitiveEquals(featureName)))
                    {
                        Logger.Info("Adding " + fileName + " to the non-executed development scripts.");
                        StreamReader streamReader = item.OpenText();
                        try
                        {
                            list.Add(new BreakingNetworkUpgrade.UpgradeScript(fileName, streamReader.ReadToEnd()));
                        }
                        finally
                        {
                            if (streamReader != null)
                            {
                                ((IDisposable)streamReader).Dispose();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.GetInnermostExceptionMessage("Error executing development script: " + fileName + "."), ex);
                break;
            }
        }
        return list;
    }

    /// <summary>
    /// Pairs a script name with its content: a resource object for numbered scripts, or the file
    /// text for gated ones. ExecuteScript calls ToString on the content and does nothing when the
    /// content is null.
    /// </summary>
    public struct UpgradeScript
    {
        public UpgradeScript(string fileName, object content)
        {
            this.fileName = fileName;
            this.content = content;
        }

        public readonly string GetFileName()
        {
            return fileName;
        }

        public readonly object GetContent()
        {
            return content;
        }

        private readonly string fileName;

        private readonly object content;
    }
}
