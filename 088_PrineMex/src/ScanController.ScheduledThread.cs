/*
 * Registers this scanning server at startup or refreshes its row, and loads its thread and port
 * settings into the shared config. An existing row is updated, the mail server choice is settled,
 * and the stored settings are applied. A missing row is inserted with default threads, a radar
 * mode derived from the other servers, and a default LDAP configuration. Both paths stamp the
 * servers' update date and refresh TsysAsServersCache. Errors are only logged, and the connection
 * is then closed.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using PrineMex.BL;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain;
using PrineMex.Domain.Enums;
using PrineMex.Logging;
using PrineMex.Utilities;

internal sealed class ConfigInitializer
{
	public ConfigInitializer()
	{
	}

	public static void SyncAsServerSettings(IScanConfig config, IDbConnection connection)
	{
		try
		{
			DB.Instance.OpenConn(connection);
			string startIpRange;
			string endIpRange;
			// Both ends are read under one lock, so start and end come from the same update.
			lock (config.LockLocalIpAddresses)
			{
				startIpRange = config.StartIpRange;
				endIpRange = config.EndIpRange;
			}
			using (DataTable tsysAsServer = config.SqlRepository.GetTsysAsServer(DB.Instance, connection, config.ThisServer))
			{
				if (tsysAsServer.Rows.Count > 0)
				{
					config.SqlRepository.UpdateAsServer(DB.Instance, connection, config.ThisServer, config.IsDomain, config.CurrentUser, config.CurrentDomain, config.CurrentDnsDomain, startIpRange, endIpRange, config.ServiceVersion);
					using (DataTable mailServer = config.SqlRepository.GetMailServer(DB.Instance, connection))
					{
						// With several mail servers, the first row is set as the mail server. With
						// none, this server is used. Exactly one is left alone.
						if (mailServer.Rows.Count > 1)
						{
							config.SqlRepository.SetAsMailServer(DB.Instance, connection, Utils.FixDbNull<string>(mailServer.Rows[0]["servername"]));
						}
						else if (mailServer.Rows.Count == 0)
						{
							config.SqlRepository.SetAsMailServer(DB.Instance, connection, Utils.FixDbNull<string>(tsysAsServer.Rows[0]["servername"]));
						}
					}
					config.SqlRepository.UpdateAsServersUpdateDate(DB.Instance, connection);
					ApplyServerSettings(config, tsysAsServer.Rows[0]);
				}
				else
				{
					using (DataTable tsysAsServers = config.SqlRepository.GetTsysAsServers(DB.Instance, connection))
					{
						// The mode is derived from the existing servers. None gives Enabled and
						// sets the flag. All 0 gives Disabled, and all 2 gives Enabled. Any mix,
						// such as 0, 2, 2, gives RestrictScanningToMyCompany.
						AssetRadarMode assetRadarMode = AssetRadarMode.RestrictScanningToMyCompany;
						bool flag = false;
						int count = tsysAsServers.Rows.Count;
						if (count <= 0)
						{
							assetRadarMode = AssetRadarMode.Enabled;
							flag = true;
						}
						else if (count == Utils.DataTableToList<AsServer>(tsysAsServers).Count((AsServer server) => server.IsAssetRadarEnabled == 0))
						{
							assetRadarMode = AssetRadarMode.Disabled;
						}
						else if (count == Utils.DataTableToList<AsServer>(tsysAsServers).Count((AsServer server) => server.IsAssetRadarEnabled == 2))
						{
							assetRadarMode = AssetRadarMode.Enabled;
						}
						else
						{
							assetRadarMode = AssetRadarMode.RestrictScanningToMyCompany;
						}
						config.ListenPort = 9524;
						config.ComputerThreads = 15;
						config.IpScanThreads = 50;
						config.MaxDeploymentThreads = 12;
						// The boolean passed as count <= 0 is true only when no server rows
						// existed before this one.
						config.SqlRepository.InsertAsServer(DB.Instance, connection, config.ThisServer, config.ServiceVersion, config.ComputerThreads, config.IpScanThreads, config.MaxDeploymentThreads, count <= 0, config.IsDomain, config.CurrentUser, config.CurrentDomain, config.CurrentDnsDomain, startIpRange, endIpRange, assetRadarMode, flag);
						config.SqlRepository.UpdateAsServersUpdateDate(DB.Instance, connection);
						config.SqlRepository.AddDefaultLdapConfiguration(DB.Instance, connection, config.ThisServer);
						config.SqlRepository.UpdateLdapConfigurationUpdateDate(DB.Instance, connection);
					}
				}
				config.TsysAsServersCache.Update(connection);
			}
		}
		catch (Exception exception)
		{
			Logger.Info(exception, "Error during check tsysASServers");
		}
		DB.Instance.CloseConn(connection);
	}

	private static void ApplyServerSettings(IScanConfig config, DataRow row)
	{
		// Each value falls back on its own if it is null or can't be converted. Without SQL Server
		// the thread counts are capped; for example, 40 becomes 25.
		try
		{
			config.ComputerThreads = Convert.ToInt32(row["ConcurrentThreads"]);
			if (!config.IsSqlServer && config.ComputerThreads > 25)
			{
				config.ComputerThreads = 25;
			}
		}
		catch
		{
			config.ComputerThreads = 25;
		}
		try
		{
			config.IpScanThreads = Convert.ToInt32(row["IPScanThreads"]);
			if (!config.IsSqlServer && config.IpScanThreads > 50)
			{
				config.IpScanThreads = 50;
			}
		}
		catch
		{
			config.IpScanThreads = 50;
		}
		try
		{
			config.MaxDeploymentThreads = Convert.ToInt32(row["MaxDeploymentThreads"]);
			// Deployment threads have a floor rather than a cap, so 2 becomes 4. An unreadable
			// value gives 8.
			if (config.MaxDeploymentThreads < 4)
			{
				config.MaxDeploymentThreads = 4;
			}
		}
		catch
		{
			config.MaxDeploymentThreads = 8;
		}
		try
		{
			config.ListenPort = Convert.ToInt32(row["Listenport"]);
		}
		catch
		{
			config.ListenPort = 9524;
		}
	}
}
