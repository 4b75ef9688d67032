/*
 * Upgrades a SQL Server inventory database from its stored schema version to version 1110 when the
 * service starts. PerformSqlServerUpgrade reads the version and, when work is due, may take a
 * cross-server lock in TsysConfig. On version 0 it builds a fresh database from embedded
 * resources, then runs every embedded upgradescript resource above the stored version in ascending
 * order. After each script, version-keyed C# data migrations, new-feature announcements and iframe
 * cleanup run; after all scripts, the collected features are inserted, a second set of
 * version-keyed follow-ups runs, the lock is released, cloud change-tracking triggers are
 * refreshed and the license is re-checked. RunGatedMigrations and RerunLatestUpgradeScript are
 * separate entry points that share the same GO-batch executor.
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
using PrineMex.Domain.ActiveDirectory;
using PrineMex.Domain.AlertMailing;
using PrineMex.Domain.Enums;
using PrineMex.Domain.Helpdesk;
using PrineMex.Domain.Lec;
using PrineMex.Domain.vCenter;
using PrineMex.IBL;
using PrineMex.IDL;
using PrineMex.IDL.ActiveDirectory;
using PrineMex.IDL.AlertMailing;
using PrineMex.IDL.AutoUpdate;
using PrineMex.IDL.Helpdesk;
using PrineMex.IDL.Lec;
using PrineMex.LECServiceAgent.Interfaces.IBL;
using PrineMex.Logging;
using PrineMex.Syncer.Resync;
using PrineMex.Utilities;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.ELinq;
using PrineMex.Utilities.Exceptions;
using PrineMex.Utilities.Hashing;
using PrineMex.Utilities.License;
using PrineMex.Utilities.Sql;
using PrineMex.Utilities.Strings;
using Ralvorix.VCenterScanning.Domain;
using Service.Upgrade;
using LocalInstallationNotification = PrineMex.Domain.LocalInstallationNotifications.LocalInstallationNotification;
using NotificationEnums = PrineMex.Domain.Enums.LocalInstallationNotification;

/// <summary>
/// Most helpers are static and take the open upgrade connection as a parameter. Instance members
/// exist only where one of the three injected repositories is needed, or where they call such a
/// member.
/// </summary>
internal sealed class UpgradeManager
{
	/// <summary>
	/// Used to read website access groups and install status, and to set the license-expired
	/// install flag.
	/// </summary>
	private readonly ISystemConfigRepository _systemConfigRepository;

	/// <summary>
	/// Used only to ask whether an OT install is recorded before adding the OT notification.
	/// </summary>
	private readonly ICloudSiteInstallationRepository _cloudSiteInstallationRepository;

	/// <summary>
	/// Written only by UpdateAutoUpdateType, and only when the auto-update toggle is on.
	/// </summary>
	private readonly IAutoUpdateConfigRepository _autoUpdateConfigRepository;

	public UpgradeManager(ISystemConfigRepository systemConfigRepository, ICloudSiteInstallationRepository cloudSiteInstallationRepository, IAutoUpdateConfigRepository autoUpdateConfigRepository)
	{
		// Every dependency is required, so a missing one fails at construction rather than partway
		// through an upgrade.
		_systemConfigRepository = systemConfigRepository ?? throw new ArgumentNullException("systemConfigRepository");
		_cloudSiteInstallationRepository = cloudSiteInstallationRepository ?? throw new ArgumentNullException("cloudSiteInstallationRepository");
		_autoUpdateConfigRepository = autoUpdateConfigRepository ?? throw new ArgumentNullException("autoUpdateConfigRepository");
	}

	/// <summary>
	/// Entry point. It returns without work for non-SQL Server configurations, for databases
	/// already at or above 1110, and when the version cannot be read.
	/// </summary>
	public void PerformSqlServerUpgrade(IDbConnection sqlConnection)
	{
		if (!ServiceStart.ScanConfig.IsSqlServer)
		{
			return;
		}
		// Opens the caller's connection; the same connection is then used by nearly every step of
		// the upgrade.
		DB.Instance.OpenConnBreakingNetwork(sqlConnection);
		int num = GetCurrentSchemaVersion(sqlConnection);
		// int.MaxValue is the failure marker from GetCurrentSchemaVersion, so a failed read skips
		// the upgrade just as an up-to-date database does.
		if (num == int.MaxValue || num >= 1110)
		{
			return;
		}
		// The internal run goes through Telemetry.Instance.Execute, which hands it an Activity
		// (possibly null) and is asked to write to the log file.
		Telemetry.Instance.Execute(delegate(Activity activity)
		{
			PerformSqlServerUpgradeInternal(sqlConnection, num, activity);
		}, null, writeToLogFile: true, "PerformSqlServerUpgrade");
	}

	/// <summary>
	/// Takes the multi-server lock when needed, creates a new database when the version is 0, then
	/// runs the scripts and the license check in that order.
	/// </summary>
	private void PerformSqlServerUpgradeInternal(IDbConnection sqlConnection, int startSchemaVersion, Activity activity)
	{
		if (activity != null)
		{
			activity.AddTag("FromSchema", startSchemaVersion);
			activity.AddTag("ToSchema", 1110);
		}
		// Counts scan servers; the IF returns 0 when tsysASServers does not exist yet, so a
		// brand-new database never asks for the lock.
		int num = Utils.FixDbNullInt(DB.Instance.ExecuteScalarBreakingNetwork(sqlConnection, "IF (OBJECT_ID (N'tsysASServers', N'U') IS NOT NULL) SELECT COUNT(1) FROM tsysASServers ELSE SELECT 0", true));
		// The lock is used only on existing databases past version 133 that have more than one
		// server. For example, version 900 with 2 servers takes the lock, while version 900 with 1
		// server does not.
		bool flag = startSchemaVersion > 133 && ServiceStart.ScanConfig.IsSqlServer && num > 1;
		if (flag)
		{
			// flag2 makes the first claim attempt immediate; each later attempt waits 5 seconds
			// first.
			bool flag2 = true;
			int num2;
			do
			{
				if (!flag2)
				{
					Thread.Sleep(5000);
				}
				else
				{
					flag2 = false;
				}
				// The UPDATE claims the lock by writing this server's name. It affects a row only
				// when no server holds the lock or this server already holds it, so a restarted
				// holder can reclaim its own lock. Zero rows means another server is upgrading,
				// and the loop retries with no limit.
				num2 = DB.Instance.ExecuteNonQueryBreakingNetwork(sqlConnection, "UPDATE TsysConfig SET ServerCurrentlyUpdating=@ServerCurrentlyUpdating WHERE ServerCurrentlyUpdating IS NULL OR ServerCurrentlyUpdating=@ServerCurrentlyUpdating", DB.Instance.NewDBParameter("@ServerCurrentlyUpdating", ServiceStart.ScanConfig.ThisServer));
			}
			while (num2 <= 0);
		}
		// 0 is what GetCurrentSchemaVersion returns when TsysConfig or its Schemaversion column is
		// absent, so it marks a new install.
		if (startSchemaVersion == 0)
		{
			// The flag is set before the name check below, so it stays true even if that check
			// aborts the run.
			ServiceStart.ScanConfig.IsNewInstall = true;
			using DataTable dataTable = DB.Instance.ExecuteDataTableBreakingNetwork(sqlConnection, "SELECT DB_NAME()");
			// Creation runs as tables, views, procedures, then seed data. Each step logs its own
			// failure and does not stop the next one.
			if (dataTable.Rows.Count > 0)
			{
				CreateSqlServerDB(sqlConnection, "tables");
				CreateSqlServerDB(sqlConnection, "views");
				CreateSqlServerProcedures(sqlConnection);
				PopulatedData(sqlConnection);
				// After creation the database counts as version 20, so only scripts numbered 21 to
				// 1110 run next. Script 20 and the version-20 key hooks do not run on a fresh
				// install.
				startSchemaVersion = 20;
			}
			else
			{
				// No name row means the database cannot be identified, so creation, scripts and
				// license check are all skipped.
				Logger.Info("Could not get the current database name. Skipping upgrade.");
				return;
			}
		}
		// The lock flag is passed along so ExecuteUpgradeScripts can release the lock in its
		// finally block.
		ExecuteUpgradeScripts(startSchemaVersion, 1110, flag, sqlConnection, ServiceStart.ScanConfig.IsNewInstall);
		// Runs after the scripts. It does nothing for a new install.
		ValidateLicense(sqlConnection, ServiceStart.ScanConfig.IsNewInstall);
	}

	/// <summary>
	/// Stores the auto-update type through its repository when the auto-update feature toggle is
	/// enabled. skipUpdates true writes 1 and false writes 0.
	/// </summary>
	internal void UpdateAutoUpdateType(bool skipUpdates, IDbConnection sqlConnection)
	{
		if (!FeatureTogglesProvider.IsAutoUpdateEnabled)
		{
			return;
		}
		using DatabaseContext dbContext = new DatabaseContext(sqlConnection);
		_autoUpdateConfigRepository.UpdateType(skipUpdates ? 1 : 0, dbContext);
	}

	/// <summary>
	/// Runs the embedded populatedata resource. Failures are logged and swallowed, so a new install
	/// continues.
	/// </summary>
	private static void PopulatedData(IDbConnection sqlConnection)
	{
		try
		{
			ExecuteUpgradeQuery(ResourceStrings.GetResourceManager().GetObject("populatedata"), "Populate Data", sqlConnection);
		}
		catch (Exception exception)
		{
			Logger.Error(exception.GetInnermostExceptionMessage("Error populating data"), exception);
		}
	}

	/// <summary>
	/// Runs the embedded procedures resource. A failure is logged and the install continues.
	/// </summary>
	private static void CreateSqlServerProcedures(IDbConnection sqlConnection)
	{
		try
		{
			ExecuteUpgradeQuery(ResourceStrings.GetResourceManager().GetObject("procedures"), "Add Procedures", sqlConnection);
		}
		catch (Exception exception)
		{
			Logger.Error(exception.GetInnermostExceptionMessage("Error creating procedures"), exception);
		}
	}

	/// <summary>
	/// dbType serves as both the resource name and part of the log text. It is called with "tables"
	/// and then "views".
	/// </summary>
	private static void CreateSqlServerDB(IDbConnection sqlConnection, string dbType)
	{
		try
		{
			ExecuteUpgradeQuery(ResourceStrings.GetResourceManager().GetObject(dbType), "Create " + dbType, sqlConnection);
		}
		catch (Exception exception)
		{
			Logger.Error(exception.GetInnermostExceptionMessage("Error creating " + dbType.ToLowerInvariant()), exception);
		}
	}

	/// <summary>
	/// Runs the selected scripts and their follow-ups, and always releases the server lock it was
	/// given. The trigger refresh runs only when the try block ends normally.
	/// </summary>
	private void ExecuteUpgradeScripts(int startSchemaVersion, int toSchemaVersion, bool serverLockAcquired, IDbConnection sqlConnection, bool newInstall)
	{
		try
		{
			List<NewFeature> newFeatures = new List<NewFeature>();
			SortedDictionary<int, UpgradeScript> scriptsToRun = GetScriptsToRun(startSchemaVersion, toSchemaVersion);
			// Nothing in range means nothing to do. The finally block still releases the lock, but
			// the trigger refresh below is skipped.
			if (scriptsToRun.Count == 0)
			{
				Logger.Info("Could not find any upgrade script.");
				return;
			}
			try
			{
				// Makes sure the user schema exists: 1 means it already existed and 2 means it was
				// just created. Any other result returns and skips every script, while the lock is
				// still released. An exception is only logged, and the upgrade goes on.
				switch (Utils.FixDbNullInt(DB.Instance.ExecuteScalarBreakingNetwork(sqlConnection, "IF EXISTS (SELECT * FROM sys.schemas WHERE name = 'ralvorixuser')\r\n\t\t\t\t\t\t\t\t\t\t\t\tBEGIN\r\n\t\t\t\t\t\t\t\t\t\t\t\tSELECT 1\r\n\t\t\t\t\t\t\t\t\t\t\t\tEND\r\n\t\t\t\t\t\t\t\t\t\t\tELSE\r\n\t\t\t\t\t\t\t\t\t\t\t\tBEGIN\r\n\t\t\t\t\t\t\t\t\t\t\t\tEXEC('CREATE SCHEMA ralvorixuser')\r\n\t\t\t\t\t\t\t\t\t\t\t\tSELECT 2\r\n\t\t\t\t\t\t\t\t\t\t\t\tEND", false)))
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
			catch (Exception exception)
			{
				Logger.Error(exception.GetInnermostExceptionMessage("Unexpected Error during evaluation of ralvorixuser schema."), exception);
			}
			Logger.Info("Start truncating database during upgrade.");
			// Runs before any script, so log tables are emptied first when the database is close
			// to its size cap.
			TruncateDataBase(sqlConnection);
			Logger.Info("End truncating database during upgrade.");
			// Collects the versions whose script ran without an exception, in ascending order, for
			// the second follow-up pass.
			List<int> list = new List<int>();
			ExecuteUpgradeScriptsAndNewFeatures(sqlConnection, newInstall, scriptsToRun, list, newFeatures);
			// The features gathered during the script loop are written in one pass after every
			// script has run.
			InsertNewFeatures(newFeatures, sqlConnection);
			// Version-keyed follow-ups for scripts that succeeded run last, after the features are
			// stored.
			ExecuteExtraUpgradeScripts(list, newInstall, sqlConnection);
		}
		finally
		{
			// The lock is cleared only if this run took it. The UPDATE goes through DB.Instance's
			// own connection, not sqlConnection.
			if (serverLockAcquired)
			{
				DB.Instance.ExecuteNonQuery("UPDATE TsysConfig SET ServerCurrentlyUpdating=NULL");
			}
		}
		// Passing false means an upgrade only recreates triggers when a cloud configuration exists
		// and never drops them.
		RecreateChangeTrackingTriggers(false);
	}

	/// <summary>
	/// With a cloud configuration, triggers are recreated from the connection string. Without one,
	/// the cloud tracking data is dropped only when forceRemove is true. Errors are logged and
	/// never reach the caller.
	/// </summary>
	public void RecreateChangeTrackingTriggers(bool forceRemove)
	{
		try
		{
			Logger.Info("Verifying whether there is already a cloud configuration.");
			CloudConfiguration configuration;
			ICloudConfigurationRepository cloudConfigurationRepository = PrineMex.DiContainer.GetInstance<ICloudConfigurationRepository>();
			using (DatabaseContext databaseContext = new DatabaseContext(276, "RefreshCloudTriggers", "C:\\BuildAgent\\work\\33a3f945e1a4e74c\\Service\\Upgrade\\UpgradeManager.cs"))
			{
				// The configuration is read in a short-lived context that is disposed before any
				// trigger work.
				configuration = cloudConfigurationRepository.FirstOrDefault(databaseContext);
			}
			IDatabaseSqlServerManager instance = PrineMex.DiContainer.GetInstance<IDatabaseSqlServerManager>();
			if (configuration == null)
			{
				Logger.Info("No cloud configuration found.");
				// forceRemove matters only when no configuration exists. The drop opens its own
				// connection and runs three steps: drop triggers, clear change tracking, delete
				// cloud IDs.
				if (forceRemove)
				{
					Logger.Info("Dropping cloud database triggers.");
					using IDbConnection dbConnection = DB.Instance.NewDbConnection(288, "RefreshCloudTriggers", "C:\\BuildAgent\\work\\33a3f945e1a4e74c\\Service\\Upgrade\\UpgradeManager.cs");
					dbConnection.Open();
					instance.DropChangeTrackingTriggers(dbConnection);
					instance.ClearChangeTracking(dbConnection);
					instance.DeleteCloudIds(dbConnection);
				}
			}
			else
			{
				Logger.Info("Recreating the database triggers because the Service has been upgraded.");
				// Recreation works from DB.Instance.ConnectionString rather than from an open
				// connection.
				instance.CreateChangeTrackingTriggers(DB.Instance.ConnectionString);
			}
		}
		catch (Exception exception)
		{
			Logger.Error(exception.GetInnermostExceptionMessage("Something went wrong during the recreate of the database triggers."), exception);
		}
	}

	/// <summary>
	/// Runs each script in ascending order, with the version-20 hooks around it and per-version
	/// migrations after it. On upgrades past 229 it also collects feature announcements and runs
	/// iframe cleanup.
	/// </summary>
	private void ExecuteUpgradeScriptsAndNewFeatures(IDbConnection sqlConnection, bool newInstall, SortedDictionary<int, UpgradeScript> scriptsToRun, List<int> extraScripts, List<NewFeature> newFeatures)
	{
		foreach (KeyValuePair<int, UpgradeScript> item in scriptsToRun)
		{
			int key = item.Key;
			// The version is re-read for every script, so any script whose number is not above the
			// version stored at that moment is skipped.
			int currentSchemaVersion = GetCurrentSchemaVersion(sqlConnection);
			if (key <= currentSchemaVersion)
			{
				continue;
			}
			// Captured before the script runs and passed as the from version to the per-version
			// migration.
			int fromSchema = currentSchemaVersion;
			// Runs only for version 20, removing the keys that FinishUpgradeInformation restores
			// after the script.
			UpdateUpgradeInformation(sqlConnection, key);
			try
			{
				// The resource object is split into GO batches and executed. An exception from any
				// batch ends this script, but batches already run stay applied.
				ExecuteUpgradeQuery(item.Value.GetContent(), "upgradescript" + key, sqlConnection);
				// Added only when every batch succeeded. A failing script is logged and the loop
				// moves on to later scripts.
				extraScripts.Add(key);
			}
			catch (Exception exception)
			{
				Logger.Error(exception.GetInnermostExceptionMessage($"Error executing upgrade script {"upgradescript"}{key}."), exception);
			}
			// This and the migrations below run whether or not the script succeeded.
			FinishUpgradeInformation(sqlConnection, key);
			try
			{
				ExecuteExtraUpgradeScripts(sqlConnection, fromSchema, key);
				// Skipped for new installs and for versions up to 229. For example, an upgrade
				// from 500 collects the announcements for 530, 550 and 750.
				if (!newInstall && key > 229)
				{
					List<NewFeature> newFeatures2 = GetNewFeatures(key, sqlConnection);
					if (!newFeatures2.IsNullOrEmpty())
					{
						newFeatures.AddRange(newFeatures2);
					}
					AddIfIframe(sqlConnection);
				}
			}
			catch (Exception exception2)
			{
				Logger.Error(exception2.GetInnermostExceptionMessage($"Error executing extra upgrade script {"upgradescript"}{key}."), exception2);
			}
		}
	}

	/// <summary>
	/// Dispatches the C# data migration tied to one target version. Versions not listed do nothing.
	/// </summary>
	private static void ExecuteExtraUpgradeScripts(IDbConnection sqlConnection, int fromSchemaVersion, int toSchemaVersion)
	{
		switch (toSchemaVersion)
		{
		case 75:
			TransformDonotscanTable(sqlConnection);
			break;
		case 110:
			TransformMailConfigTable(sqlConnection);
			UpdateDefaultEncryptionKeyUsage(sqlConnection);
			break;
		case 126:
			ConvertWebrolesToRoles(sqlConnection);
			break;
		case 129:
			FixNewWebrolesPermission(sqlConnection);
			break;
		case 144:
			FixLinksInMessageText(sqlConnection);
			break;
		case 154:
			TransformEmailAccountsTable(sqlConnection);
			break;
		case 161:
			FixVmwareData(sqlConnection);
			break;
		case 201:
		{
			// Version 201 adds the permissions through IRoleManager, in a context over the upgrade
			// connection.
			IRoleManager instance = PrineMex.DiContainer.GetInstance<IRoleManager>();
			using DatabaseContext dbContext2 = new DatabaseContext(sqlConnection);
			instance.AddBitlockerPermissions(dbContext2);
			break;
		}
		}
	}

	/// <summary>
	/// Runs only for version 20, after that script, and restores the keys that
	/// UpdateUpgradeInformation removed.
	/// </summary>
	private static void FinishUpgradeInformation(IDbConnection sqlConnection, int schemaVersion)
	{
		if (schemaVersion != 20)
		{
			return;
		}
		TriggerMaintenance.AddSpListDataKeys(sqlConnection, true);
		TriggerMaintenance.AddSpListDataKeys(sqlConnection, true);
	}

	/// <summary>
	/// Runs only for version 20, before that script, removing the keys so the script can run.
	/// </summary>
	private static void UpdateUpgradeInformation(IDbConnection sqlConnection, int toSchemaVersion)
	{
		if (toSchemaVersion != 20)
		{
			return;
		}
		TriggerMaintenance.RemoveSpListDataKeys(sqlConnection, true);
		TriggerMaintenance.RemoveSpSaveDataKeyProteger(sqlConnection, true);
	}

	/// <summary>
	/// Second-pass follow-ups, in the ascending order the scripts ran. Each one has its own try
	/// block, so one failure does not block the others. Versions not listed are ignored.
	/// </summary>
	private void ExecuteExtraUpgradeScripts(List<int> extraScripts, bool newInstall, IDbConnection sqlConnection)
	{
		foreach (int extraScript in extraScripts)
		{
			try
			{
				switch (extraScript)
				{
				case 550:
					InsertFeatureNotification();
					break;
				case 600:
					UpdateWebrolesAndProgressBar(newInstall, sqlConnection);
					break;
				case 1000:
					AddOtAssetsWarningForOnPrem(sqlConnection);
					break;
				case 1075:
					UpdateEnterpriseUserProfiles();
					break;
				}
			}
			catch (Exception exception)
			{
				Logger.Error($"Error during extra script {extraScript}", exception);
			}
		}
	}

	/// <summary>
	/// Swaps the older cloud-only OT notice for one offering both linking options, but only for
	/// installations with no cloud configuration and no OT install.
	/// </summary>
	private void AddOtAssetsWarningForOnPrem(IDbConnection sqlConnection)
	{
		SqlRepository sqlRepository = new SqlRepository();
		ILocalInstallationNotificationManager instance = PrineMex.DiContainer.GetInstance<ILocalInstallationNotificationManager>();
		using DatabaseContext dbContext = new DatabaseContext(sqlConnection);
		// Removes any existing notification that matches these fields. This happens whether or not
		// the replacement below is added.
		instance.DeleteLocalInstallationNotification(new LocalInstallationNotification
		{
			Criticality = NotificationEnums.Criticality.Warn,
			Icon = "PLC_32x32.png",
			Title = "OT assets in Ralvorix Cloud",
			KbUrl = "https://www.vendor.example/knowledgebase/link-with-cloud/",
			IsDismissable = true,
			PermissionId = 5,
			Category = NotificationEnums.Category.Default,
			Description = "Operational technology (OT) assets are exclusive to Ralvorix Cloud. Link your installation with a Cloud site and check it out!"
		}, dbContext);
		// The replacement is added only when no cloud configuration exists and no OT install is
		// recorded.
		if (sqlRepository.GetCloudConfigurationCount(DB.Instance, sqlConnection) == 0 && !_cloudSiteInstallationRepository.GetHasOtInstall(dbContext))
		{
			// KbUrl and CustomKbUrlTitle each hold two entries joined by "|||", paired by
			// position.
			instance.AddAndSave(new LocalInstallationNotification
			{
				Criticality = NotificationEnums.Criticality.Warn,
				Icon = "PLC_32x32.png",
				Title = "OT assets",
				KbUrl = "https://community.vendor.example/t5/ralvorix-ot/link-ot-hub-with-ralvorix-sites/ta-p/65968|||https://community.vendor.example/t5/ralvorix-ot/link-ot-hub-with-ralvorix-on-premises/ta-p/70777",
				CustomKbUrlTitle = "Cloud info|||On-premises info",
				IsDismissable = true,
				PermissionId = 5,
				Category = NotificationEnums.Category.Prerequisites,
				Description = "Operation Technology (OT) assets can now be linked to either Ralvorix Sites or Ralvorix On-premises."
			}, dbContext);
		}
	}

	/// <summary>
	/// Version 600 follow-up. Existing installations also get their interval modes and website
	/// access groups migrated. The cloud resync runs in both cases.
	/// </summary>
	private void UpdateWebrolesAndProgressBar(bool newInstall, IDbConnection sqlConnection)
	{
		if (!newInstall)
		{
			UpdateScannedItemIntervalModes(sqlConnection);
			MoveWindowsAccessGroupsToTable(sqlConnection);
		}
		ResyncCloudData();
	}

	/// <summary>
	/// Version 1075 follow-up; it consists only of the cloud resync.
	/// </summary>
	private void UpdateEnterpriseUserProfiles()
	{
		ResyncCloudData();
	}

	/// <summary>
	/// Version 550 follow-up. A critical, dismissable notification is added only when some mail
	/// setting refers to gmail, and it is saved with a null context.
	/// </summary>
	private void InsertFeatureNotification()
	{
		if (!NotificationNeededForGmailChange())
		{
			return;
		}
		LocalInstallationNotification localInstallationNotification = new LocalInstallationNotification();
		localInstallationNotification.Criticality = NotificationEnums.Criticality.Critical;
		localInstallationNotification.Category = NotificationEnums.Category.Prerequisites;
		localInstallationNotification.Icon = "gmail.png";
		localInstallationNotification.Title = "Review your Gmail configuration after security changes by Google!";
		localInstallationNotification.KbUrl = "https://www.vendor.example/knowledgebase/gmail-configuration";
		localInstallationNotification.IsDismissable = true;
		localInstallationNotification.PermissionId = 5;
		LocalInstallationNotification notification = localInstallationNotification;
		PrineMex.DiContainer.GetInstance<ILocalInstallationNotificationManager>().AddAndSave(notification, null);
	}

	/// <summary>
	/// Blocks on the async calls with GetAwaiter().GetResult(). A full resync runs only when a
	/// partial cloud configuration exists and CanSyncToCloud is true.
	/// </summary>
	private void ResyncCloudData()
	{
		ICloudConfigurationRepository cloudConfigurationRepository = PrineMex.DiContainer.GetInstance<ICloudConfigurationRepository>();
		IScanConfig scanConfig = PrineMex.DiContainer.GetInstance<IScanConfig>();
		IResyncService instance2 = PrineMex.DiContainer.GetInstance<IResyncService>();
		CloudConfiguration configuration = cloudConfigurationRepository.GetPartialCloudConfiguration(DB.Instance.ConnectionString, scanConfig.ThisServer).GetAwaiter().GetResult();
		if (configuration != null && configuration.CanSyncToCloud)
		{
			instance2.ResyncAll(DB.Instance.ConnectionString, false, false).GetAwaiter().GetResult();
		}
	}

	/// <summary>
	/// Changes every interval whose Mode is None to Interval, leaves the rest alone, and then saves
	/// the whole set in one call.
	/// </summary>
	private void UpdateScannedItemIntervalModes(IDbConnection sqlConnection)
	{
		using DatabaseContext dbContext = new DatabaseContext(sqlConnection);
		IScannedItemIntervalRepository repository = PrineMex.DiContainer.GetInstance<IScannedItemIntervalRepository>();
		IQueryable<ScannedItemInterval> intervals = repository.GetDbSet(dbContext);
		foreach (ScannedItemInterval interval in intervals)
		{
			if (interval.Mode == ScanItemMode.None)
			{
				interval.Mode = ScanItemMode.Interval;
			}
		}
		repository.UpdateAndSaveMultiple(intervals.ToList(), dbContext);
	}

	/// <summary>
	/// Returns true when any email account's incoming or outgoing server, or any mail config's SMTP
	/// server, contains "gmail". string.Contains here is ordinal and case-sensitive, and every row
	/// is checked with no early exit.
	/// </summary>
	private bool NotificationNeededForGmailChange()
	{
		bool flag = false;
		IEmailAccountRepository emailAccountRepository = PrineMex.DiContainer.GetInstance<IEmailAccountRepository>();
		IMailConfigRepository mailConfigRepository = PrineMex.DiContainer.GetInstance<IMailConfigRepository>();
		List<EmailAccount> emailAccounts = emailAccountRepository.GetAll(null).ToList();
		List<MailConfig> mailConfigs = mailConfigRepository.GetAll(null).ToList();
		foreach (EmailAccount emailAccount in emailAccounts)
		{
			if (emailAccount.ServerIncoming.Contains("gmail") || emailAccount.ServerOutgoing.Contains("gmail"))
			{
				flag = true;
			}
		}
		foreach (MailConfig mailConfig in mailConfigs)
		{
			if (mailConfig.SmtpServer.Contains("gmail"))
			{
				flag = true;
			}
		}
		return flag;
	}

	/// <summary>
	/// Empties the event log tables only when the server reports engine edition 4 and used space is
	/// within 300 MB of the size cap derived from its version text. Any error in the size check
	/// leaves the tables alone.
	/// </summary>
	private static void TruncateDataBase(IDbConnection sqlConnection)
	{
		bool truncate = false;
		try
		{
			// For edition 4 the query maps the version text to a cap in GB. Other editions get -1,
			// and an unmatched version name gives NULL.
			DataTable editionTable = DB.Instance.ExecuteDataTableBreakingNetwork(sqlConnection, "SELECT d.engine_edition , maxsize = CASE WHEN engine_edition = 4 THEN CASE WHEN d.sversion_name LIKE '%2014%' THEN 10 WHEN d.sversion_name LIKE '%2012%' THEN 10 WHEN d.sversion_name LIKE '%2008 R2%' THEN 10 WHEN d.sversion_name LIKE '%2008%' THEN 4 WHEN d.sversion_name LIKE '%2005%' THEN 4 END ELSE -1 END FROM (SELECT sversion_name = SUBSTRING(v.ver, 0, CHARINDEX('-', v.ver) - 1) , engine_edition = SERVERPROPERTY('EngineEdition') , edition = SERVERPROPERTY('Edition') , server_name = SERVERPROPERTY('ServerName') FROM (SELECT ver = @@VERSION) v ) d");
			if (editionTable.Rows.Count > 0 && editionTable.Rows[0]["engine_edition"].ToString() == "4")
			{
				// The cap is converted to MB. NULL becomes 0 and -1 becomes -1024, and both stop
				// at the check below. A cap of 10 becomes 10240.
				long maxSize = (editionTable.Rows[0]["maxsize"] as int?).GetValueOrDefault() * 1024;
				if (maxSize > 0)
				{
					// size counts 8 KB pages, so size/128 is MB. Available is the free MB in each
					// file.
					DataTable filesTable = DB.Instance.ExecuteDataTableBreakingNetwork(sqlConnection, "SELECT name AS 'File Name' , physical_name AS 'Physical Name' , size/128 AS 'Size',size/128.0 - CAST(FILEPROPERTY(name, 'SpaceUsed') AS int)/128.0 AS 'Available'FROM sys.database_files;");
					long usedSize = 0L;
					foreach (DataRow row in filesTable.Rows)
					{
						// Each file adds its size minus its free space, truncated to whole MB. A
						// 9000 MB file with 200.7 MB free adds 8800.
						usedSize += Convert.ToInt32(row["Size"].ToString());
						usedSize -= Convert.ToInt32(Math.Truncate((decimal)row["Available"]));
					}
					// For example, a cap of 10240 MB with 10000 MB used leaves 240, which is 300
					// or less, so truncation happens.
					if (maxSize - usedSize <= 300)
					{
						truncate = true;
					}
				}
			}
		}
		catch (Exception exception)
		{
			// A failed size check is logged and leaves truncate false, so nothing is deleted.
			Logger.Error("Error during make free space in database", exception);
		}
		if (!truncate)
		{
			return;
		}
		// The three referencing log tables are emptied first.
		DB.Instance.ExecuteNonQueryBreakingNetwork(sqlConnection, "TRUNCATE TABLE [tblNtlog]");
		DB.Instance.ExecuteNonQueryBreakingNetwork(sqlConnection, "TRUNCATE TABLE [tblWindowsClusterLog]");
		DB.Instance.ExecuteNonQueryBreakingNetwork(sqlConnection, "TRUNCATE TABLE [tblHyperVLog]");
		// SQL Server refuses TRUNCATE on a table that a foreign key references, so the three
		// constraints are dropped before the message table is truncated and re-created afterwards.
		DB.Instance.ExecuteNonQueryBreakingNetwork(sqlConnection, "ALTER TABLE [tblNtlog] DROP CONSTRAINT [FK_tblntlog_tblntlogmessage]");
		DB.Instance.ExecuteNonQueryBreakingNetwork(sqlConnection, "ALTER TABLE [tblWindowsClusterLog] DROP CONSTRAINT [FK_tblWindowsClusterLog_tblNtlogMessage]");
		DB.Instance.ExecuteNonQueryBreakingNetwork(sqlConnection, "ALTER TABLE [tblHyperVLog] DROP CONSTRAINT [FK_tblHyperVLog_tblNtlogMessage]");
		DB.Instance.ExecuteNonQueryBreakingNetwork(sqlConnection, "TRUNCATE TABLE tblntlogmessage");
		// WITH NOCHECK adds the key without validating existing rows. The CHECK CONSTRAINT that
		// follows turns enforcement on for new rows.
		DB.Instance.ExecuteNonQueryBreakingNetwork(sqlConnection, "ALTER TABLE [tblNtlog] WITH NOCHECK ADD CONSTRAINT [FK_tblntlog_tblntlogmessage] FOREIGN KEY([MessageID]) REFERENCES [tblNtlogMessage] ([MessageID]) NOT FOR REPLICATION");
		DB.Instance.ExecuteNonQueryBreakingNetwork(sqlConnection, "ALTER TABLE [tblNtlog] CHECK CONSTRAINT [FK_tblntlog_tblntlogmessage]");
		DB.Instance.ExecuteNonQueryBreakingNetwork(sqlConnection, "ALTER TABLE [tblWindowsClusterLog] WITH NOCHECK ADD CONSTRAINT [FK_tblWindowsClusterLog_tblNtlogMessage] FOREIGN KEY([EventMessageId]) REFERENCES [tblNtlogMessage] ([MessageID]) NOT FOR REPLICATION");
		DB.Instance.ExecuteNonQueryBreakingNetwork(sqlConnection, "ALTER TABLE [tblWindowsClusterLog] CHECK CONSTRAINT [FK_tblWindowsClusterLog_tblNtlogMessage]");
		DB.Instance.ExecuteNonQueryBreakingNetwork(sqlConnection, "ALTER TABLE [tblHyperVLog] WITH NOCHECK ADD CONSTRAINT [FK_tblHyperVLog_tblNtlogMessage] FOREIGN KEY([EventMessageId]) REFERENCES [tblNtlogMessage] ([MessageID]) NOT FOR REPLICATION");
		DB.Instance.ExecuteNonQueryBreakingNetwork(sqlConnection, "ALTER TABLE [tblHyperVLog] CHECK CONSTRAINT [FK_tblHyperVLog_tblNtlogMessage]");
	}

	/// <summary>
	/// Returns 0 when TsysConfig or its Schemaversion column is missing. Any exception is logged
	/// and turned into int.MaxValue, which PerformSqlServerUpgrade treats as a reason to skip.
	/// </summary>
	private static int GetCurrentSchemaVersion(IDbConnection sqlConnection)
	{
		int schemaVersion;
		int attempt = 0;
		try
		{
			schemaVersion = Utils.FixDbNullInt(DB.Instance.ExecuteScalarBreakingNetwork(sqlConnection, "IF (OBJECT_ID (N'TsysConfig', N'U') IS NOT NULL AND EXISTS(SELECT 1 FROM sys.columns WHERE Name = N'Schemaversion' AND Object_ID = OBJECT_ID (N'TsysConfig', N'U'))) SELECT Schemaversion FROM TsysConfig ELSE SELECT 0", ref attempt, true), 20);
		}
		catch (Exception exception)
		{
			Logger.Error(exception.GetInnermostExceptionMessage("Could not get the current schema version of the database."), exception);
			schemaVersion = int.MaxValue;
		}
		return schemaVersion;
	}

	/// <summary>
	/// Splits a script into batches at lines holding only GO and runs each non-empty batch on the
	/// upgrade connection. A null script does nothing, so a missing resource is silent.
	/// </summary>
	private static void ExecuteUpgradeQuery(object script, string updateName, IDbConnection sqlConnection)
	{
		if (script == null)
		{
			return;
		}
		StringBuilder stringBuilder = new StringBuilder();
		Logger.Info("Starting update: " + updateName);
		using StringReader stringReader = new StringReader(SqlUtils.RemoveComments(script.ToString(), false, false));
		string line;
		while ((line = stringReader.ReadLine()) != null)
		{
			// A separator is a whole line that equals GO after trimming, compared without regard
			// to case.
			if (string.Equals(line.Trim(), "GO", StringComparison.InvariantCultureIgnoreCase))
			{
				string batch = stringBuilder.ToString().Trim();
				// Consecutive GO lines produce empty batches, which are skipped.
				if (batch.Length > 0)
				{
					DB.Instance.ExecuteUpgradeQueryBreakingNetwork(sqlConnection, batch);
				}
				stringBuilder.Clear();
			}
			else
			{
				// A batch runs only when a GO line follows it, so text after the last GO is never
				// executed.
				stringBuilder.AppendLine(line);
			}
		}
	}

	/// <summary>
	/// Collects resources named upgradescript plus a number, keeping versions above
	/// fromSchemaVersion and up to toSchemaVersion. From 1100 to 1110, upgradescript1101 through
	/// upgradescript1110 qualify where they exist. The SortedDictionary returns them in ascending
	/// order.
	/// </summary>
	private static SortedDictionary<int, UpgradeScript> GetScriptsToRun(int fromSchemaVersion, int toSchemaVersion)
	{
		SortedDictionary<int, UpgradeScript> scripts = new SortedDictionary<int, UpgradeScript>();
		foreach (DictionaryEntry entry in ResourceStrings.GetResourceManager().GetResourceSet(CultureInfo.CurrentUICulture, true, true))
		{
			string name = entry.Key.ToString();
			// The suffix is trimmed before parsing. Names whose suffix is not an integer are
			// ignored.
			if (name.StartsWith("upgradescript") && int.TryParse(name.Replace("upgradescript", "").Trim(), out int version) && version > fromSchemaVersion && version <= toSchemaVersion)
			{
				scripts.Add(version, new UpgradeScript(name, entry.Value));
			}
		}
		return scripts;
	}

	/// <summary>
	/// Version 75 migration. Each do-not-scan entry is replaced by one copy per scan server, each
	/// keeping the asset name and comment.
	/// </summary>
	private static void TransformDonotscanTable(IDbConnection sqlConnection)
	{
		using DataTable dataTable = DB.Instance.ExecuteDataTableBreakingNetwork(sqlConnection, "SELECT * FROM TsysDonotscan");
		foreach (DataRow row in dataTable.Rows)
		{
			DB.Instance.ExecuteNonQuery(sqlConnection, "DELETE FROM TsysDonotscan WHERE Assetname=@Assetname", DB.Instance.NewDBParameter("@Assetname", row["Assetname"]));
			using DataTable dataTable2 = DB.Instance.ExecuteDataTableBreakingNetwork(sqlConnection, "SELECT Servername FROM tsysASServers");
			foreach (DataRow row2 in dataTable2.Rows)
			{
				DB.Instance.ExecuteNonQueryBreakingNetwork(sqlConnection, "INSERT INTO TsysDonotscan (ServerName, Assetname, Comment) values (@ServerName,@Assetname,@Comment)", DB.Instance.NewDBParameter("@ServerName", row2["ServerName"]), DB.Instance.NewDBParameter("@Assetname", row["Assetname"]), DB.Instance.NewDBParameter("@Comment", row["Comment"]));
			}
		}
	}

	/// <summary>
	/// Version 110 migration. It creates a single tsysMailConfig row from the scan-server rows and
	/// does nothing when there are no servers.
	/// </summary>
	private static void TransformMailConfigTable(IDbConnection sqlConnection)
	{
		using DataTable dataTable = DB.Instance.ExecuteDataTableBreakingNetwork(sqlConnection, "SELECT * FROM tsysASServers");
		if (dataTable.Rows.Count <= 0)
		{
			return;
		}
		bool flag = false;
		foreach (DataRow row in dataTable.Rows)
		{
			// Flags are compared as text, so only values whose ToString is "True" count.
			if (row["SendAlertreports"].ToString() == "True" || row["SendEventAlerts"].ToString() == "True")
			{
				DB.Instance.ExecuteNonQueryBreakingNetwork(sqlConnection, "INSERT INTO tsysMailConfig (ServerName, SMTPserver, SMTPport, SMTPFrom, SMTPFromDisplay, SMTPAuthenticate, SMTPUsername, SMTPPassword, SendAlertReports, SendEventAlerts, SMTPUseSSL)  VALUES (@ServerName,@SMTPserver, @SMTPport, @SMTPFrom, @SMTPFromDisplay, @SMTPAuthenticate, @SMTPUsername, @SMTPPassword, @SendAlertReports, @SendEventAlerts, @SMTPUseSSL)", DB.Instance.NewDBParameter("@ServerName", row["ServerName"]), DB.Instance.NewDBParameter("@SMTPserver", row["SMTPserver"]), DB.Instance.NewDBParameter("@SMTPport", row["SMTPport"]), DB.Instance.NewDBParameter("@SMTPFrom", row["SMTPFrom"]), DB.Instance.NewDBParameter("@SMTPFromDisplay", row["SMTPFromDisplay"]), DB.Instance.NewDBParameter("@SMTPAuthenticate", row["SMTPAuthenticate"]), DB.Instance.NewDBParameter("@SMTPUsername", row["SMTPUsername"]), DB.Instance.NewDBParameter("@SMTPPassword", row["SMTPPassword"]), DB.Instance.NewDBParameter("@SendAlertReports", row["SendAlertReports"]), DB.Instance.NewDBParameter("@SendEventAlerts", row["SendEventAlerts"]), DB.Instance.NewDBParameter("@SMTPUseSSL", row["SMTPUseSSL"]));
				flag = true;
				// Stops at the first server with alerts enabled, so exactly one row is inserted on
				// this path.
				break;
			}
		}
		// When no server has alerts enabled, the first server's settings are copied instead.
		DataRow dataRow = dataTable.Rows[0];
		if (!flag)
		{
			DB.Instance.ExecuteNonQueryBreakingNetwork(sqlConnection, "INSERT INTO tsysMailConfig (ServerName,SMTPserver,SMTPport, SMTPFrom,SMTPFromDisplay,SMTPAuthenticate,SMTPUsername,SMTPPassword,SendAlertReports,SendEventAlerts, SMTPUseSSL)  VALUES (@ServerName,@SMTPserver, @SMTPport, @SMTPFrom, @SMTPFromDisplay, @SMTPAuthenticate, @SMTPUsername, @SMTPPassword, @SendAlertReports, @SendEventAlerts, @SMTPUseSSL)", DB.Instance.NewDBParameter("@ServerName", dataRow["ServerName"]), DB.Instance.NewDBParameter("@SMTPserver", dataRow["SMTPserver"]), DB.Instance.NewDBParameter("@SMTPport", dataRow["SMTPport"]), DB.Instance.NewDBParameter("@SMTPFrom", dataRow["SMTPFrom"]), DB.Instance.NewDBParameter("@SMTPFromDisplay", dataRow["SMTPFromDisplay"]), DB.Instance.NewDBParameter("@SMTPAuthenticate", dataRow["SMTPAuthenticate"]), DB.Instance.NewDBParameter("@SMTPUsername", dataRow["SMTPUsername"]), DB.Instance.NewDBParameter("@SMTPPassword", dataRow["SMTPPassword"]), DB.Instance.NewDBParameter("@SendAlertReports", dataRow["SendAlertReports"]), DB.Instance.NewDBParameter("@SendEventAlerts", dataRow["SendEventAlerts"]), DB.Instance.NewDBParameter("@SMTPUseSSL", dataRow["SMTPUseSSL"]));
		}
	}

	/// <summary>
	/// Sets MultipleServersUseDefaultEncryptionKey to true when there are 0 or 1 scan servers. With
	/// 3 servers it is false.
	/// </summary>
	private static void UpdateDefaultEncryptionKeyUsage(IDbConnection sqlConnection)
	{
		int num = Utils.FixDbNullInt(DB.Instance.ExecuteScalarBreakingNetwork(sqlConnection, "SELECT COUNT(1) FROM tsysASServers", true));
		DB.Instance.ExecuteNonQueryBreakingNetwork(sqlConnection, "UPDATE TsysConfig SET MultipleServersUseDefaultEncryptionKey = @MultipleServersUseDefaultEncryptionKey", DB.Instance.NewDBParameter("@MultipleServersUseDefaultEncryptionKey", num <= 1));
	}

	/// <summary>
	/// Version 126 migration. Each old web role becomes a role with permission lists. An extra role
	/// is created for all web users, and permissions and members are added to it only when such
	/// users exist.
	/// </summary>
	private static void ConvertWebrolesToRoles(IDbConnection sqlConnection)
	{
		int[] agentRoles = new int[] { 19, 20, 21, 23, 24, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41, 42, 46, 49 };
		int[] viewBasicActions = new int[] { 1, 8 };
		int[] viewAdvancedActions = new int[] { 1, 9 };
		int[] rescanComputers = new int[] { 1, 11 };
		int[] editData = new int[] { 1, 7 };
		int[] editReports = new int[] { 1, 15 };
		int[] addComments = new int[] { 1, 12 };
		int[] addDocs = new int[] { 1, 13 };
		int[] editConfiguration = new int[] { 1, 2, 3, 4, 5 };
		int[] editLicenses = new int[] { 1, 14, 44 };
		int[] wakeOnLan = new int[] { 1, 10 };
		int[] executeDatabaseScripts = new int[] { 1, 2, 3, 4, 5, 6 };
		int[] deployment = new int[] { 1, 17 };
		int[] globalTabs = new int[] { 1, 16 };
		int[] assetManagement = new int[] { 1, 47 };
		DataTable dt = DB.Instance.ExecuteDataTableBreakingNetwork(sqlConnection, "SELECT AuthID, AuthMembers, AuthDescription FROM tsysWebRoles");
		bool flag = false;
		// Converts only when at least one web role lists members. Otherwise it returns with no
		// roles created.
		foreach (DataRow row in dt.Rows)
		{
			if (!string.IsNullOrWhiteSpace(Utils.FixDbNull<string>(row["AuthMembers"])))
			{
				flag = true;
				break;
			}
		}
		if (!flag)
		{
			return;
		}
		// Collects every web user except the two unauthenticated entries.
		DataTable dataTable = DB.Instance.ExecuteDataTableBreakingNetwork(sqlConnection, "SELECT Username FROM tsysWebUsers WHERE username <> '.\\Unauthenticated' AND username <> '..\\Unauthenticated'");
		List<string> list = new List<string>();
		GetUsernames(dataTable, list);
		HandleWebroles(new HandleWebrolesModel
		{
			UpgradeSqlConnection = sqlConnection,
			Webroles = dt,
			WebUsers = list,
			AgentRoles = agentRoles,
			ViewBasicActions = viewBasicActions,
			ViewAdvancedActions = viewAdvancedActions,
			RescanComputers = rescanComputers,
			EditData = editData,
			EditReports = editReports,
			AddComments = addComments,
			AddDocs = addDocs,
			EditConfiguration = editConfiguration,
			EditLicenses = editLicenses,
			WakeOnLan = wakeOnLan,
			ExecuteDatabasescripts = executeDatabaseScripts,
			Deployment = deployment,
			GlobalTabs = globalTabs
		});
		// The extra role is found or inserted by name before the user check, so it exists even
		// when no permissions or members are added to it.
		int roleId = DB.Instance.GetUniqueKeyBreakingNetwork(sqlConnection, "SELECT * FROM tsysRoles WHERE Name=@n", "INSERT INTO tsysRoles (Name) VALUES (@n)", DB.Instance.NewDBParameter("@n", "Asset Management 5.x"));
		// The extra role gets the agent permissions plus the asset management list.
		List<int> permissions = new List<int>(agentRoles);
		permissions.AddRange(assetManagement);
		if (list.Count <= 0)
		{
			return;
		}
		AddRolePermissions(sqlConnection, permissions, roleId);
		AddRoleMembers(sqlConnection, list, roleId);
	}

	/// <summary>
	/// Adds each non-blank, trimmed member to the role and also sets that user's Roleid in
	/// htblusers.
	/// </summary>
	private static void AddRoleMembers(IDbConnection sqlConnection, List<string> members, int roleId)
	{
		foreach (string member in members)
		{
			if (!string.IsNullOrWhiteSpace(member))
			{
				DB.Instance.ExecuteNonQueryBreakingNetwork(sqlConnection, "INSERT INTO tsysRoleMembers (RoleID, Member) VALUES (@RoleID, @Member)", DB.Instance.NewDBParameter("@RoleID", roleId), DB.Instance.NewDBParameter("@Member", member.Trim()));
				DB.Instance.ExecuteNonQueryBreakingNetwork(sqlConnection, "UPDATE htblusers SET Roleid=@Roleid WHERE name=@name", DB.Instance.NewDBParameter("@Roleid", roleId), DB.Instance.NewDBParameter("@name", member.Trim()));
			}
		}
	}

	/// <summary>
	/// Inserts one permission row per list entry, in list order.
	/// </summary>
	private static void AddRolePermissions(IDbConnection sqlConnection, List<int> permissions, int roleId)
	{
		foreach (int permission in permissions)
		{
			DB.Instance.ExecuteNonQueryBreakingNetwork(sqlConnection, "INSERT INTO tsysRolePermissions (RoleID, PermissionID) VALUES (@RoleID, @PermissionID)", DB.Instance.NewDBParameter("@RoleID", roleId), DB.Instance.NewDBParameter("@PermissionID", permission));
		}
	}

	/// <summary>
	/// Creates a role for each old web role that AddPermissions maps. It is named after
	/// AuthDescription and reused if a role with that name already exists.
	/// </summary>
	private static void HandleWebroles(HandleWebrolesModel model)
	{
		IDbConnection sqlConnection = model.UpgradeSqlConnection;
		foreach (DataRow row in model.Webroles.Rows)
		{
			// Members come from the comma-separated AuthMembers. A role with no members gets every
			// web user.
			string[] members = (Utils.FixDbNull<string>(row["AuthMembers"]) ?? "").Split(new string[1] { "," }, StringSplitOptions.RemoveEmptyEntries);
			if (members.Length == 0)
			{
				members = model.WebUsers.ToArray();
			}
			int id = Utils.FixDbNullInt(row["AuthID"]);
			string description = Utils.FixDbNull<string>(row["AuthDescription"]);
			// Each role starts from a fresh copy of the agent permissions, so entries appended for
			// one role do not carry over to the next.
			List<int> permissions = new List<int>(model.AgentRoles);
			if (AddPermissions(new AddPermissionsModel
			{
				Id = id,
				Permissions = permissions,
				ViewBasicActions = model.ViewBasicActions,
				ViewAdvancedActions = model.ViewAdvancedActions,
				RescanComputers = model.RescanComputers,
				EditData = model.EditData,
				EditReports = model.EditReports,
				AddComments = model.AddComments,
				AddDocs = model.AddDocs,
				EditConfiguration = model.EditConfiguration,
				EditLicenses = model.EditLicenses,
				WakeOnLan = model.WakeOnLan,
				ExecuteDatabasescripts = model.ExecuteDatabasescripts,
				Deployment = model.Deployment,
				GlobalTabs = model.GlobalTabs
			}))
			{
				// AddPermissions returns true for ids it does not convert, and those roles are
				// skipped.
				continue;
			}
			int roleId = DB.Instance.GetUniqueKeyBreakingNetwork(sqlConnection, "SELECT * FROM tsysRoles WHERE Name=@n", "INSERT INTO tsysRoles (Name) VALUES (@n)", DB.Instance.NewDBParameter("@n", description));
			AddRolePermissions(sqlConnection, permissions, roleId);
			foreach (string member in members)
			{
				if (!string.IsNullOrWhiteSpace(member))
				{
					// Unlike AddRoleMembers, this path does not update htblusers.
					DB.Instance.ExecuteNonQueryBreakingNetwork(sqlConnection, "INSERT INTO tsysRoleMembers (RoleID, Member) VALUES (@RoleID, @Member)", DB.Instance.NewDBParameter("@RoleID", roleId), DB.Instance.NewDBParameter("@Member", member.Trim()));
				}
			}
		}
	}

	/// <summary>
	/// Adds every non-blank Username to the collection.
	/// </summary>
	private static void GetUsernames(DataTable dataTable, ICollection<string> users)
	{
		foreach (DataRow row in dataTable.Rows)
		{
			string text = Utils.FixDbNull<string>(row["Username"]);
			if (!string.IsNullOrWhiteSpace(text))
			{
				users.Add(text);
			}
		}
	}

	/// <summary>
	/// Appends the action list for the given web-role id to model.Permissions in place. It returns
	/// false when a role should be created and true to skip. For example, Id 4 leaves the agent
	/// permissions followed by 1 and 11, and returns false.
	/// </summary>
	private static bool AddPermissions(AddPermissionsModel model)
	{
		List<int> permissions = model.Permissions;
		switch (model.Id)
		{
		case 1:
			return true;
		case 2:
			permissions.AddRange(model.ViewBasicActions);
			break;
		case 3:
			permissions.AddRange(model.ViewAdvancedActions);
			break;
		case 4:
			permissions.AddRange(model.RescanComputers);
			break;
		case 5:
			permissions.AddRange(model.EditData);
			break;
		case 6:
			permissions.AddRange(model.EditReports);
			break;
		case 7:
			permissions.AddRange(model.AddComments);
			break;
		case 8:
			permissions.AddRange(model.AddDocs);
			break;
		case 9:
			permissions.AddRange(model.EditConfiguration);
			break;
		case 10:
			permissions.AddRange(model.EditLicenses);
			break;
		case 11:
			permissions.AddRange(model.WakeOnLan);
			break;
		case 12:
			permissions.AddRange(model.ExecuteDatabasescripts);
			break;
		case 16:
			permissions.AddRange(model.Deployment);
			break;
		case 17:
			permissions.AddRange(model.GlobalTabs);
			break;
		default:
			return true;
		}
		return false;
	}

	/// <summary>
	/// Version 129 migration. It remaps one permission id on each of three roles found by name.
	/// </summary>
	private static void FixNewWebrolesPermission(IDbConnection sqlConnection)
	{
		DB.Instance.ExecuteNonQueryBreakingNetwork(sqlConnection, "UPDATE tsysRolePermissions SET PermissionID = 17 WHERE PermissionID = 12 AND RoleID IN (SELECT RoleID FROM tsysRoles WHERE Name = 'Deployment')");
		DB.Instance.ExecuteNonQueryBreakingNetwork(sqlConnection, "UPDATE tsysRolePermissions SET PermissionID = 13 WHERE PermissionID = 9 AND RoleID IN (SELECT RoleID FROM tsysRoles WHERE Name = 'Add docs')");
		DB.Instance.ExecuteNonQueryBreakingNetwork(sqlConnection, "UPDATE tsysRolePermissions SET PermissionID = 16 WHERE PermissionID = 12 AND RoleID IN (SELECT RoleID FROM tsysRoles WHERE Name = 'GlobalTabs')");
	}

	/// <summary>
	/// Version 144 migration. Every knowledge-base message is rewritten through
	/// HtmlSanitizer.SanitizeHtml, with an empty string array as the second argument.
	/// </summary>
	private static void FixLinksInMessageText(IDbConnection sqlConnection)
	{
		using DataTable dataTable = DB.Instance.ExecuteDataTableBreakingNetwork(sqlConnection, "SELECT kbid, message FROM htblknowledgebase");
		foreach (DataRow row in dataTable.Rows)
		{
			DB.Instance.ExecuteNonQueryBreakingNetwork(sqlConnection, "UPDATE htblknowledgebase SET message = @message WHERE kbid = @kbid", DB.Instance.NewDBParameter("@message", HtmlSanitizer.SanitizeHtml(row["message"].ToString(), Array.Empty<string>())), DB.Instance.NewDBParameter("@kbid", row["kbid"]));
		}
	}

	/// <summary>
	/// Version 154 migration. Semicolon-separated aliases become separate alias rows that carry the
	/// account's display name. "a;b;" gives two rows.
	/// </summary>
	private static void TransformEmailAccountsTable(IDbConnection sqlConnection)
	{
		using DataTable dataTable = DB.Instance.ExecuteDataTableBreakingNetwork(sqlConnection, "SELECT accountid, aliases, displayname FROM htblemailaccounts");
		foreach (DataRow row in dataTable.Rows)
		{
			string[] array = row["aliases"].ToString().Split(new string[1] { ";" }, StringSplitOptions.RemoveEmptyEntries);
			foreach (string email in array)
			{
				DB.Instance.ExecuteNonQueryBreakingNetwork(sqlConnection, "INSERT htblemailaccountaliases (accountid, email, displayname) VALUES (@accountid, @email, @displayname)", DB.Instance.NewDBParameter("@accountid", row["accountid"]), DB.Instance.NewDBParameter("@email", email), DB.Instance.NewDBParameter("@displayname", row["displayname"]));
			}
		}
	}

	/// <summary>
	/// Version 161 migration. It moves VMware data for assets of type 18 onto the host records,
	/// links or creates guest assets, then normalizes every guest MAC. One try block covers
	/// everything, so an error stops the remaining work.
	/// </summary>
	private static void FixVmwareData(IDbConnection sqlConnection)
	{
		try
		{
			DataTable dataTable = DB.Instance.ExecuteDataTableBreakingNetwork(sqlConnection, "SELECT AssetID, lastchanged, lasttried FROM tblAssets WHERE Assettype = 18");
			foreach (DataRow assetRow in dataTable.Rows)
			{
				int num = Utils.FixDbNullInt(assetRow["AssetID"]);
				DataTable dataTable2 = DB.Instance.ExecuteDataTableBreakingNetwork(sqlConnection, "SELECT VmwareID, Version FROM tblVmwareInfo WHERE AssetID = @AssetID", DB.Instance.NewDBParameter("@AssetID", num));
				// Skipped when the asset has no VMware info row, or when its Version mentions
				// vcenter in any case.
				if (dataTable2.Rows.Count == 0 || (!string.IsNullOrWhiteSpace(Utils.FixDbNull<string>(dataTable2.Rows[0]["Version"])) && Utils.FixDbNull<string>(dataTable2.Rows[0]["Version"]).ToLowerInvariant().Contains("vcenter")))
				{
					continue;
				}
				int num2 = Utils.FixDbNullInt(dataTable2.Rows[0]["VmwareID"]);
				// The asset's networks are detached from the asset and bound to the host id as
				// physical networks.
				DB.Instance.ExecuteNonQueryBreakingNetwork(sqlConnection, "UPDATE tblVmwareNetwork SET AssetId = null, HostID=@HostID, NetworkType=@NetworkType WHERE AssetID=@AssetID", DB.Instance.NewDBParameter("@AssetID", num), DB.Instance.NewDBParameter("@NetworkType", NetworkType.Physical), DB.Instance.NewDBParameter("@HostID", num2));
				foreach (DataRow row in DB.Instance.ExecuteDataTableBreakingNetwork(sqlConnection, "SELECT DiskID FROM tblVmwareDisk WHERE AssetID = @AssetID", DB.Instance.NewDBParameter("@AssetID", num)).Rows)
				{
					// Each disk gets a new accessible datastore on the host and is moved onto it.
					int num3 = DB.Instance.ExecuteInsertBreakingNetwork(sqlConnection, "INSERT INTO tblVmwareDatastores(HostID, Accessible) VALUES (@HostID, 1)", DB.Instance.NewDBParameter("@HostID", num2));
					DB.Instance.ExecuteNonQueryBreakingNetwork(sqlConnection, "UPDATE tblVmwareDisk SET DatastoreID=@DatastoreID, AssetID=null WHERE DiskID=@DiskID", DB.Instance.NewDBParameter("@DatastoreID", num3), DB.Instance.NewDBParameter("@DiskID", row["DiskID"]));
				}
				DB.Instance.ExecuteNonQueryBreakingNetwork(sqlConnection, "UPDATE tblVmwareInfo SET AssetType=@AssetType WHERE VmwareID=@VmwareID", DB.Instance.NewDBParameter("@AssetType", AssetTypes.VMWareHost), DB.Instance.NewDBParameter("@VmwareID", num2));
				FixVmwareGuests(Utils.FixDbNullDateTime(assetRow["lastchanged"]), Utils.FixDbNullDateTime(assetRow["lasttried"]), num2, num, sqlConnection);
			}
			// This pass trims and upper-cases the MAC of every guest network row, not only those
			// touched above.
			DataTable dataTable3 = DB.Instance.ExecuteDataTableBreakingNetwork(sqlConnection, "SELECT GuestNetworkID, MacAddress FROM tblVmwareGuestNetwork");
			if (dataTable3.Rows.Count <= 0)
			{
				return;
			}
			foreach (DataRow row2 in dataTable3.Rows)
			{
				string text = row2["MacAddress"].ToString();
				if (!string.IsNullOrWhiteSpace(text))
				{
					DB.Instance.ExecuteNonQueryBreakingNetwork(sqlConnection, "UPDATE tblVmwareGuestNetwork SET MacAddress=@MacAddress WHERE GuestNetworkID=@GuestNetworkID", DB.Instance.NewDBParameter("@MacAddress", text.Trim().ToUpperInvariant()), DB.Instance.NewDBParameter("@GuestNetworkID", row2["GuestNetworkID"]));
				}
			}
		}
		catch (Exception ex)
		{
			Logger.Error("Error during upgrade oid vmware data: " + ex.GetInnermostExceptionMessage(""), ex);
		}
	}

	/// <summary>
	/// Looks up the guests of one asset and returns early when it has none.
	/// </summary>
	private static void FixVmwareGuests(DateTime lastChanged, DateTime lastTried, int hostId, int assetId, IDbConnection sqlConnection)
	{
		DataTable dataTable = DB.Instance.ExecuteDataTableBreakingNetwork(sqlConnection, "SELECT GuestID, Name, lastchanged, Memory FROM tblVmwareGuest WHERE AssetID = @AssetID", DB.Instance.NewDBParameter("@AssetID", assetId));
		if (dataTable.Rows.Count == 0)
		{
			return;
		}
		CreateVmwareAssetAndUpdateXrefTables(lastChanged, lastTried, hostId, sqlConnection, dataTable);
	}

	private static string GetMacAddressParameterList(DataTable macAddressTable, List<IDbDataParameter> parameters)
	{
		List<string> names = new List<string>();
		foreach (DataRow row in macAddressTable.Rows)
		{
			string name = "@Mac" + names.Count;
			names.Add(name);
			parameters.Add(DB.Instance.NewDBParameter(name, row.Field<string>("MacAddress") ?? string.Empty));
		}
		return string.Join(", ", names);
	}

	/// <summary>
	/// Each guest falls into one of three cases. With a MAC that matches an existing asset, the
	/// guest is linked to that asset. With no MAC, the guest row is deleted. With MACs and no
	/// match, a new guest asset is created in group 0 and linked.
	/// </summary>
	private static void CreateVmwareAssetAndUpdateXrefTables(DateTime lastChanged, DateTime lastTried, int hostId, IDbConnection sqlConnection, DataTable vmwareGuestTable)
	{
		using DatabaseContext databaseContext = new DatabaseContext(sqlConnection);
		IAssetRepository repository = RepositoryBuilder.GetRepository<IAssetRepository>();
		IAssetMacAddressRepository repository2 = RepositoryBuilder.GetRepository<IAssetMacAddressRepository>();
		IAssetGroupRepository repository3 = RepositoryBuilder.GetRepository<IAssetGroupRepository>();
		// Asset group 0 is loaded once and shared by every asset created in this loop.
		AssetGroup assetGroup = repository3.GetAssetGroupById(0, databaseContext);
		IIndirectScanRepository repository4 = RepositoryBuilder.GetRepository<IIndirectScanRepository>();
		IAssetCustomRepository repository5 = RepositoryBuilder.GetRepository<IAssetCustomRepository>();
		VmwareGuestManager manager = new VmwareGuestManager(ServiceStart.ScanConfig, repository2, repository, repository4, repository5);
		foreach (DataRow item in vmwareGuestTable.Rows)
		{
			try
			{
				DataTable dataTable = DB.Instance.ExecuteDataTableBreakingNetwork(sqlConnection, "SELECT MacAddress FROM tblVmwareGuestNetwork WHERE GuestID = @GuestID", DB.Instance.NewDBParameter("@GuestID", item["GuestID"]));
				bool flag = false;
				if (dataTable.Rows.Count > 0)
				{
					List<IDbDataParameter> macParameters = new List<IDbDataParameter>();
					string macParameterList = GetMacAddressParameterList(dataTable, macParameters);
					DataTable dt = DB.Instance.ExecuteDataTableBreakingNetwork(sqlConnection, "SELECT tblAssetMacAddress.AssetID AS AssetID, tblAssets.Assettype AS Assettype FROM tblAssetMacAddress \r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\tINNER JOIN tblAssets ON tblAssetMacAddress.AssetID = tblAssets.AssetID \r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\tWHERE tblAssetMacAddress.Mac IN (" + macParameterList + ")", macParameters.ToArray());
					if (dt.Rows.Count > 0)
					{
						// When several assets share a MAC, the first row returned wins.
						int num = Utils.FixDbNullInt(dt.Rows[0]["AssetID"]);
						DataTable dataTable2 = DB.Instance.ExecuteDataTableBreakingNetwork(sqlConnection, "SELECT Assettype FROM tblAssets WHERE AssetID = @AssetID", DB.Instance.NewDBParameter("@AssetID", num));
						// The guest takes the matched asset's type, or VMWareGuest when that type
						// is empty.
						DB.Instance.ExecuteNonQueryBreakingNetwork(sqlConnection, "UPDATE tblVmwareGuest SET AssetID=@AssetID, HostID=@HostID, MacAddress=@MacAddress, AssetType=@AssetType WHERE GuestID=@GuestID", DB.Instance.NewDBParameter("@AssetID", num), DB.Instance.NewDBParameter("@HostID", hostId), DB.Instance.NewDBParameter("@MacAddress", dataTable.Rows[0]["MacAddress"].ToString().Trim().ToUpperInvariant()), DB.Instance.NewDBParameter("@AssetType", string.IsNullOrEmpty(dataTable2.Rows[0]["Assettype"].ToString()) ? AssetTypes.VMWareGuest : dataTable2.Rows[0]["Assettype"]), DB.Instance.NewDBParameter("@GuestID", item["GuestID"]));
						flag = true;
					}
				}
				else
				{
					flag = true;
					// A guest with no network MACs is deleted and not turned into an asset.
					DB.Instance.ExecuteNonQueryBreakingNetwork(sqlConnection, "DELETE FROM tblVmwareGuest WHERE GuestID=@GuestID", DB.Instance.NewDBParameter("@GuestID", item["GuestID"]));
				}
				if (flag)
				{
					continue;
				}
				VirtualMachine virtualMachine = new VirtualMachine();
				List<VmwareGuestNetwork> list = new List<VmwareGuestNetwork>();
				AddMacAddressInformation(sqlConnection, dataTable, list, virtualMachine);
				Asset asset = CreateAsset(item, assetGroup, lastChanged, lastTried, virtualMachine);
				virtualMachine.Asset = asset;
				manager.UpdateVmMacAddresses(virtualMachine, databaseContext);
				// The group is saved, then the asset, whose saved Id is written back to the guest
				// row.
				repository3.UpdateAndSave(assetGroup, databaseContext);
				int objId = repository.AddOrUpdateAndSave(asset, databaseContext).Id;
				DB.Instance.ExecuteNonQuery(sqlConnection, "UPDATE tblVmwareGuest SET AssetID=@AssetID, HostID=@HostID, MacAddress=@MacAddress, AssetType=@AssetType WHERE GuestID=@GuestID", DB.Instance.NewDBParameter("@AssetID", objId), DB.Instance.NewDBParameter("@HostID", hostId), DB.Instance.NewDBParameter("@MacAddress", asset.Mac ?? string.Empty), DB.Instance.NewDBParameter("@AssetType", AssetTypes.VMWareGuest), DB.Instance.NewDBParameter("@GuestID", item["GuestID"]));
			}
			catch (Exception ex)
			{
				// A failure affects only this guest. It is logged at Info level and the loop goes
				// on.
				Logger.Info("Upgrade - VM: " + ex.Message + " " + ex.StackTrace);
			}
		}
	}

	/// <summary>
	/// Keeps the MACs that are not already the AssetUnique of an asset carrying one of these MACs.
	/// Each kept MAC is upper-cased and added as a network device. The last one kept becomes the
	/// VM's MacAddress.
	/// </summary>
	private static void AddMacAddressInformation(IDbConnection sqlConnection, DataTable macAddressTable, List<VmwareGuestNetwork> networkDevices, VirtualMachine newVmGuest)
	{
		if (macAddressTable.Rows.Count <= 0)
		{
			return;
		}
		List<IDbDataParameter> macParameters = new List<IDbDataParameter>();
		string macParameterList = GetMacAddressParameterList(macAddressTable, macParameters);
		DataTable dataTable = DB.Instance.ExecuteDataTableBreakingNetwork(sqlConnection, "SELECT AssetUnique FROM tblAssets WHERE Mac IN (" + macParameterList + ")", macParameters.ToArray());
		foreach (DataRow item in macAddressTable.Rows)
		{
			// This test compares AssetUnique with the raw MAC text. It also passes when no asset
			// matched any MAC.
			if (dataTable.Rows.Count <= 0 || !dataTable.AsEnumerable().Any((DataRow e) => e.Field<string>("AssetUnique") == item["MacAddress"]?.ToString()))
			{
				string text = Utils.FixDbNull<string>(item["MacAddress"]);
				if (!string.IsNullOrWhiteSpace(text))
				{
					networkDevices.Add(new VmwareGuestNetwork
					{
						Mac = text.ToUpperInvariant()
					});
					newVmGuest.MacAddress = text.ToUpperInvariant();
				}
			}
		}
		newVmGuest.NetworkDevices = networkDevices;
	}

	/// <summary>
	/// Builds a guest asset and adds it to group 0's Assets. AssetUnique is the upper-cased MAC, or
	/// "upgrade" followed by a new Guid when there is no MAC.
	/// </summary>
	private static Asset CreateAsset(DataRow vmwareGuestRow, AssetGroup groupZero, DateTime lastChanged, DateTime lastTried, VirtualMachine newVmGuest)
	{
		Asset asset = new Asset
		{
			Assettype = AssetTypes.VMWareGuest,
			AssetTypeLock = false,
			Scanserver = ServiceStart.ScanConfig.ThisServer,
			ServiceVersion = ServiceStart.ScanConfig.ServiceVersion,
			Lastseen = lastChanged,
			Firstseen = lastChanged,
			Lasttried = lastTried,
			AssetName = Utils.FixDbNull<string>(vmwareGuestRow["Name"]),
			AssetCustom = new List<AssetCustom> { new AssetCustom() },
			ManualMAC = false,
			Mac = newVmGuest.GetMacAddress,
			LastChanged = Utils.FixDbNullDateTime(vmwareGuestRow["lastchanged"]),
			LocationID = -1,
			Memory = Utils.FixDbNull<decimal>(vmwareGuestRow["Memory"]),
			AssetUnique = (string.IsNullOrWhiteSpace(newVmGuest.GetMacAddress) ? ("upgrade" + Guid.NewGuid()) : newVmGuest.GetMacAddress.ToUpperInvariant())
		};
		groupZero.Assets.Add(asset);
		return asset;
	}

	/// <summary>
	/// Returns the announcements tied to one schema version, and an empty list for any other
	/// version.
	/// </summary>
	private List<NewFeature> GetNewFeatures(int schemaVersion, IDbConnection sqlConnection)
	{
		List<NewFeature> list = new List<NewFeature>();
		switch (schemaVersion)
		{
		case 231:
			list.Add(new NewFeature
			{
				Id = 1,
				Name = "Silent Ralvorix install",
				Icon = "Silent-Install-Icon.png",
				Link = "https://www.vendor.example/knowledgebase/ralvorix-silent-install/",
				Version = "8.0",
				IsGated = false
			});
			list.Add(new NewFeature
			{
				Id = 2,
				Name = "MIB Browser",
				Icon = "MIB-Browser-Icon.png",
				Link = "https://www.vendor.example/knowledgebase/mib-browser/",
				Version = "8.0",
				IsGated = true
			});
			list.Add(new NewFeature
			{
				Id = 3,
				Name = "Asset Radar",
				Icon = "Asset-Radar-Icon.png",
				Link = "https://www.vendor.example/knowledgebase/asset-radar/",
				Version = "8.0",
				IsGated = true
			});
			break;
		case 290:
			list.Add(new NewFeature
			{
				Id = 4,
				Name = "Credential-free Device Recognition",
				Icon = "Asset-Recognition-Icon.png",
				Link = "https://www.vendor.example/knowledgebase/credential-free-device-recognition/",
				Version = "8.2",
				IsGated = true,
				PermissionId = 2
			});
			break;
		case 300:
			list.Add(new NewFeature
			{
				Id = 5,
				Name = "Microsoft Cloud Service",
				Icon = "MicrosoftCloudService32.png",
				Link = "https://www.vendor.example/knowledgebase/creating-microsoft-cloud-services-application/",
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
				Link = "https://www.vendor.example/knowledgebase/how-to-scan-an-aws-cloud-environment/",
				PermissionId = 5,
				IsGated = false,
				Version = "10.0.0"
			});
			list.Add(new NewFeature
			{
				Id = 12,
				Icon = "Info.png",
				Name = "Windows certificates scanning",
				Link = "https://www.vendor.example/knowledgebase/windows-computer-certificates/",
				PermissionId = 5,
				IsGated = false,
				Version = "10.0.0"
			});
			list.Add(new NewFeature
			{
				Id = 13,
				Icon = "Info.png",
				Name = "Microsoft Store Apps scanning",
				Link = "https://www.vendor.example/knowledgebase/microsoft-store-apps/",
				PermissionId = 5,
				IsGated = false,
				Version = "10.0.0"
			});
			list.Add(new NewFeature
			{
				Id = 14,
				Icon = "services.png",
				Name = "Windows drivers scanning",
				Link = "https://www.youtube.com/watch?v=KXZUEx_7GTo",
				PermissionId = 5,
				IsGated = false,
				Version = "10.0.0"
			});
			list.Add(new NewFeature
			{
				Id = 15,
				Icon = "linux48.png",
				Name = "Improved Linux scanning: custom file and directory scanning, users and groups, extra software",
				Link = "https://www.vendor.example/knowledgebase/how-to-scan-linux-computers/",
				PermissionId = 5,
				IsGated = false,
				Version = "10.0.0"
			});
			list.Add(new NewFeature
			{
				Id = 16,
				Icon = "domain.gif",
				Name = "LDAPS support for Active Directory scanning",
				Link = "https://www.vendor.example/knowledgebase/ldaps/",
				PermissionId = 5,
				IsGated = false,
				Version = "10.0.0"
			});
			list.Add(new NewFeature
			{
				Id = 17,
				Icon = "azureAd16.png",
				Name = "Microsoft Entra ID (Azure Active Directory) users and groups scanning",
				Link = "https://www.vendor.example/knowledgebase/azure-active-directory/",
				PermissionId = 5,
				IsGated = false,
				Version = "10.0.0"
			});
			list.Add(new NewFeature
			{
				Id = 18,
				Icon = "Info.png",
				Name = "Extended monitor data",
				Link = "https://content.vendor.example/EDSVideo",
				PermissionId = 5,
				IsGated = false,
				Version = "10.0.0"
			});
			list.Add(new NewFeature
			{
				Id = 19,
				Icon = "Info.png",
				Name = "Windows rename detection without MAC address",
				Link = "https://www.vendor.example/knowledgebase/windows-rename-detection/",
				PermissionId = 5,
				IsGated = false,
				Version = "10.0.0"
			});
			break;
		case 550:
			list.Add(new NewFeature
			{
				Id = 20,
				Icon = "Info.png",
				Name = "Welcome to the new menu layout",
				Link = "https://www.vendor.example/knowledgebase/old-new-ui/",
				MenuLink = "configuration/WebUsers/",
				PermissionId = 5,
				IsGated = false,
				Version = "10.2.0"
			});
			using (DatabaseContext dbContext = new DatabaseContext(sqlConnection))
			{
				// The version 550 agent auto-update entry is added only when Windows agent assets
				// exist.
				if (PrineMex.DiContainer.GetInstance<IAssetRepository>().DoAnyLsAgentWindowsAssetsExist(dbContext))
				{
					list.Add(new NewFeature
					{
						Id = 21,
						Icon = "LsAgent-Icon-32x32.png",
						Name = "Control auto-update for Windows LsAgent assets",
						Description = "Auto-update for Windows LsAgent assets can now be configured per group. Click the button below to configure their auto-update behavior.",
						Link = string.Empty,
						MenuLink = "Scanning/Echo/",
						PermissionId = 55,
						IsGated = false,
						Version = "10.2.0"
					});
				}
			}
			break;
		case 750:
			list.Add(new NewFeature
			{
				Id = 22,
				Icon = "activedirectory.png",
				Name = "Active Directory Local Administrative Password Solution (LAPS)",
				Description = "Configure your AD LAPS credential.",
				Link = "https://community.vendor.example/t5/scanning-your-network/scan-a-windows-computer-with-laps/ta-p/66295",
				MenuLink = "Scanning/Credentials/",
				PermissionId = 3,
				IsGated = false,
				Version = "10.4.0"
			});
			break;
		}
		return list;
	}

	/// <summary>
	/// Saves every feature with retries. If saving fails while the connection is open, the error is
	/// logged and the rest is abandoned. If it fails while the connection is not open, the method
	/// waits 5 minutes and starts the whole list again, with no limit. An empty list finishes at
	/// once.
	/// </summary>
	private static void InsertNewFeatures(List<NewFeature> newFeatures, IDbConnection sqlConnection)
	{
		bool flag = false;
		do
		{
			try
			{
				INewFeatureRepository repository = RepositoryBuilder.GetRepository<INewFeatureRepository>();
				using (DatabaseContext dbContext = new DatabaseContext(sqlConnection))
				{
					foreach (NewFeature newFeature in newFeatures)
					{
						repository.AddAndSave(newFeature, dbContext);
					}
				}
				flag = true;
				continue;
			}
			catch (Exception exception)
			{
				if (sqlConnection.State == ConnectionState.Open)
				{
					Logger.Error(exception.GetInnermostExceptionMessage("Exception during creation of new features"), exception);
					flag = true;
					continue;
				}
				Logger.Error("Could not connect to the database, retrying in 5 minutes.", exception);
				Thread.Sleep((int)TimeSpan.FromMinutes(5.0).TotalMilliseconds);
				continue;
			}
		}
		while (!flag);
	}

	/// <summary>
	/// Runs after each upgrade script past 229. It loads iframe tab controls, keeps those whose
	/// state mentions the filtered domain, and removes or rewrites them.
	/// </summary>
	private static void AddIfIframe(IDbConnection sqlConnection)
	{
		IWebTabControlRepository repository = RepositoryBuilder.GetRepository<IWebTabControlRepository>();
		List<WebTabControl> list;
		using (DatabaseContext dbContext = new DatabaseContext(sqlConnection))
		{
			list = repository.GetIFrameControls(dbContext);
		}
		if (list.IsNullOrEmpty())
		{
			return;
		}
		// The filter ignores case. When no control matches, nothing changes.
		list = list.Where((WebTabControl e) => e.State.CaseInsensitiveContains("vendor.example")).ToList();
		if (list.IsNullOrEmpty())
		{
			return;
		}
		Dictionary<string, List<WebTabControl>> controlsByAction = new Dictionary<string, List<WebTabControl>>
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
		foreach (WebTabControl item in list)
		{
			CategorizeIframeControls(controlsByAction, item);
		}
		using DatabaseContext dbContext2 = new DatabaseContext(sqlConnection);
		// Deletes run before updates, in one context.
		foreach (WebTabControl item2 in controlsByAction["delete"])
		{
			repository.RemoveIFrameControlById(item2.Id, dbContext2);
		}
		foreach (WebTabControl item3 in controlsByAction["update"])
		{
			repository.UpdateIFrameControl(item3, dbContext2);
		}
	}

	/// <summary>
	/// Sorts one iframe control into delete or update. A control whose state lacks url, height,
	/// title, daily or urls is left untouched.
	/// </summary>
	private static void CategorizeIframeControls(Dictionary<string, List<WebTabControl>> controlsByAction, WebTabControl controlToUpdate)
	{
		if (controlToUpdate.StateAsXElement == null)
		{
			return;
		}
		XElement xElement = controlToUpdate.StateAsXElement;
		string text = xElement.Element("url")?.Value;
		string text2 = xElement.Element("height")?.Value;
		string text3 = xElement.Element("title")?.Value;
		string text4 = xElement.Element("daily")?.Value;
		string[] array = xElement.Element("urls")?.Value.Split(';');
		if (text == null || text2 == null || text3 == null || text4 == null || array == null)
		{
			return;
		}
		// Blanks the domain entries in place, keeping every position so the joined urls string
		// keeps the same number of slots.
		RemoveRalvorixUrls(array);
		// Only the ids and grid position are copied. State is set by the branch below, and
		// controls marked for deletion carry none.
		WebTabControl webTabControl = new WebTabControl
		{
			Id = controlToUpdate.Id,
			TabId = controlToUpdate.TabId,
			ControlId = controlToUpdate.ControlId,
			RowId = controlToUpdate.RowId,
			ColumnId = controlToUpdate.ColumnId
		};
		// The main url does not mention the domain, so it is kept and only the cleaned urls list
		// is stored.
		if (!text.CaseInsensitiveContains("vendor.example"))
		{
			webTabControl.State = GetNewState(text, text2, text3, text4, string.Join(";", array)).ToString();
			controlsByAction["update"].Add(webTabControl);
		}
		else if (Array.TrueForAll(array, string.IsNullOrWhiteSpace) || array.Count((string e) => !string.IsNullOrEmpty(e)) == 1 && array.ContainsSubstring("vendor.example"))
		{
			// The main url is a domain link and no other URL is left, so the control is removed.
			controlsByAction["delete"].Add(webTabControl);
		}
		else
		{
			// The first remaining URL is promoted to the main url and its slot blanked. For urls
			// "x;;y" the new state has url x and urls ";;y".
			string text5 = string.Empty;
			int i;
			for (i = 0; i < array.Length; i++)
			{
				if (!string.IsNullOrEmpty(array[i]))
				{
					text5 = array[i];
					array[i] = string.Empty;
					break;
				}
			}
			webTabControl.State = GetNewState(text5, text2, text3, text4, string.Join(";", array)).ToString();
			controlsByAction["update"].Add(webTabControl);
		}
	}

	/// <summary>
	/// Replaces every entry that mentions the filtered domain, ignoring case, with an empty string.
	/// The array length stays the same.
	/// </summary>
	private static void RemoveRalvorixUrls(string[] urls)
	{
		if (urls.IsNullOrEmpty())
		{
			return;
		}
		for (int i = 0; i < urls.Length; i++)
		{
			if (urls[i].CaseInsensitiveContains("vendor.example"))
			{
				urls[i] = string.Empty;
			}
		}
	}

	/// <summary>
	/// Builds the state element with url, height, title, daily and urls children, in that order.
	/// </summary>
	private static XElement GetNewState(string url, string height, string title, string daily, string urls)
	{
		return new XElement("state", new XElement("url", url), new XElement("height", height), new XElement("title", title), new XElement("daily", daily), new XElement("urls", urls));
	}

	/// <summary>
	/// For each enabled feature toggle, runs the Gated-Migrations .sql file named after it once. A
	/// file already recorded in tsysGatedMigrations is not run again.
	/// </summary>
	public static void RunGatedMigrations(IDbConnection sqlConnection)
	{
		List<FeatureToggle> allEnabledFeatureToggles = FeatureTogglesProvider.GetAllEnabledFeatureToggles();
		if (allEnabledFeatureToggles.Count == 0)
		{
			return;
		}
		// The folder is resolved under the application base directory. If it is missing, this is
		// logged at debug level and nothing runs.
		DirectoryInfo directory = new DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "scripts", "Gated-Migrations"));
		if (!directory.Exists)
		{
			Logger.DBG("Path to the 'Gated-Migrations' folder doesn't exist (" + directory.FullName + ").");
			return;
		}
		IGatedMigrationRepository gatedMigrationRepository = PrineMex.DiContainer.GetInstance<IGatedMigrationRepository>();
		List<GatedMigration> list = new List<GatedMigration>();
		using (DatabaseContext dbContext = new DatabaseContext(sqlConnection))
		{
			// Loads the toggles whose migration has already run, to be excluded below.
			List<GatedMigration> all = gatedMigrationRepository.GetAll(dbContext)?.ToList();
			if (!all.IsNullOrEmpty())
			{
				list.AddRange(all);
			}
		}
		foreach (UpgradeScript item in GetAllDevelopmentScriptsToBeExecuted(directory, allEnabledFeatureToggles, list))
		{
			string resource = item.GetName();
			try
			{
				ExecuteUpgradeQuery(item.GetContent(), resource, sqlConnection);
				Logger.Info("Executed the development script with file name '" + resource + "'.");
				using (DatabaseContext dbContext2 = new DatabaseContext(sqlConnection))
				{
					// The record is the file name without its ".sql" extension. It is written only
					// after the script succeeds, so a failed script is tried again on the next
					// start.
					gatedMigrationRepository.AddAndSave(new GatedMigration
					{
						FeatureToggle = resource.Substring(0, resource.Length - 4)
					}, dbContext2);
				}
				Logger.Info("Added the feature toggle to tsysGatedMigrations.");
			}
			catch (Exception exception)
			{
				Logger.Error(exception.GetInnermostExceptionMessage("Error executing a development script: " + resource + "."), exception);
			}
		}
	}

	/// <summary>
	/// Picks the .sql files whose name without extension matches an enabled toggle key and has no
	/// migration record. Both comparisons ignore case.
	/// </summary>
	private static IEnumerable<UpgradeScript> GetAllDevelopmentScriptsToBeExecuted(DirectoryInfo gatedMigrationsFolder, IReadOnlyCollection<FeatureToggle> enabledFeatureToggles, IReadOnlyCollection<GatedMigration> executedMigrations)
	{
		List<UpgradeScript> list = new List<UpgradeScript>();
		// The files are used in the order GetFiles returns them. They are not sorted.
		FileInfo[] files = gatedMigrationsFolder.GetFiles("*.sql");
		foreach (FileInfo fileInfo in files)
		{
			string text = fileInfo.Name;
			// Strips the four characters of ".sql", so "NewThing.sql" gives "NewThing".
			string baseFileName = text.Substring(0, text.Length - 4);
			try
			{
				if (!enabledFeatureToggles.Any((FeatureToggle toggle) => toggle.Key.CaseInsensitiveEquals(baseFileName)) || executedMigrations.Any((GatedMigration migration) => migration.FeatureToggle.CaseInsensitiveEquals(baseFileName)))
				{
					continue;
				}
				Logger.Info("Adding " + text + " to the non-executed development scripts.");
				using StreamReader streamReader = fileInfo.OpenText();
				list.Add(new UpgradeScript(text, streamReader.ReadToEnd()));
			}
			catch (Exception exception)
			{
				Logger.Error(exception.GetInnermostExceptionMessage("Error executing development script: " + text + "."), exception);
				// A read error stops collection, and only the scripts gathered so far are
				// returned.
				return list;
			}
		}
		return list;
	}

	/// <summary>
	/// Turns the comma-separated WebsiteAccess setting into group rows with website access on. Each
	/// name is trimmed, so " A, B" gives "A" and "B". An empty setting adds nothing.
	/// </summary>
	private void MoveWindowsAccessGroupsToTable(IDbConnection sqlConnection)
	{
		using IDbContext dbContext = PrineMex.DiContainer.GetInstance<IDbContextFactory>().Create(sqlConnection, 1971, "MoveWindowsAccessGroupsToTable", "C:\\BuildAgent\\work\\33a3f945e1a4e74c\\Service\\Upgrade\\UpgradeManager.cs");
		string websiteAccess = _systemConfigRepository.GetConfig(dbContext).WebsiteAccess;
		if (string.IsNullOrEmpty(websiteAccess))
		{
			return;
		}
		string[] array = websiteAccess.Split(new string[1] { "," }, StringSplitOptions.RemoveEmptyEntries);
		// One database timestamp is used for every row.
		DateTime dBDate = DB.Instance.GetDBDate();
		List<WebsiteAdGroup> list = new List<WebsiteAdGroup>();
		string[] array2 = array;
		foreach (string groupName in array2)
		{
			list.Add(new WebsiteAdGroup
			{
				GroupName = groupName.Trim(),
				UacIssues = false,
				WebsiteAccess = true,
				FoundDuringLastScan = false,
				LastChanged = dBDate
			});
		}
		PrineMex.DiContainer.GetInstance<IWebsiteAdGroupRepository>().AddOrUpdateAndSave(list, dbContext);
	}

	/// <summary>
	/// Skipped for new installs. It rebuilds and refreshes the license cache, and for an
	/// unvalidated paid license it sets the expired flag and schedules a critical login popup.
	/// Errors are only logged.
	/// </summary>
	private void ValidateLicense(IDbConnection sqlConnection, bool newInstall)
	{
		if (newInstall)
		{
			return;
		}
		try
		{
			using IDbContext dbContext = PrineMex.DiContainer.GetInstance<IDbContextFactory>().Create(sqlConnection, 2005, "ValidateLicense", "C:\\BuildAgent\\work\\33a3f945e1a4e74c\\Service\\Upgrade\\UpgradeManager.cs");
			IScanConfig instance = PrineMex.DiContainer.GetInstance<IScanConfig>();
			InstallStatus config = _systemConfigRepository.GetConfig(dbContext).InstallStatus;
			// The cache is rebuilt before the refresh, so the check below uses fresh license data.
			instance.LicenseCache = instance.BuildLicenseCache();
			instance.LicenseCache.RefreshLicense(new DateTime(0L), sqlConnection, (int)config, ResourceStrings.GetWhitelist());
			PrineMex.Utilities.License.ILicense license = instance.LicenseCache.License;
			// All five conditions must hold: the license is not freeware, its status is not NEVER,
			// the expired flag is not yet set, it is not validated, and the whitelist hash does
			// not match its order reference.
			if (license.Type != LicenseType.FREEWARE && license.Status != LicenseStatus.NEVER && (config & InstallStatus.LicenseExpired) != InstallStatus.LicenseExpired && !license.Validated && !Hash.LicenseHashMatch(ResourceStrings.GetWhitelist(), instance.LicenseCache.License.OrderReference))
			{
				PrineMex.DiContainer.GetInstance<ISystemUpdateRepository>().UpdateCacheItemsWithOffset(dbContext, 7, SystemUpdate.SoftwareDetection);
				// Setting the expired flag makes the condition above false on later runs, so the
				// popup is added only once.
				_systemConfigRepository.SetInstallStatus(config | InstallStatus.LicenseExpired, dbContext);
				DateTime utcDateTime = PrineMex.DiContainer.GetInstance<IDateTimeService>().GetUtcDateTime();
				// The popup is scheduled for 7 days after the current UTC time.
				LoginPopup entity = new LoginPopup
				{
					Title = "License validation",
					Description = "Your Ralvorix license key could not be validated. Please <a href=\"https://www.vendor.example/license-update-required/\">contact our Sales Team</a>. Ralvorix will revert back to freeware mode in 10 days.",
					PermissionId = SystemPermission.CONFIGURATION,
					Type = LoginPopupType.Critical,
					WhenToShowUtc = utcDateTime.AddDays(7.0),
					LastChangedUtc = utcDateTime
				};
				PrineMex.DiContainer.GetInstance<ILoginPopupRepository>().AddAndSave(entity, dbContext);
			}
		}
		catch (Exception exception)
		{
			Logger.Error("Error validating license.", exception);
		}
	}

	/// <summary>
	/// Runs the upgradescript1110 resource again, regardless of the stored version. A missing
	/// resource logs a warning, and a failure is logged without rethrowing.
	/// </summary>
	public static void RerunLatestUpgradeScript(IDbConnection sqlConnection)
	{
		string text = $"{"upgradescript"}{1110}";
		object @object = ResourceStrings.GetResourceManager().GetObject(text);
		if (@object == null)
		{
			Logger.Warn($"No upgrade script found for schema version {1110}.");
			return;
		}
		UpgradeScript upgradeScript = new UpgradeScript(text, @object);
		try
		{
			ExecuteUpgradeQuery(upgradeScript.GetContent(), upgradeScript.GetName(), sqlConnection);
			Logger.Info("Successfully reran the latest upgrade script: " + upgradeScript.GetName());
		}
		catch (Exception exception)
		{
			Logger.Error("Error rerunning the latest upgrade script: " + upgradeScript.GetName(), exception);
		}
	}

	/// <summary>
	/// Pairs a script name with its content, which is either a resource object or the text of a
	/// file. The content is turned into text by ToString when it is executed.
	/// </summary>
	public struct UpgradeScript
	{
		private readonly string _name;

		private readonly object _content;

		public UpgradeScript(string name, object content)
		{
			_name = name;
			_content = content;
		}

		public readonly string GetName()
		{
			return _name;
		}

		public readonly object GetContent()
		{
			return _content;
		}
	}
}
