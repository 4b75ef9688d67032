/*
 * Reads registry data from a scanned Windows computer through the WMI registry provider object
 * held on the asset, and keeps per-asset database tables in step with what it finds. Each public
 * LS* method follows the same path: check OkToScan, load the asset's stored rows, clone their
 * schema into an empty table, fill it from the remote registry, hand both tables to
 * SoftwareMerger, write the stored table back through the adapter, then record the section's last
 * scan time. All WMI calls go through parameter objects stored on ScanTarget.WmiInfo
 * (MboParamsString, MboParamsEnumKey and others), which the methods overwrite field by field. A
 * helper often relies on fields that its caller set earlier, so the order of those assignments
 * matters. The configured-value scan first finds a value's registry type and then dispatches to a
 * reader for that type.
 */
using PrineMex.Database;
using PrineMex.BL;
using PrineMex.BL.DatabaseCache;
using PrineMex.BL.Helper;
using PrineMex.DL;
using PrineMex.Domain.Scanning;
using PrineMex.Logging;
using PrineMex.Utilities;
using PrineMex.Utilities.Data;
using PrineMex.Utilities.Strings;
using Ralvorix.Scanning.Extensions;
using PrineMex.Interfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Management;
using System.Collections.Concurrent;

/// <summary>
/// Implements IRegistryScanning. It holds no per-scan state of its own; every call takes its
/// working state from the ScanningAsset passed in, so one instance can serve many assets if their
/// WmiInfo objects are not shared.
/// </summary>
internal sealed class RegistryScanner : IRegistryScanning
{
	/// <summary>
	/// Source of the configured registry values list (TsysRegistry) that LSRegistry scans.
	/// </summary>
	private readonly IScanConfig _scanConfig;

	/// <summary>
	/// Factory for data adapters and commands and for parameter binding; every table query in this
	/// class is built through it.
	/// </summary>
	private readonly PrineMex.Utilities.Data.IDB _db;

	/// <summary>
	/// Receives any exception raised while a section is being read or written; its
	/// HandleConnectionError is the only error path for whole-section failures.
	/// </summary>
	private readonly IScanningBase _scanningCore;

	/// <summary>
	/// Supplies the database clock, which is read at the start of each section and stored as the
	/// last scan time.
	/// </summary>
	private readonly IDateTimeService _dateTimeService;

	/// <summary>
	/// All four dependencies are required; a null for any of them throws ArgumentNullException at
	/// construction rather than failing later during a scan.
	/// </summary>
	public RegistryScanner(IScanConfig scanConfig, PrineMex.Utilities.Data.IDB db, IScanningBase scanningCore, IDateTimeService dateTimeService)
	{
		this._scanConfig = scanConfig ?? throw new ArgumentNullException("scanConfig");
		this._db = db ?? throw new ArgumentNullException("db");
		this._scanningCore = scanningCore ?? throw new ArgumentNullException("scanningCore");
		this._dateTimeService = dateTimeService ?? throw new ArgumentNullException("dateTimeService");
	}

	/// <summary>
	/// Returns true when the EnumValues result lists a value named "startup", compared in lower
	/// case, so "Startup" and "STARTUP" both match. A null result or a missing "snames" array gives
	/// false.
	/// </summary>
	private static bool doesSectionExist(ScanningAsset ScanTarget, ManagementBaseObject inpar)
	{
		if (inpar == null || inpar["snames"] == null)
		{
			return false;
		}
		// The "snames" property is cast to Array on every pass instead of once, so each element is
		// read straight from the WMI result.
		for (int i = 0; i < ((Array)inpar["snames"]).Length; i++)
		{
			try
			{
				// A failure on one element, such as a null name, is logged and the loop moves on
				// to the next name instead of ending the search.
				if (MyStrings.LCase(((Array)inpar["snames"]).GetValue(i).ToString()) == "startup")
				{
					return true;
				}
			}
			catch (Exception exception)
			{
				Logger.DBG(ScanTarget, exception);
			}
		}
		return false;
	}

	/// <summary>
	/// Checks the "Startup" entry under the Shell Folders key of the S-1-5-18 profile in
	/// HKEY_USERS. The return is true when no such value is listed, or when it is listed and the
	/// read did not yield an empty string. Worked cases: value absent gives flag false, so true;
	/// value "C:\x" gives true; value "" gives false; a listed value whose read threw leaves text
	/// null, and null is not equal to "", so true.
	/// </summary>
	public bool CheckAutorun(ScanningAsset ScanTarget)
	{
		ManagementBaseObject inpar = null;
		string text = null;
		bool flag = false;
		try
		{
			// The string and EnumValues parameter sets are both pointed at the same key here. The
			// later GetStringValue call depends on these fields still holding these values.
			ScanTarget.WmiInfo.MboParamsString["hDefKey"] = RegHive.HKEY_USERS;
			ScanTarget.WmiInfo.MboParamsString["sSubKeyName"] = "S-1-5-18\\Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders";
			ScanTarget.WmiInfo.MboParamsString["sValueName"] = "Startup";
			ScanTarget.WmiInfo.MboParamsEnumValues["hDefKey"] = RegHive.HKEY_USERS;
			ScanTarget.WmiInfo.MboParamsEnumValues["sSubKeyName"] = "S-1-5-18\\Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders";
			try
			{
				// The call timeout is new TimeSpan(0, 10, 0), which is ten minutes; every WMI call
				// in this class uses the same value.
				inpar = ((ManagementObject)ScanTarget.WmiInfo.Objregistry).InvokeMethod("EnumValues", ScanTarget.WmiInfo.MboParamsEnumValues, new InvokeMethodOptions(null, new TimeSpan(0, 10, 0)));
				flag = doesSectionExist(ScanTarget, inpar);
			}
			catch (Exception exception)
			{
				Logger.DBG(ScanTarget, exception);
			}
			// The string read is attempted only when the enumeration found the value; otherwise
			// text stays null.
			if (flag)
			{
				try
				{
					ScanTarget.WmiInfo.MboParamsString["sValueName"] = "Startup";
					// Reusing inpar here replaces the EnumValues result without disposing it, and
					// the finally block below disposes only whichever object inpar refers to last.
					inpar = ((ManagementObject)ScanTarget.WmiInfo.Objregistry).InvokeMethod("GetStringValue", ScanTarget.WmiInfo.MboParamsString, new InvokeMethodOptions(null, new TimeSpan(0, 10, 0)));
					if (inpar != null)
					{
						text = inpar["sValue"].ToString();
					}
				}
				catch (Exception exception2)
				{
					Logger.DBG(ScanTarget, exception2);
				}
			}
		}
		catch (Exception exception3)
		{
			Logger.DBG(ScanTarget, exception3);
		}
		finally
		{
			inpar?.Dispose();
		}
		return !flag || text != string.Empty;
	}

	/// <summary>
	/// Adds one row for a Distribution Units subkey and reads Codebase, INF and OSD from its
	/// Downloadinformation subkey. hDefKey is not set here; it relies on LSIEActiveX having already
	/// set MboParamsString["hDefKey"] to HKEY_LOCAL_MACHINE. Each value is read on its own, so a
	/// failed read stores an empty string for that column and the other two are still tried. The
	/// row is added even if the outer block logged an exception.
	/// </summary>
	private static void saveActiveX(ScanningAsset ScanTarget, DataTable rstNewscan, string Control, ref ManagementBaseObject inpar)
	{
		DataRow dataRow = rstNewscan.NewRow();
		dataRow["AssetID"] = ScanTarget.AssetID;
		dataRow["Control"] = Control;
		try
		{
			// On a 64-bit target the Wow6432Node branch is read instead. For Control "X" the key
			// becomes SOFTWARE\Wow6432Node\Microsoft\Code Store Database\Distribution
			// Units\X\Downloadinformation.
			if (ScanTarget.Is64Bit)
			{
				ScanTarget.WmiInfo.MboParamsString["sSubKeyName"] = "SOFTWARE\\Wow6432Node\\Microsoft\\Code Store Database\\Distribution Units\\" + Control + "\\Downloadinformation";
			}
			else
			{
				ScanTarget.WmiInfo.MboParamsString["sSubKeyName"] = "SOFTWARE\\Microsoft\\Code Store Database\\Distribution Units\\" + Control + "\\Downloadinformation";
			}
			try
			{
				ScanTarget.WmiInfo.MboParamsString["sValueName"] = "Codebase";
				inpar = (ManagementBaseObject)((ManagementObject)ScanTarget.WmiInfo.Objregistry).InvokeMethod("GetStringValue", ScanTarget.WmiInfo.MboParamsString, new InvokeMethodOptions(null, new TimeSpan(0, 10, 0)));
				// The raw WMI property value is stored as it is, so a value that does not exist
				// but raises no exception puts null or DBNull into the column rather than an empty
				// string.
				dataRow["Codebase"] = inpar["sValue"];
			}
			catch
			{
				dataRow["Codebase"] = string.Empty;
			}
			finally
			{
				// The inpar reference belongs to the caller through ref. Each read's result is
				// disposed as soon as its value is copied, and the caller disposes it again at the
				// end.
				inpar?.Dispose();
			}
			try
			{
				ScanTarget.WmiInfo.MboParamsString["sValueName"] = "INF";
				inpar = (ManagementBaseObject)((ManagementObject)ScanTarget.WmiInfo.Objregistry).InvokeMethod("GetStringValue", ScanTarget.WmiInfo.MboParamsString, new InvokeMethodOptions(null, new TimeSpan(0, 10, 0)));
				dataRow["INF"] = inpar["sValue"];
			}
			catch
			{
				dataRow["INF"] = string.Empty;
			}
			finally
			{
				inpar?.Dispose();
			}
			try
			{
				ScanTarget.WmiInfo.MboParamsString["sValueName"] = "OSD";
				inpar = (ManagementBaseObject)((ManagementObject)ScanTarget.WmiInfo.Objregistry).InvokeMethod("GetStringValue", ScanTarget.WmiInfo.MboParamsString, new InvokeMethodOptions(null, new TimeSpan(0, 10, 0)));
				dataRow["OSD"] = inpar["sValue"];
			}
			catch
			{
				dataRow["OSD"] = string.Empty;
			}
			finally
			{
				inpar?.Dispose();
			}
		}
		catch (Exception exception)
		{
			Logger.DBG(ScanTarget, exception);
		}
		rstNewscan.Rows.Add(dataRow);
	}

	/// <summary>
	/// Refreshes tblIEActiveX for one asset from the subkeys of Code Store Database\Distribution
	/// Units, with each subkey name as the Control column. Rows are matched on AssetID plus
	/// Control. Returns at once when OkToScan refuses the section, without touching the database or
	/// the last scan time.
	/// </summary>
	public void LSIEActiveX(ScanningAsset ScanTarget, string Section, IDbConnection SqlCon)
	{
		if (!ScanTarget.OkToScan(Section))
		{
			return;
		}
		CompareDataSetsModel compareDataSetsModel = null;
		DataTable dataTable = new DataTable();
		DataTable dataTable2 = new DataTable();
		DbDataAdapter dbDataAdapter = _db.NewDbDataAdapter();
		try
		{
			ManagementBaseObject managementBaseObject = null;
			ManagementBaseObject inpar = null;
			string[] array = null;
			// Read before any scanning, so the stored last scan time marks when this pass began.
			DateTime databaseDateTime = _dateTimeService.GetDatabaseDateTime();
			try
			{
				dbDataAdapter.SelectCommand = _db.NewDbCommand("SELECT * FROM tblIEActiveX where AssetID =@AssetID", SqlCon);
				_db.AddParameterWithValue(dbDataAdapter.SelectCommand, "@AssetID", ScanTarget.AssetID);
				dbDataAdapter.Fill(dataTable);
				// Clone copies only the schema, giving an empty table whose columns match the
				// stored rows for the comparison.
				dataTable2 = dataTable.Clone();
				try
				{
					// hDefKey is set on the string parameter set as well, because saveActiveX
					// reuses it for every per-control read without setting the hive itself.
					ScanTarget.WmiInfo.MboParamsEnumKey["hDefKey"] = RegHive.HKEY_LOCAL_MACHINE;
					ScanTarget.WmiInfo.MboParamsString["hDefKey"] = RegHive.HKEY_LOCAL_MACHINE;
					if (ScanTarget.Is64Bit)
					{
						ScanTarget.WmiInfo.MboParamsEnumKey["sSubKeyName"] = "SOFTWARE\\Wow6432Node\\Microsoft\\Code Store Database\\Distribution Units";
					}
					else
					{
						ScanTarget.WmiInfo.MboParamsEnumKey["sSubKeyName"] = "SOFTWARE\\Microsoft\\Code Store Database\\Distribution Units";
					}
					managementBaseObject = (ManagementBaseObject)((ManagementObject)ScanTarget.WmiInfo.Objregistry).InvokeMethod("EnumKey", ScanTarget.WmiInfo.MboParamsEnumKey, new InvokeMethodOptions(null, new TimeSpan(0, 10, 0)));
					if (managementBaseObject != null)
					{
						// If enumeration fails or the key has no subkeys, array stays null.
						// rebuildIEActiveX then adds nothing, and the comparison runs against an
						// empty new scan.
						array = (string[])managementBaseObject.Properties["sNames"].Value;
					}
				}
				catch (Exception exception)
				{
					Logger.DBG(ScanTarget, exception);
				}
				finally
				{
					managementBaseObject?.Dispose();
				}
				rebuildIEActiveX(array, ScanTarget, dataTable2, ref inpar);
				compareDataSetsModel = new CompareDataSetsModel();
				compareDataSetsModel.SqlCon = SqlCon;
				compareDataSetsModel.Section = Section;
				compareDataSetsModel.RstNewScan = dataTable2;
				compareDataSetsModel.RstOriginal = dataTable;
				compareDataSetsModel.Table = "tblIEActiveX";
				compareDataSetsModel.MyScanningAsset = ScanTarget;
				compareDataSetsModel.KeyColumns = new string[2] { "AssetID", "Control" };
				// The original table is passed to the adapter afterwards, so any changes
				// CompareDatasets made to RstOriginal are what UpdateTable writes back for this
				// section.
				SoftwareMerger.CompareDatasets(compareDataSetsModel);
				DataTableUpdater.UpdateTable(dbDataAdapter, Section, dataTable, SqlCon, false, null);
			}
			catch (Exception exception2)
			{
				// Any failure in loading, reading or saving is routed here; the local finally
				// still disposes both tables.
				_scanningCore.HandleConnectionError(exception2, ScanTarget, Section, SqlCon);
			}
			finally
			{
				inpar?.Dispose();
				dataTable.Dispose();
				dataTable2.Dispose();
			}
			// Runs outside the inner try, so the last scan time is updated whenever
			// HandleConnectionError returns normally, even after a failure.
			ScanTarget.UpdateLastScan(Section, databaseDateTime, SqlCon, _db);
		}
		finally
		{
			if (dbDataAdapter != null)
			{
				((IDisposable)dbDataAdapter).Dispose();
			}
		}
	}

	/// <summary>
	/// Calls saveActiveX once per enumerated subkey name, in enumeration order. A null list adds no
	/// rows.
	/// </summary>
	private static void rebuildIEActiveX(string[] listIEObjects, ScanningAsset ScanTarget, DataTable rstRebuildIEActiveX, ref ManagementBaseObject inpar)
	{
		if (listIEObjects == null)
		{
			return;
		}
		foreach (string control in listIEObjects)
		{
			saveActiveX(ScanTarget, rstRebuildIEActiveX, control, ref inpar);
		}
	}

	/// <summary>
	/// Adds one row for an Internet Explorer Extensions subkey and reads Buttontext, CLSID, Exec
	/// and Menutext from it. As with saveActiveX, the hive comes from the caller: LSIEExtensions
	/// sets MboParamsString["hDefKey"] to HKEY_LOCAL_MACHINE beforehand. A read that throws stores
	/// an empty string for that column only, and the row is always added.
	/// </summary>
	private static void saveActiveXExtension(ScanningAsset ScanTarget, DataTable rstNewscan, string Control)
	{
		DataRow dataRow = rstNewscan.NewRow();
		dataRow["AssetID"] = ScanTarget.AssetID;
		dataRow["Control"] = Control;
		ManagementBaseObject managementBaseObject = null;
		// The path has no Wow6432Node variant; the same key is read on 32-bit and 64-bit targets.
		// For Control "X" this is SOFTWARE\Microsoft\Internet Explorer\Extensions\X.
		string sSubKeyName = "SOFTWARE\\Microsoft\\Internet Explorer\\Extensions\\" + Control;
		try
		{
			ScanTarget.WmiInfo.MboParamsString["sSubKeyName"] = sSubKeyName;
			try
			{
				ScanTarget.WmiInfo.MboParamsString["sValueName"] = "Buttontext";
				managementBaseObject = (ManagementBaseObject)((ManagementObject)ScanTarget.WmiInfo.Objregistry).InvokeMethod("GetStringValue", ScanTarget.WmiInfo.MboParamsString, new InvokeMethodOptions(null, new TimeSpan(0, 10, 0)));
				dataRow["Buttontext"] = managementBaseObject["sValue"];
			}
			catch
			{
				dataRow["Buttontext"] = string.Empty;
			}
			finally
			{
				managementBaseObject?.Dispose();
			}
			try
			{
				ScanTarget.WmiInfo.MboParamsString["sValueName"] = "CLSID";
				managementBaseObject = (ManagementBaseObject)((ManagementObject)ScanTarget.WmiInfo.Objregistry).InvokeMethod("GetStringValue", ScanTarget.WmiInfo.MboParamsString, new InvokeMethodOptions(null, new TimeSpan(0, 10, 0)));
				dataRow["CLSID"] = managementBaseObject["sValue"];
			}
			catch
			{
				dataRow["CLSID"] = string.Empty;
			}
			finally
			{
				managementBaseObject?.Dispose();
			}
			try
			{
				ScanTarget.WmiInfo.MboParamsString["sValueName"] = "Exec";
				managementBaseObject = (ManagementBaseObject)((ManagementObject)ScanTarget.WmiInfo.Objregistry).InvokeMethod("GetStringValue", ScanTarget.WmiInfo.MboParamsString, new InvokeMethodOptions(null, new TimeSpan(0, 10, 0)));
				dataRow["Exec"] = managementBaseObject["sValue"];
			}
			catch
			{
				dataRow["Exec"] = string.Empty;
			}
			finally
			{
				managementBaseObject?.Dispose();
			}
			try
			{
				ScanTarget.WmiInfo.MboParamsString["sValueName"] = "Menutext";
				managementBaseObject = (ManagementBaseObject)((ManagementObject)ScanTarget.WmiInfo.Objregistry).InvokeMethod("GetStringValue", ScanTarget.WmiInfo.MboParamsString, new InvokeMethodOptions(null, new TimeSpan(0, 10, 0)));
				dataRow["Menutext"] = managementBaseObject["sValue"];
			}
			catch
			{
				dataRow["Menutext"] = string.Empty;
			}
			finally
			{
				managementBaseObject?.Dispose();
			}
		}
		catch (Exception exception)
		{
			Logger.DBG(ScanTarget, exception);
		}
		finally
		{
			// managementBaseObject still refers to the last read's result, which its inner finally
			// already disposed, so this call disposes that same object again.
			managementBaseObject?.Dispose();
		}
		rstNewscan.Rows.Add(dataRow);
	}

	/// <summary>
	/// Refreshes the extensions table for one asset from the subkeys of Internet
	/// Explorer\Extensions, matching rows on AssetID plus Control. The rows are built through an
	/// ExtensionScanState, whose AddExtensionEntry method can be passed straight to List.ForEach.
	/// Unlike LSIEActiveX, the adapter and database time are created before the OkToScan check, so
	/// they are made even when the section is skipped.
	/// </summary>
	public void LSIEExtensions(ScanningAsset ScanTarget, string Section, IDbConnection SqlCon)
	{
		ExtensionScanState scanState = new ExtensionScanState();
		scanState.Asset = ScanTarget;
		CompareDataSetsModel compareDataSetsModel = null;
		DataTable dataTable = new DataTable();
		scanState.ExtensionRows = new DataTable();
		ManagementBaseObject managementBaseObject = null;
		DbDataAdapter dbDataAdapter = _db.NewDbDataAdapter();
		string[] array = null;
		DateTime databaseDateTime = _dateTimeService.GetDatabaseDateTime();
		if (scanState.Asset.OkToScan(Section))
		{
			try
			{
				dbDataAdapter.SelectCommand = _db.NewDbCommand("SELECT * FROM tblIEExtensions where AssetID =@AssetID", SqlCon);
				_db.AddParameterWithValue(dbDataAdapter.SelectCommand, "@AssetID", scanState.Asset.AssetID);
				dbDataAdapter.Fill(dataTable);
				// Replaces the placeholder table created above with an empty table that has the
				// stored schema. AddExtensionEntry writes into whatever ExtensionRows refers to
				// when it runs, so this assignment must come before the ForEach.
				scanState.ExtensionRows = dataTable.Clone();
				try
				{
					scanState.Asset.WmiInfo.MboParamsEnumKey["hDefKey"] = RegHive.HKEY_LOCAL_MACHINE;
					scanState.Asset.WmiInfo.MboParamsString["hDefKey"] = RegHive.HKEY_LOCAL_MACHINE;
					scanState.Asset.WmiInfo.MboParamsEnumKey["sSubKeyName"] = "SOFTWARE\\Microsoft\\Internet Explorer\\Extensions";
					managementBaseObject = (ManagementBaseObject)((ManagementObject)scanState.Asset.WmiInfo.Objregistry).InvokeMethod("EnumKey", scanState.Asset.WmiInfo.MboParamsEnumKey, new InvokeMethodOptions(null, new TimeSpan(0, 10, 0)));
					if (managementBaseObject != null)
					{
						array = (string[])managementBaseObject.Properties["sNames"].Value;
					}
				}
				catch (Exception exception)
				{
					Logger.DBG(scanState.Asset, exception);
				}
				finally
				{
					managementBaseObject?.Dispose();
				}
				if (array != null)
				{
					// Each subkey name produces one row through saveActiveXExtension, with the
					// asset and target table taken from scanState.
					array.ToList()?.ForEach(scanState.AddExtensionEntry);
				}
				compareDataSetsModel = new CompareDataSetsModel();
				compareDataSetsModel.SqlCon = SqlCon;
				compareDataSetsModel.Section = Section;
				compareDataSetsModel.RstNewScan = scanState.ExtensionRows;
				compareDataSetsModel.RstOriginal = dataTable;
				compareDataSetsModel.Table = "tblIEExtenstions";
				compareDataSetsModel.MyScanningAsset = scanState.Asset;
				compareDataSetsModel.KeyColumns = new string[2] { "AssetID", "Control" };
				SoftwareMerger.CompareDatasets(compareDataSetsModel);
				DataTableUpdater.UpdateTable(dbDataAdapter, Section, dataTable, SqlCon, false, null);
			}
			catch (Exception exception2)
			{
				_scanningCore.HandleConnectionError(exception2, scanState.Asset, Section, SqlCon);
			}
			// Runs after the catch, so the last scan time is recorded whenever
			// HandleConnectionError returns, even when the merge did not happen.
			scanState.Asset.UpdateLastScan(Section, databaseDateTime, SqlCon, _db);
		}
		dataTable.Dispose();
		scanState.ExtensionRows.Dispose();
		dbDataAdapter.Dispose();
	}

	/// <summary>
	/// Refreshes tblIEBars from the subkeys of Internet Explorer\Explorer Bars. Each subkey becomes
	/// a row holding only AssetID and Control; no values are read. Unlike the ActiveX and extension
	/// scans, it compares through SoftwareMerger.MergeSection instead of a CompareDataSetsModel.
	/// The adapter is disposed by the using block whether or not the section is scanned.
	/// </summary>
	public void LSIEBars(ScanningAsset ScanTarget, string Section, IDbConnection SqlCon)
	{
		DataTable dataTable = new DataTable();
		DataTable dataTable2 = new DataTable();
		using (DbDataAdapter dbDataAdapter = _db.NewDbDataAdapter())
		{
			ManagementBaseObject managementBaseObject = null;
			string[] array = null;
			DataRow dataRow = null;
			DateTime databaseDateTime = _dateTimeService.GetDatabaseDateTime();
			if (ScanTarget.OkToScan(Section))
			{
				try
				{
					dbDataAdapter.SelectCommand = _db.NewDbCommand("SELECT * FROM tblIEBars where AssetID =@AssetID", SqlCon);
					_db.AddParameterWithValue(dbDataAdapter.SelectCommand, "@AssetID", ScanTarget.AssetID);
					dbDataAdapter.Fill(dataTable);
					dataTable2 = dataTable.Clone();
					try
					{
						ScanTarget.WmiInfo.MboParamsEnumKey["hDefKey"] = RegHive.HKEY_LOCAL_MACHINE;
						// Only the EnumKey parameter set is changed; no per-subkey reads follow,
						// so MboParamsString is left as earlier calls set it.
						ScanTarget.WmiInfo.MboParamsEnumKey["sSubKeyName"] = "SOFTWARE\\Microsoft\\Internet Explorer\\Explorer Bars";
						managementBaseObject = (ManagementBaseObject)((ManagementObject)ScanTarget.WmiInfo.Objregistry).InvokeMethod("EnumKey", ScanTarget.WmiInfo.MboParamsEnumKey, new InvokeMethodOptions(null, new TimeSpan(0, 10, 0)));
						if (managementBaseObject != null)
						{
							array = (string[])managementBaseObject.Properties["sNames"].Value;
						}
					}
					catch (Exception exception)
					{
						Logger.DBG(ScanTarget, exception);
					}
					finally
					{
						managementBaseObject?.Dispose();
					}
					if (array != null)
					{
						// Duplicate names cannot appear, since one registry key cannot have two
						// subkeys with the same name, so each Control value in the new table is
						// unique for the asset.
						foreach (string text in array)
						{
							dataRow = dataTable2.NewRow();
							dataRow["AssetID"] = ScanTarget.AssetID;
							dataRow["Control"] = text;
							dataTable2.Rows.Add(dataRow);
						}
					}
					SoftwareMerger.MergeSection(Section, dataTable, dataTable2, "tblIEBars", ScanTarget, SqlCon);
					DataTableUpdater.UpdateTable(dbDataAdapter, Section, dataTable, SqlCon, false, null);
				}
				catch (Exception exception2)
				{
					_scanningCore.HandleConnectionError(exception2, ScanTarget, Section, SqlCon);
				}
				// Records the database time taken at the start; this still runs after a failure
				// that HandleConnectionError handled.
				ScanTarget.UpdateLastScan(Section, databaseDateTime, SqlCon, _db);
			}
			dataTable.Dispose();
			dataTable2.Dispose();
		}
	}

	/// <summary>
	/// Refreshes tblIEBHO from the subkeys of Explorer\Browser Helper Objects, one row per subkey
	/// with only AssetID and Control. It follows the same load, enumerate, MergeSection and update
	/// order as LSIEBars.
	/// </summary>
	public void LSIEBHO(ScanningAsset ScanTarget, string Section, IDbConnection SqlCon)
	{
		DbDataAdapter dbDataAdapter = _db.NewDbDataAdapter();
		DataTable dataTable = new DataTable();
		DataTable dataTable2 = new DataTable();
		try
		{
			ManagementBaseObject managementBaseObject = null;
			string[] array = null;
			DataRow dataRow = null;
			DateTime databaseDateTime = _dateTimeService.GetDatabaseDateTime();
			if (ScanTarget.OkToScan(Section))
			{
				try
				{
					dbDataAdapter.SelectCommand = _db.NewDbCommand("SELECT * FROM tblIEBHO where AssetID =@AssetID", SqlCon);
					_db.AddParameterWithValue(dbDataAdapter.SelectCommand, "@AssetID", ScanTarget.AssetID);
					dbDataAdapter.Fill(dataTable);
					dataTable2 = dataTable.Clone();
					try
					{
						ScanTarget.WmiInfo.MboParamsEnumKey["hDefKey"] = RegHive.HKEY_LOCAL_MACHINE;
						// On a 64-bit target only the Wow6432Node branch is enumerated, so on such
						// a target the result lists only the helper objects registered under that
						// branch.
						if (ScanTarget.Is64Bit)
						{
							ScanTarget.WmiInfo.MboParamsEnumKey["sSubKeyName"] = "SOFTWARE\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Browser Helper Objects";
						}
						else
						{
							ScanTarget.WmiInfo.MboParamsEnumKey["sSubKeyName"] = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Browser Helper Objects";
						}
						managementBaseObject = (ManagementBaseObject)((ManagementObject)ScanTarget.WmiInfo.Objregistry).InvokeMethod("EnumKey", ScanTarget.WmiInfo.MboParamsEnumKey, new InvokeMethodOptions(null, new TimeSpan(0, 10, 0)));
						if (managementBaseObject != null)
						{
							array = (string[])managementBaseObject.Properties["sNames"].Value;
						}
					}
					catch (Exception exception)
					{
						Logger.DBG(ScanTarget, exception);
					}
					finally
					{
						managementBaseObject?.Dispose();
					}
					if (array != null)
					{
						foreach (string text in array)
						{
							dataRow = dataTable2.NewRow();
							dataRow["AssetID"] = ScanTarget.AssetID;
							dataRow["Control"] = text;
							dataTable2.Rows.Add(dataRow);
						}
					}
					SoftwareMerger.MergeSection(Section, dataTable, dataTable2, "tblIEBHO", ScanTarget, SqlCon);
					DataTableUpdater.UpdateTable(dbDataAdapter, Section, dataTable, SqlCon, false, null);
				}
				catch (Exception exception2)
				{
					_scanningCore.HandleConnectionError(exception2, ScanTarget, Section, SqlCon);
				}
				// Runs once per call when the section is allowed, after success or after a handled
				// error.
				ScanTarget.UpdateLastScan(Section, databaseDateTime, SqlCon, _db);
			}
			dataTable.Dispose();
			dataTable2.Dispose();
		}
		finally
		{
			if (dbDataAdapter != null)
			{
				((IDisposable)dbDataAdapter).Dispose();
			}
		}
	}

	/// <summary>
	/// Adds one mapped-drive row for the subkey drl under Key. For drl "Z" the row gets Driveletter
	/// "Z:" and Username from the asset's UserDomain and UserName joined by a backslash, and
	/// RemotePath is read from Key\Z in HKEY_USERS. If the read fails the error is logged,
	/// RemotePath is left unset and the row is still added.
	/// </summary>
	private static void saveMapped(ScanningAsset ScanTarget, DataTable rstNewscan, string Key, string drl)
	{
		DataRow dataRow = rstNewscan.NewRow();
		dataRow["AssetID"] = ScanTarget.AssetID;
		dataRow["Driveletter"] = drl + ":";
		dataRow["Username"] = ScanTarget.UserDomain + "\\" + ScanTarget.UserName;
		ManagementBaseObject managementBaseObject = null;
		// This sets the hive on the shared string parameter set, so any later call that relies on
		// it without setting hDefKey itself will read HKEY_USERS.
		ScanTarget.WmiInfo.MboParamsString["hDefKey"] = RegHive.HKEY_USERS;
		ScanTarget.WmiInfo.MboParamsString["sSubKeyName"] = Key + "\\" + drl;
		ScanTarget.WmiInfo.MboParamsString["sValueName"] = "RemotePath";
		try
		{
			managementBaseObject = (ManagementBaseObject)((ManagementObject)ScanTarget.WmiInfo.Objregistry).InvokeMethod("GetStringValue", ScanTarget.WmiInfo.MboParamsString, new InvokeMethodOptions(null, new TimeSpan(0, 10, 0)));
			dataRow["RemotePath"] = managementBaseObject["sValue"].ToString();
		}
		catch (Exception exception)
		{
			Logger.DBG(ScanTarget, exception);
		}
		finally
		{
			managementBaseObject?.Dispose();
		}
		rstNewscan.Rows.Add(dataRow);
	}

	/// <summary>
	/// Refreshes tblmappeddrives from the subkeys of the logged-on user's Network key in
	/// HKEY_USERS; each subkey name is a drive letter. Rows are matched on AssetID plus
	/// Driveletter, so a drive whose RemotePath changed counts as the same row with a new value.
	/// </summary>
	public void LSMappeddrives(ScanningAsset ScanTarget, string Section, IDbConnection SqlCon)
	{
		// The key is built from LoggedOnUserSID alone; for SID "S" it becomes "S\Network". The
		// lambda below captures this same string, so every drive is read under it.
		string key = ScanTarget.LoggedOnUserSID + "\\Network";
		CompareDataSetsModel compareDataSetsModel = null;
		DataTable dataTable = new DataTable();
		DataTable dataTable2 = new DataTable();
		DbDataAdapter dbDataAdapter = _db.NewDbDataAdapter();
		try
		{
			ManagementBaseObject managementBaseObject = null;
			string[] array = null;
			DateTime databaseDateTime = _dateTimeService.GetDatabaseDateTime();
			if (ScanTarget.OkToScan(Section))
			{
				try
				{
					dbDataAdapter.SelectCommand = _db.NewDbCommand("SELECT * FROM tblmappeddrives where AssetID =@AssetID", SqlCon);
					_db.AddParameterWithValue(dbDataAdapter.SelectCommand, "@AssetID", ScanTarget.AssetID);
					dbDataAdapter.Fill(dataTable);
					dataTable2 = dataTable.Clone();
					try
					{
						ScanTarget.WmiInfo.MboParamsEnumKey["hDefKey"] = RegHive.HKEY_USERS;
						ScanTarget.WmiInfo.MboParamsEnumKey["sSubKeyName"] = key;
						managementBaseObject = (ManagementBaseObject)((ManagementObject)ScanTarget.WmiInfo.Objregistry).InvokeMethod("EnumKey", ScanTarget.WmiInfo.MboParamsEnumKey, new InvokeMethodOptions(null, new TimeSpan(0, 10, 0)));
						if (managementBaseObject != null)
						{
							array = (string[])managementBaseObject.Properties["sNames"].Value;
						}
					}
					catch (Exception exception)
					{
						Logger.DBG(ScanTarget, exception);
					}
					finally
					{
						managementBaseObject?.Dispose();
					}
					if (array != null)
					{
						// The lambda also captures dataTable2 and ScanTarget, so saveMapped adds
						// its rows to the clone made above and not to the placeholder table
						// created at the start of the method.
						array.ToList().ForEach(delegate(string drive)
						{
							saveMapped(ScanTarget, dataTable2, key, drive);
						});
					}
					compareDataSetsModel = new CompareDataSetsModel();
					compareDataSetsModel.Section = Section;
					compareDataSetsModel.RstOriginal = dataTable;
					compareDataSetsModel.RstNewScan = dataTable2;
					compareDataSetsModel.Table = "tblmappeddrives";
					compareDataSetsModel.MyScanningAsset = ScanTarget;
					compareDataSetsModel.SqlCon = SqlCon;
					compareDataSetsModel.KeyColumns = new string[2] { "AssetID", "Driveletter" };
					SoftwareMerger.CompareDatasets(compareDataSetsModel);
					DataTableUpdater.UpdateTable(dbDataAdapter, Section, dataTable, SqlCon, false, null);
				}
				catch (Exception exception2)
				{
					_scanningCore.HandleConnectionError(exception2, ScanTarget, Section, SqlCon);
				}
				// Records the scan time taken before enumeration; this happens even after a
				// handled error.
				ScanTarget.UpdateLastScan(Section, databaseDateTime, SqlCon, _db);
			}
			dataTable.Dispose();
			dataTable2.Dispose();
		}
		finally
		{
			if (dbDataAdapter != null)
			{
				((IDisposable)dbDataAdapter).Dispose();
			}
		}
	}

	/// <summary>
	/// Reads one string value and returns it, or "NOT FOUND" when the call throws or the value is
	/// null, so callers can tell a missing value from one that exists but is empty. It overwrites
	/// all three fields of MboParamsString, which changes what later readers that rely on that set
	/// will see.
	/// </summary>
	public string GetRemoteVariable(ScanningAsset ScanTarget, RegHive HKEY_XX, string sSubKeyName, string sValueName)
	{
		string result = "NOT FOUND";
		ManagementBaseObject managementBaseObject = null;
		try
		{
			ScanTarget.WmiInfo.MboParamsString["hDefKey"] = HKEY_XX;
			ScanTarget.WmiInfo.MboParamsString["sSubKeyName"] = sSubKeyName;
			ScanTarget.WmiInfo.MboParamsString["sValueName"] = sValueName;
			managementBaseObject = (ManagementBaseObject)((ManagementObject)ScanTarget.WmiInfo.Objregistry).InvokeMethod("GetStringValue", ScanTarget.WmiInfo.MboParamsString, new InvokeMethodOptions(null, new TimeSpan(0, 10, 0)));
			result = managementBaseObject["sValue"]?.ToString() ?? "NOT FOUND";
			return result;
		}
		catch
		{
			return result;
		}
		finally
		{
			managementBaseObject?.Dispose();
		}
	}

	/// <summary>
	/// Reads one DWORD value through GetDWORDValue and returns it as decimal text; the "uValue"
	/// output of 42 gives "42". An exception or a null value gives an empty string instead of the
	/// "NOT FOUND" used by GetRemoteVariable. The hive arrives here as a raw uint.
	/// </summary>
	public string GetRemoteVariableDWORD(ScanningAsset ScanTarget, uint HKEY_XX, string sSubKeyName, string sValueName)
	{
		string result = string.Empty;
		ManagementBaseObject managementBaseObject = null;
		try
		{
			ScanTarget.WmiInfo.MboParamsString["hDefKey"] = HKEY_XX;
			ScanTarget.WmiInfo.MboParamsString["sSubKeyName"] = sSubKeyName;
			ScanTarget.WmiInfo.MboParamsString["sValueName"] = sValueName;
			managementBaseObject = (ManagementBaseObject)((ManagementObject)ScanTarget.WmiInfo.Objregistry).InvokeMethod("GetDWORDValue", ScanTarget.WmiInfo.MboParamsString, new InvokeMethodOptions(null, new TimeSpan(0, 10, 0)));
			result = managementBaseObject["uValue"]?.ToString() ?? string.Empty;
			return result;
		}
		catch
		{
			return result;
		}
		finally
		{
			managementBaseObject?.Dispose();
		}
	}

	/// <summary>
	/// Same contract as GetRemoteVariableDWORD but calls GetQwordValue: decimal text of "uValue",
	/// or an empty string on failure or null. This method also uses the string parameter set as its
	/// input.
	/// </summary>
	public string GetRemoteVariableQWORD(ScanningAsset ScanTarget, uint HKEY_XX, string sSubKeyName, string sValueName)
	{
		string result = string.Empty;
		ManagementBaseObject managementBaseObject = null;
		try
		{
			ScanTarget.WmiInfo.MboParamsString["hDefKey"] = HKEY_XX;
			ScanTarget.WmiInfo.MboParamsString["sSubKeyName"] = sSubKeyName;
			ScanTarget.WmiInfo.MboParamsString["sValueName"] = sValueName;
			managementBaseObject = (ManagementBaseObject)((ManagementObject)ScanTarget.WmiInfo.Objregistry).InvokeMethod("GetQwordValue", ScanTarget.WmiInfo.MboParamsString, new InvokeMethodOptions(null, new TimeSpan(0, 10, 0)));
			result = managementBaseObject["uValue"]?.ToString() ?? string.Empty;
			return result;
		}
		catch
		{
			return result;
		}
		finally
		{
			managementBaseObject?.Dispose();
		}
	}

	/// <summary>
	/// Refreshes tblregistry with the values listed in the configured registry list, matching rows
	/// on AssetID, Regkey and Valuename. When the list is empty, nothing is loaded or compared, but
	/// the last scan time is still updated.
	/// </summary>
	public void LSRegistry(ScanningAsset ScanTarget, string Section, IDbConnection SqlCon)
	{
		CompareDataSetsModel compareDataSetsModel = null;
		DataTable dataTable = new DataTable();
		DataTable dataTable2 = new DataTable();
		DbDataAdapter dbDataAdapter = _db.NewDbDataAdapter();
		try
		{
			DateTime databaseDateTime = _dateTimeService.GetDatabaseDateTime();
			if (ScanTarget.OkToScan(Section))
			{
				try
				{
					// The cached rows are copied into a new list so that the loop below works on a
					// fixed snapshot.
					List<TsysRegistryCachedRow> list = new List<TsysRegistryCachedRow>(_scanConfig.TsysRegistry.GetData());
					if (list.Any())
					{
						dbDataAdapter.SelectCommand = _db.NewDbCommand("SELECT * FROM tblregistry WHERE AssetID=@AssetID", SqlCon);
						_db.AddParameterWithValue(dbDataAdapter.SelectCommand, "@AssetID", ScanTarget.AssetID);
						dbDataAdapter.Fill(dataTable);
						dataTable2 = dataTable.Clone();
						// Fills the cloned table with one row per configured value that could be
						// typed and read; values that are absent produce no row.
						Populate_RemoteRegistry(ScanTarget, Section, SqlCon, list, dataTable2);
						compareDataSetsModel = new CompareDataSetsModel();
						compareDataSetsModel.Section = Section;
						compareDataSetsModel.RstOriginal = dataTable;
						compareDataSetsModel.RstNewScan = dataTable2;
						compareDataSetsModel.Table = "tblregistry";
						compareDataSetsModel.MyScanningAsset = ScanTarget;
						compareDataSetsModel.SqlCon = SqlCon;
						compareDataSetsModel.KeyColumns = new string[3] { "AssetID", "Regkey", "Valuename" };
						SoftwareMerger.CompareDatasets(compareDataSetsModel);
						DataTableUpdater.UpdateTable(dbDataAdapter, Section, dataTable, SqlCon, false, null);
					}
				}
				catch (Exception exception)
				{
					_scanningCore.HandleConnectionError(exception, ScanTarget, Section, SqlCon);
				}
				finally
				{
					dataTable.Dispose();
					dataTable2.Dispose();
				}
				// Placed after the finally block, so it runs on success, after a handled error,
				// and when the configured list is empty.
				ScanTarget.UpdateLastScan(Section, databaseDateTime, SqlCon, _db);
			}
		}
		finally
		{
			if (dbDataAdapter != null)
			{
				((IDisposable)dbDataAdapter).Dispose();
			}
		}
	}

	/// <summary>
	/// For each configured entry, determines the remote value's registry type, skips it when the
	/// type stays 0, and otherwise reads the value into a new row. A failure while finding the type
	/// goes to HandleConnectionError and the loop moves on; a failure while building the row is
	/// only logged.
	/// </summary>
	private void Populate_RemoteRegistry(ScanningAsset ScanTarget, string Section, IDbConnection SqlCon, List<TsysRegistryCachedRow> tsysRegistryCachedRows, DataTable rstScan)
	{
		ManagementBaseObject managementBaseObject = null;
		foreach (TsysRegistryCachedRow tsysRegistryCachedRow in tsysRegistryCachedRows)
		{
			// rType starts at 0 for every entry, so a type found for one entry never carries over
			// to the next.
			int rType = 0;
			string text = string.Empty;
			RegHive regHive = Regconvertor.ConvertRoot(tsysRegistryCachedRow.RootKey);
			// HKEY_CURRENT_USER is read through HKEY_USERS with the logged-on user's SID in front
			// of the path. For SID "S" and path "Software\App" the subkey becomes
			// "S\Software\App". With no SID the hive comes from Regconvertor.ConvertRoot.
			if (tsysRegistryCachedRow.RootKey == "HKEY_CURRENT_USER" && !string.IsNullOrEmpty(ScanTarget.LoggedOnUserSID))
			{
				regHive = RegHive.HKEY_USERS;
				text = ScanTarget.LoggedOnUserSID + "\\";
			}
			try
			{
				// The previous iteration's object is passed in and returned unchanged when the
				// lookup is skipped. Such an object was already disposed, and the finally below
				// disposes it again.
				managementBaseObject = getRegisteryType(ScanTarget, tsysRegistryCachedRow, regHive, text, managementBaseObject, ref rType);
			}
			catch (Exception exception)
			{
				_scanningCore.HandleConnectionError(exception, ScanTarget, Section, SqlCon);
			}
			finally
			{
				managementBaseObject?.Dispose();
			}
			if (rType == 0)
			{
				continue;
			}
			try
			{
				DataRow dataRow = rstScan.NewRow();
				dataRow["AssetID"] = ScanTarget.AssetID;
				// Regkey stores the configured root name with the path, such as
				// "HKEY_CURRENT_USER\Software\App", and not the HKEY_USERS path actually read.
				// Stored rows therefore keep the same key whichever user is logged on.
				dataRow["regkey"] = tsysRegistryCachedRow.RootKey + "\\" + tsysRegistryCachedRow.Path;
				dataRow["Valuename"] = tsysRegistryCachedRow.Value;
				// The result of the typed read is disposed by the finally below; the value itself
				// has already been copied into the row.
				managementBaseObject = getRegistryValue(ref ScanTarget, rType, regHive, text, tsysRegistryCachedRow, ref dataRow);
				if (dataRow["Value"] != null)
				{
					rstScan.Rows.Add(dataRow);
				}
			}
			catch (Exception exception2)
			{
				Logger.DBG(ScanTarget, exception2);
			}
			finally
			{
				managementBaseObject?.Dispose();
			}
		}
	}

	/// <summary>
	/// Finds the registry type code of the configured value. It enumerates the key's values and
	/// takes the entry in "types" at the position where "snames" matches the value name, ignoring
	/// case. Example: snames ["Path","Version"], types [1,4], configured value "version" gives
	/// rType 4. When no name matches, rType stays as it was passed in, which is 0 from the caller.
	/// </summary>
	private static ManagementBaseObject getRegisteryType(ScanningAsset ScanTarget, TsysRegistryCachedRow tsysRegistryRow, RegHive hDefKey, string userSID, ManagementBaseObject outpar, ref int rType)
	{
		// Without a logged-on user an HKEY_CURRENT_USER entry cannot be mapped to a user hive, so
		// no WMI call is made and rType is left at 0, which makes the caller skip the entry.
		if (tsysRegistryRow.RootKey == "HKEY_CURRENT_USER" && ScanTarget.LoggedOnUserSID == string.Empty)
		{
			return outpar;
		}
		ScanTarget.WmiInfo.MboParamsEnumValues["hDefKey"] = hDefKey;
		ScanTarget.WmiInfo.MboParamsEnumValues["sSubKeyName"] = userSID + tsysRegistryRow.Path;
		outpar = (ManagementBaseObject)((ManagementObject)ScanTarget.WmiInfo.Objregistry).InvokeMethod("EnumValues", ScanTarget.WmiInfo.MboParamsEnumValues, new InvokeMethodOptions(null, new TimeSpan(0, 10, 0)));
		if (outpar?["snames"] != null)
		{
			for (int i = 0; i <= ((Array)outpar["snames"]).Length - 1; i++)
			{
				try
				{
					if (MyStrings.LCase(((Array)outpar["snames"]).GetValue(i).ToString()) == MyStrings.LCase(tsysRegistryRow.Value))
					{
						// The "snames" and "types" arrays are parallel, so the matching index i
						// gives the type. The loop stops at the first match.
						rType = Convert.ToInt32(((Array)outpar["types"]).GetValue(i));
						break;
					}
				}
				catch (Exception exception)
				{
					Logger.DBG(ScanTarget, exception);
				}
			}
		}
		else if (string.IsNullOrEmpty(tsysRegistryRow.Value))
		{
			// When enumeration returns no names and the value name is empty, the string parameter
			// set is filled and each type is probed in a fixed order. A later probe that succeeds
			// overwrites an earlier one: if both the string and binary probes succeed, rType ends
			// as 3.
			rType = 0;
			ScanTarget.WmiInfo.MboParamsString["hDefKey"] = hDefKey;
			ScanTarget.WmiInfo.MboParamsString["sSubKeyName"] = userSID + tsysRegistryRow.Path;
			ScanTarget.WmiInfo.MboParamsString["sValueName"] = tsysRegistryRow.Value;
			rType = RegTypeString(ScanTarget, rType);
			rType = RegTypeDWORD(ScanTarget, rType);
			rType = RegTypeQWORD(ScanTarget, rType);
			rType = RegTypeExpandedString(ScanTarget, rType);
			rType = RegTypeMultiString(ScanTarget, rType);
			rType = RegTypeBinary(ScanTarget, rType);
		}
		return outpar;
	}

	/// <summary>
	/// Dispatches on the type code to the matching reader: 1 string, 2 expanded string, 3 binary, 4
	/// DWORD, 7 multi-string, 11 QWORD. Any other code leaves Value unset and returns null. The
	/// returned WMI object belongs to the caller, who disposes it.
	/// </summary>
	private static ManagementBaseObject getRegistryValue(ref ScanningAsset ScanTarget, int rType, RegHive hDefKey, string userSID, TsysRegistryCachedRow inpTsysRegistry, ref DataRow drRstScan)
	{
		ManagementBaseObject result = null;
		switch (rType)
		{
		case 1:
			result = SQL_RegQueryValue(ScanTarget, hDefKey, userSID, inpTsysRegistry, drRstScan);
			break;
		case 2:
			result = SQL_RegQueryValueExpanded(ScanTarget, hDefKey, userSID, inpTsysRegistry, drRstScan);
			break;
		case 3:
			result = SQL_RegQueryValueBinary(ScanTarget, hDefKey, userSID, inpTsysRegistry, drRstScan);
			break;
		case 4:
			result = SQL_RegQueryValueDWORD(ScanTarget, hDefKey, userSID, inpTsysRegistry, drRstScan);
			break;
		case 11:
			result = SQL_RegQueryValueQWord(ScanTarget, hDefKey, userSID, inpTsysRegistry, drRstScan);
			break;
		case 7:
			result = SQL_RegQueryValueMultiString(ScanTarget, hDefKey, userSID, inpTsysRegistry, drRstScan);
			break;
		}
		return result;
	}

	/// <summary>
	/// Reads a multi-string value, joins its parts with CRLF and keeps the first 4000 characters.
	/// ["a","b"] becomes "a\r\nb". Any failure is swallowed and leaves Value untouched; the WMI
	/// object, if one was created, is still returned for disposal.
	/// </summary>
	private static ManagementBaseObject SQL_RegQueryValueMultiString(ScanningAsset ScanTarget, RegHive hDefKey, string userSID, TsysRegistryCachedRow inpTsysRegistry, DataRow drRstScan)
	{
		ManagementBaseObject managementBaseObject = null;
		try
		{
			ScanTarget.WmiInfo.MboParamsMulti["hDefKey"] = hDefKey;
			ScanTarget.WmiInfo.MboParamsMulti["sSubKeyName"] = userSID + inpTsysRegistry.Path;
			ScanTarget.WmiInfo.MboParamsMulti["sValueName"] = inpTsysRegistry.Value;
			managementBaseObject = (ManagementBaseObject)((ManagementObject)ScanTarget.WmiInfo.Objregistry).InvokeMethod("GetMultiStringValue", ScanTarget.WmiInfo.MboParamsMulti, new InvokeMethodOptions(null, new TimeSpan(0, 10, 0)));
			string[] array = (string[])managementBaseObject["sValue"];
			drRstScan["Value"] = MyStrings.Left(string.Join("\r\n", array), 4000);
		}
		catch
		{
		}
		return managementBaseObject;
	}

	/// <summary>
	/// Reads a DWORD through its own parameter set and stores its decimal text, cut to 4000
	/// characters. On failure Value stays unset.
	/// </summary>
	private static ManagementBaseObject SQL_RegQueryValueDWORD(ScanningAsset ScanTarget, RegHive hDefKey, string userSID, TsysRegistryCachedRow inpTsysRegistry, DataRow drRstScan)
	{
		ManagementBaseObject managementBaseObject = null;
		try
		{
			ScanTarget.WmiInfo.MboParamsDword["hDefKey"] = hDefKey;
			ScanTarget.WmiInfo.MboParamsDword["sSubKeyName"] = userSID + inpTsysRegistry.Path;
			ScanTarget.WmiInfo.MboParamsDword["sValueName"] = inpTsysRegistry.Value;
			managementBaseObject = (ManagementBaseObject)((ManagementObject)ScanTarget.WmiInfo.Objregistry).InvokeMethod("GetDWORDValue", ScanTarget.WmiInfo.MboParamsDword, new InvokeMethodOptions(null, new TimeSpan(0, 10, 0)));
			drRstScan["Value"] = MyStrings.Left(managementBaseObject["uValue"].ToString(), 4000);
		}
		catch
		{
		}
		return managementBaseObject;
	}

	/// <summary>
	/// Reads a QWORD through its own parameter set and stores the decimal text of "uValue", cut to
	/// 4000 characters. Failures are swallowed and Value stays unset.
	/// </summary>
	private static ManagementBaseObject SQL_RegQueryValueQWord(ScanningAsset ScanTarget, RegHive hDefKey, string userSID, TsysRegistryCachedRow inpTsysRegistry, DataRow drRstScan)
	{
		ManagementBaseObject managementBaseObject = null;
		try
		{
			ScanTarget.WmiInfo.MboParamsQword["hDefKey"] = hDefKey;
			ScanTarget.WmiInfo.MboParamsQword["sSubKeyName"] = userSID + inpTsysRegistry.Path;
			ScanTarget.WmiInfo.MboParamsQword["sValueName"] = inpTsysRegistry.Value;
			managementBaseObject = (ManagementBaseObject)((ManagementObject)ScanTarget.WmiInfo.Objregistry).InvokeMethod("GetQWORDValue", ScanTarget.WmiInfo.MboParamsQword, new InvokeMethodOptions(null, new TimeSpan(0, 10, 0)));
			drRstScan["Value"] = MyStrings.Left(managementBaseObject["uValue"].ToString(), 4000);
		}
		catch
		{
		}
		return managementBaseObject;
	}

	/// <summary>
	/// Calls GetBinaryValue with the fields of the DWORD parameter set overwritten. It stores the
	/// bytes through BitConverter.ToString, so bytes {0x01,0xAB} become "01-AB", cut to 4000
	/// characters. Any failure, including a cast failure, leaves Value unset.
	/// </summary>
	private static ManagementBaseObject SQL_RegQueryValueBinary(ScanningAsset ScanTarget, RegHive hDefKey, string userSID, TsysRegistryCachedRow inpTsysRegistry, DataRow drRstScan)
	{
		ManagementBaseObject managementBaseObject = null;
		try
		{
			ScanTarget.WmiInfo.MboParamsDword["hDefKey"] = hDefKey;
			ScanTarget.WmiInfo.MboParamsDword["sSubKeyName"] = userSID + inpTsysRegistry.Path;
			ScanTarget.WmiInfo.MboParamsDword["sValueName"] = inpTsysRegistry.Value;
			managementBaseObject = (ManagementBaseObject)((ManagementObject)ScanTarget.WmiInfo.Objregistry).InvokeMethod("GetBinaryValue", ScanTarget.WmiInfo.MboParamsDword, new InvokeMethodOptions(null, new TimeSpan(0, 10, 0)));
			drRstScan["Value"] = MyStrings.Left(BitConverter.ToString((byte[])managementBaseObject["uValue"]), 4000);
		}
		catch
		{
		}
		return managementBaseObject;
	}

	/// <summary>
	/// This probe and the others below call their method with MboParamsString exactly as
	/// getRegisteryType left it, so they must run right after those three fields are set. Each
	/// returns its own code when "sValue" is not null and otherwise passes the incoming rType
	/// through. This lets the chained calls keep the last success.
	/// </summary>
	private static int RegTypeBinary(ScanningAsset ScanTarget, int rType)
	{
		ManagementBaseObject managementBaseObject = null;
		try
		{
			managementBaseObject = (ManagementBaseObject)((ManagementObject)ScanTarget.WmiInfo.Objregistry).InvokeMethod("GetBinaryValue", ScanTarget.WmiInfo.MboParamsString, new InvokeMethodOptions(null, new TimeSpan(0, 10, 0)));
			if (managementBaseObject["sValue"] != null)
			{
				return 3;
			}
		}
		catch
		{
		}
		finally
		{
			managementBaseObject?.Dispose();
		}
		return rType;
	}

	/// <summary>
	/// Probes with GetMultiStringValue; returns 7 when "sValue" comes back non-null, else the
	/// incoming rType. Exceptions are swallowed, so a failed probe simply passes the previous code
	/// along.
	/// </summary>
	private static int RegTypeMultiString(ScanningAsset ScanTarget, int rType)
	{
		ManagementBaseObject managementBaseObject = null;
		try
		{
			managementBaseObject = (ManagementBaseObject)((ManagementObject)ScanTarget.WmiInfo.Objregistry).InvokeMethod("GetMultiStringValue", ScanTarget.WmiInfo.MboParamsString, new InvokeMethodOptions(null, new TimeSpan(0, 10, 0)));
			if (managementBaseObject["sValue"] != null)
			{
				return 7;
			}
		}
		catch
		{
		}
		finally
		{
			managementBaseObject?.Dispose();
		}
		return rType;
	}

	/// <summary>
	/// Probes with GetExpandedStringValue; a non-null "sValue" yields 2, anything else keeps the
	/// incoming code.
	/// </summary>
	private static int RegTypeExpandedString(ScanningAsset ScanTarget, int rType)
	{
		ManagementBaseObject managementBaseObject = null;
		try
		{
			managementBaseObject = (ManagementBaseObject)((ManagementObject)ScanTarget.WmiInfo.Objregistry).InvokeMethod("GetExpandedStringValue", ScanTarget.WmiInfo.MboParamsString, new InvokeMethodOptions(null, new TimeSpan(0, 10, 0)));
			if (managementBaseObject["sValue"] != null)
			{
				return 2;
			}
		}
		catch
		{
		}
		finally
		{
			managementBaseObject?.Dispose();
		}
		return rType;
	}

	/// <summary>
	/// Probes with GetQWORDValue and tests "sValue" to decide between 11 and the incoming code; an
	/// exception also keeps the incoming code.
	/// </summary>
	private static int RegTypeQWORD(ScanningAsset ScanTarget, int rType)
	{
		ManagementBaseObject managementBaseObject = null;
		try
		{
			managementBaseObject = (ManagementBaseObject)((ManagementObject)ScanTarget.WmiInfo.Objregistry).InvokeMethod("GetQWORDValue", ScanTarget.WmiInfo.MboParamsString, new InvokeMethodOptions(null, new TimeSpan(0, 10, 0)));
			if (managementBaseObject["sValue"] != null)
			{
				return 11;
			}
		}
		catch
		{
		}
		finally
		{
			managementBaseObject?.Dispose();
		}
		return rType;
	}

	/// <summary>
	/// Probes with GetDWORDValue and tests "sValue" to decide between 4 and the incoming code; the
	/// result object is disposed before returning.
	/// </summary>
	private static int RegTypeDWORD(ScanningAsset ScanTarget, int rType)
	{
		ManagementBaseObject managementBaseObject = null;
		try
		{
			managementBaseObject = (ManagementBaseObject)((ManagementObject)ScanTarget.WmiInfo.Objregistry).InvokeMethod("GetDWORDValue", ScanTarget.WmiInfo.MboParamsString, new InvokeMethodOptions(null, new TimeSpan(0, 10, 0)));
			if (managementBaseObject["sValue"] != null)
			{
				return 4;
			}
		}
		catch
		{
		}
		finally
		{
			managementBaseObject?.Dispose();
		}
		return rType;
	}

	/// <summary>
	/// First probe in the chain: a non-null "sValue" from GetStringValue yields 1. Later probes in
	/// the chain can still replace this result.
	/// </summary>
	private static int RegTypeString(ScanningAsset ScanTarget, int rType)
	{
		ManagementBaseObject managementBaseObject = null;
		try
		{
			managementBaseObject = (ManagementBaseObject)((ManagementObject)ScanTarget.WmiInfo.Objregistry).InvokeMethod("GetStringValue", ScanTarget.WmiInfo.MboParamsString, new InvokeMethodOptions(null, new TimeSpan(0, 10, 0)));
			if (managementBaseObject["sValue"] != null)
			{
				return 1;
			}
		}
		catch
		{
		}
		finally
		{
			managementBaseObject?.Dispose();
		}
		return rType;
	}

	/// <summary>
	/// Reads an expanded string through its own parameter set and stores it cut to 4000 characters.
	/// A null "sValue" throws on ToString and is swallowed, leaving Value unset.
	/// </summary>
	private static ManagementBaseObject SQL_RegQueryValueExpanded(ScanningAsset ScanTarget, RegHive hDefKey, string userSID, TsysRegistryCachedRow inpTsysRegistry, DataRow drRstScan)
	{
		ManagementBaseObject managementBaseObject = null;
		try
		{
			ScanTarget.WmiInfo.MboParamsExpanded["hDefKey"] = hDefKey;
			ScanTarget.WmiInfo.MboParamsExpanded["sSubKeyName"] = userSID + inpTsysRegistry.Path;
			ScanTarget.WmiInfo.MboParamsExpanded["sValueName"] = inpTsysRegistry.Value;
			managementBaseObject = (ManagementBaseObject)((ManagementObject)ScanTarget.WmiInfo.Objregistry).InvokeMethod("GetExpandedStringValue", ScanTarget.WmiInfo.MboParamsExpanded, new InvokeMethodOptions(null, new TimeSpan(0, 10, 0)));
			drRstScan["Value"] = MyStrings.Left(managementBaseObject["sValue"].ToString(), 4000);
		}
		catch
		{
		}
		return managementBaseObject;
	}

	/// <summary>
	/// Reads a plain string value and stores it cut to 4000 characters. It overwrites all three
	/// fields of MboParamsString, the same set used by the type probes and the public string
	/// reader.
	/// </summary>
	private static ManagementBaseObject SQL_RegQueryValue(ScanningAsset ScanTarget, RegHive hDefKey, string userSID, TsysRegistryCachedRow inpTsysRegistry, DataRow drRstScan)
	{
		ManagementBaseObject managementBaseObject = null;
		try
		{
			ScanTarget.WmiInfo.MboParamsString["hDefKey"] = hDefKey;
			ScanTarget.WmiInfo.MboParamsString["sSubKeyName"] = userSID + inpTsysRegistry.Path;
			ScanTarget.WmiInfo.MboParamsString["sValueName"] = inpTsysRegistry.Value;
			managementBaseObject = (ManagementBaseObject)((ManagementObject)ScanTarget.WmiInfo.Objregistry).InvokeMethod("GetStringValue", ScanTarget.WmiInfo.MboParamsString, new InvokeMethodOptions(null, new TimeSpan(0, 10, 0)));
			drRstScan["Value"] = MyStrings.Left(managementBaseObject["sValue"].ToString(), 4000);
		}
		catch
		{
		}
		return managementBaseObject;
	}

	/// <summary>
	/// Carries the asset and the target table so that a single-argument method can be passed to
	/// List.ForEach. Both fields must be set before AddExtensionEntry is called; LSIEExtensions
	/// assigns Asset first and ExtensionRows later.
	/// </summary>
	private sealed class ExtensionScanState
	{
		public ScanningAsset Asset;

		public DataTable ExtensionRows;

		/// <summary>
		/// Adds one extension row to ExtensionRows for the given subkey name, using the hive that
		/// LSIEExtensions set on the asset's string parameters.
		/// </summary>
		internal void AddExtensionEntry(string control)
		{
			RegistryScanner.saveActiveXExtension(Asset, ExtensionRows, control);
		}
	}
}
