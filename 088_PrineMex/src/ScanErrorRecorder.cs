/*
 * Records why scanning a device failed and decides whether to stop scanning it.
 * HandleConnectionError sorts the exception into one of three kinds: shutdown signals,
 * ManagementException statuses, or anything else. A shutdown signal sets asset.StopScanning before
 * the error is saved. Some ManagementException statuses are dropped for certain sections.
 * Everything else goes to SaveScanError, which writes the message to tblerrors on the caller's
 * connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Management;
using PrineMex.Domain.Scanning;
using PrineMex.Logging;
using PrineMex.Utilities.Data;
using PrineMex.Interfaces;

internal sealed class ScanErrorRecorder : IScanningBase
{
	private readonly IDB db;

	public ScanErrorRecorder(IDB database)
	{
		db = database ?? throw new ArgumentNullException("db");
	}

	public void HandleConnectionError(Exception exception, IScanningAsset asset, string section, IDbConnection connection)
	{
		// The message is lower-cased before each check, so any casing of these phrases counts, and
		// the two COM error codes also count as a shutdown.
		if (exception.Message.ToLowerInvariant().Contains("shutdown is in progress") || exception.Message.ToLowerInvariant().Contains("shutdown in progress") || exception.Message.ToLowerInvariant().Contains("shutting down") || (exception is System.Runtime.InteropServices.COMException && (((System.Runtime.InteropServices.COMException)exception).ErrorCode == -2147023174 || ((System.Runtime.InteropServices.COMException)exception).ErrorCode == -2147023838)))
		{
			asset.StopScanning = true;
			SaveScanError(asset, section, exception.Message, connection);
		}
		else if (exception is ManagementException)
		{
			ManagementException managementException = exception as ManagementException;
			switch (managementException.ErrorCode)
			{
			case ManagementStatus.Failed:
			case ManagementStatus.ProviderFailure:
			case ManagementStatus.InvalidClass:
			case ManagementStatus.ProviderLoadFailure:
				SaveScanError(asset, section, exception.Message, connection);
				break;
			case ManagementStatus.ShuttingDown:
				asset.StopScanning = true;
				SaveScanError(asset, section, exception.Message, connection);
				break;
			case ManagementStatus.InvalidNamespace:
				// Sections are compared upper-cased, so "AntiVirus" matches too. For these
				// sections an invalid namespace is neither logged nor saved.
				if (section.ToUpperInvariant() != "ENCRYPTABLEVOLUME" && section.ToUpperInvariant() != "ANTIVIRUS")
				{
					Logger.DBG(exception, "Error during handle connection error: invalid namespace for asset " + asset.AssetName + " " + section + " (ManagementException " + managementException.ErrorCode.ToString() + ")");
					SaveScanError(asset, section, exception.Message, connection);
				}
				break;
			case ManagementStatus.AccessDenied:
				if (section.ToUpperInvariant() != "ANTIVIRUS")
				{
					Logger.DBG(exception, "Error during handle connection error: access denied for asset " + asset.AssetName + " " + section + " (ManagementException " + managementException.ErrorCode.ToString() + ")");
					SaveScanError(asset, section, exception.Message, connection);
				}
				break;
			default:
				Logger.DBG(exception, "Error during handle connection error: default for asset" + asset.AssetName + " " + section + " (ManagementException " + managementException.ErrorCode.ToString() + ")");
				SaveScanError(asset, section, exception.Message, connection);
				break;
			}
			// ErrorInformation is disposed after every case, including the ones that save nothing.
			if (managementException.ErrorInformation != null)
			{
				managementException.ErrorInformation.Dispose();
			}
		}
		else
		{
			Logger.DBG(asset, exception, "Connection error in section " + section);
			SaveScanError(asset, section, exception.Message, connection);
		}
	}

	private void SaveScanError(IScanningAsset asset, string section, string message, IDbConnection connection)
	{
		// The flag becomes true when the lower-cased message starts with either prefix, and then
		// nothing is written. For example, "Invalid class" becomes "invalid class" and is skipped.
		bool flag = false;
		List<string> list = new List<string>
		{
			"invalid class",
			"generic failure"
		};
		foreach (string current in list)
		{
			if (message.ToLowerInvariant().StartsWith(current))
			{
				flag = true;
			}
		}
		if (!flag)
		{
			try
			{
				// Deleting before inserting means each call leaves only the newest message for
				// this AssetID and section.
				using (DbCommand dbCommand = db.NewDbCommand("delete from tblerrors where AssetID =@AssetID and cfgname =@cfgname", connection, Array.Empty<DbParameter>()))
				{
					db.AddParameterWithValue(dbCommand, "@AssetID", asset.AssetIdNumeric);
					db.AddParameterWithValue(dbCommand, "@cfgname", section);
					dbCommand.CommandType = CommandType.Text;
					dbCommand.ExecuteNonQuery();
				}
				using (DbCommand dbCommand = db.NewDbCommand("INSERT INTO tblerrors (AssetID, CFGname, Errortext) VALUES (@AssetID, @cfgname, @Errortext)", connection, Array.Empty<DbParameter>()))
				{
					db.AddParameterWithValue(dbCommand, "@AssetID", asset.AssetIdNumeric);
					db.AddParameterWithValue(dbCommand, "@cfgname", section);
					db.AddParameterWithValue(dbCommand, "@Errortext", message);
					dbCommand.CommandType = CommandType.Text;
					dbCommand.ExecuteNonQuery();
				}
			}
			catch (Exception exception)
			{
				Logger.DBG(exception, "Error saving scan error");
			}
		}
	}
}
