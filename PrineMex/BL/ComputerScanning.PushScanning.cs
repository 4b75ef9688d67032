/*
 * The steps of the computer scan that an agent's or LsPush's scan (PushScanning2) takes: finding
 * the asset by its AssetUnique or as a renamed computer, taking over the asset that a Hyper-V host
 * or a cloud scan made of the same machine, creating or updating the asset and its custom fields,
 * and skipping a scan older than the asset's last one.
 */
using System;
using System.Data;
using System.Linq;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain.Enums;
using PrineMex.Domain.Scanning;
using PrineMex.Logging;
using PrineMex.Utilities;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.IpAddresses;

namespace PrineMex.BL
{
    public partial class ComputerScanning
    {
        public void GetAssetIDFromAssetUnique(IScanningAsset myScanningAsset, IDbConnection sqlcon)
        {
            int id = Utils.FixDbNullInt(DB.Instance.ExecuteScalar(sqlcon, "SELECT AssetID FROM tblAssets WHERE AssetUnique = @unique", DB.Instance.NewDBParameter("@unique", myScanningAsset.AssetUnique ?? string.Empty)));
            if (id > 0)
            {
                myScanningAsset.AssetIdNumeric = id;
            }
        }

        /// <summary>
        /// An asset not found by its AssetUnique may be a renamed computer: a Windows asset with the
        /// same serial number and the asset's first MAC address. That asset takes the new AssetUnique.
        /// </summary>
        public void CheckRenamedComputer(ScanningAsset scanningAsset, IDbConnection conn)
        {
            if (scanningAsset.AssetIdNumeric > 0 || string.IsNullOrWhiteSpace(scanningAsset.SerialNumber) || string.IsNullOrWhiteSpace(scanningAsset.Mac))
            {
                return;
            }

            int id = Utils.FixDbNullInt(DB.Instance.ExecuteScalar(conn, "SELECT MIN(tblAssets.AssetID) FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID WHERE tblAssets.Assettype = @type AND tblAssetCustom.Serialnumber = @serial AND (tblAssets.Mac = @mac OR tblAssets.AssetID IN (SELECT AssetID FROM tblassetMacAddress WHERE Mac = @mac))",
                DB.Instance.NewDBParameter("@type", (int)AssetTypes.Windows), DB.Instance.NewDBParameter("@serial", scanningAsset.SerialNumber), DB.Instance.NewDBParameter("@mac", scanningAsset.Mac)));
            if (id <= 0)
            {
                return;
            }

            Logger.LogSection(LogSection.Scanning, LogLevel.Info, scanningAsset, $"Renamed computer: asset {id} takes AssetUnique {scanningAsset.AssetUnique}");
            DB.Instance.ExecuteNonQuery(conn, "UPDATE tblAssets SET AssetUnique = @unique WHERE AssetID = @id", DB.Instance.NewDBParameter("@unique", scanningAsset.AssetUnique), DB.Instance.NewDBParameter("@id", id));
            scanningAsset.AssetIdNumeric = id;
        }

        /// <summary>
        /// The asset that a Hyper-V host's scan made of its guest (a virtual machine with the
        /// computer's first MAC address) is the computer: a computer not stored yet takes it over;
        /// a stored one takes its place as the host's guest, and the guest's asset is removed.
        /// </summary>
        public void CheckAndMergeHyperVGuestVmIntoWindowsAsset(ScanningAsset scanningAsset, IDbConnection conn)
        {
            MergeInto(scanningAsset, conn, "tblHyperVGuest", "GuestAssetId",
                "SELECT MIN(AssetID) FROM tblAssets WHERE Assettype = @type AND (AssetUnique = @mac OR Mac = @mac)", DB.Instance.NewDBParameter("@type", (int)AssetTypes.VIRTUALMACHINE));
        }

        /// <summary>
        /// The asset of an Azure virtual machine (tblAzureVirtualMachine) with the computer's name
        /// is the computer (see MergeInto).
        /// </summary>
        public void CheckAndMergeAzureAssetIntoWindowsAsset(ScanningAsset scanningAsset, IDbConnection conn)
        {
            MergeInto(scanningAsset, conn, "tblAzureVirtualMachine", "AssetID",
                "SELECT MIN(AssetID) FROM tblAssets WHERE AssetName = @name AND AssetID <> @id AND AssetID IN (SELECT AssetID FROM tblAzureVirtualMachine)");
        }

        /// <summary>
        /// No file of this build names where Azure AD devices are stored (the Azure AD scan is not
        /// in it), so there is no device to merge.
        /// </summary>
        public void CheckAndMergeAzureAdAssetIntoWindowsAsset(ScanningAsset scanningAsset, IDbConnection conn)
        {
            Logger.LogSection(LogSection.Scanning, LogLevel.Trace, scanningAsset, "No Azure AD devices are stored to merge");
        }

        /// <summary>
        /// The asset of an AWS instance (tblAWSInstance) with one of the computer's MAC addresses is
        /// the computer (see MergeInto).
        /// </summary>
        public void AwsAssetCheckAndMerge(ScanningAsset myScanningAsset, IDbConnection sqlConThread)
        {
            MergeInto(myScanningAsset, sqlConThread, "tblAWSInstance", "AssetId",
                "SELECT MIN(AssetID) FROM tblAssets WHERE Mac = @mac AND AssetID <> @id AND AssetID IN (SELECT AssetId FROM tblAWSInstance)");
        }

        /// <summary>
        /// Stores the asset, new or found, with what its scan reports (name and description unless
        /// locked, domain, address, OS, user, the agent's version and time); a new asset is seen
        /// first now. Returns the asset.
        /// </summary>
        public ScanningAsset InitAsset(ScanningAsset myScanningAsset, IDbConnection sqlcon)
        {
            DB.Instance.OpenConn(sqlcon);
            if (myScanningAsset.AssetIdNumeric <= 0)
            {
                GetAssetIDFromAssetUnique(myScanningAsset, sqlcon);
            }

            var now = DiContainer.GetInstance<IDateTimeService>().GetDatabaseDateTime();
            bool agent = myScanningAsset.ScanMethod == ScanMethod.LsAgent;
            // the agent's time and version also go to those of the way its scan came (the asset's scan time page reads them)
            string agentColumns = myScanningAsset.LsAgentScanSource == LsAgentScanSource.RelayServer ? "LastLsAgentThroughRelay, LsAgentVersionThroughRelay" : "LastLsAgentDirect, LsAgentVersionDirect";
            if (agent)
            {
                myScanningAsset.LastLsAgent = now;
            }

            IDbDataParameter[] Parameters() => new[]
            {
                DB.Instance.NewDBParameter("@unique", myScanningAsset.AssetUnique ?? string.Empty), DB.Instance.NewDBParameter("@name", myScanningAsset.AssetName ?? string.Empty),
                DB.Instance.NewDBParameter("@type", (int)myScanningAsset.AssetType), DB.Instance.NewDBParameter("@domain", (object)myScanningAsset.Domain ?? DBNull.Value),
                DB.Instance.NewDBParameter("@ip", (object)myScanningAsset.IpAddress ?? DBNull.Value), DB.Instance.NewDBParameter("@ipnumeric", (object)IpTools.IPtoIPnumeric(myScanningAsset.IpAddress) ?? DBNull.Value),
                DB.Instance.NewDBParameter("@mac", myScanningAsset.Mac), DB.Instance.NewDBParameter("@oscode", (object)myScanningAsset.OScode ?? DBNull.Value),
                DB.Instance.NewDBParameter("@sp", int.TryParse(myScanningAsset.WindowsServicePack, out int sp) ? sp : (object)DBNull.Value),
                DB.Instance.NewDBParameter("@description", (object)myScanningAsset.Description ?? DBNull.Value), DB.Instance.NewDBParameter("@username", (object)myScanningAsset.UserName ?? DBNull.Value),
                DB.Instance.NewDBParameter("@userdomain", (object)myScanningAsset.UserDomain ?? DBNull.Value), DB.Instance.NewDBParameter("@uptime", myScanningAsset.Uptime),
                DB.Instance.NewDBParameter("@server", ServiceStart.ScanConfig.ThisServer), DB.Instance.NewDBParameter("@now", now),
                DB.Instance.NewDBParameter("@agentversion", (object)myScanningAsset.LsAgentVersion ?? DBNull.Value), DB.Instance.NewDBParameter("@id", myScanningAsset.AssetIdNumeric)
            };

            if (myScanningAsset.AssetIdNumeric <= 0)
            {
                DB.Instance.ExecuteNonQuery(sqlcon, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Domain, IPAddress, IPNumeric, Mac, OScode, SP, Description, Username, Userdomain, Uptime, Scanserver, Firstseen, Lastseen, LastLsAgent, LsAgentVersion, " + agentColumns + ") " +
                    "VALUES (@unique, @name, @type, @domain, @ip, @ipnumeric, @mac, @oscode, @sp, @description, @username, @userdomain, @uptime, @server, @now, @now, " + (agent ? "@now, @agentversion, @now, @agentversion" : "NULL, NULL, NULL, NULL") + ")", Parameters());
                GetAssetIDFromAssetUnique(myScanningAsset, sqlcon);
                myScanningAsset.FirstScan = true;
                Logger.LogSection(LogSection.Scanning, LogLevel.Info, myScanningAsset, "New asset " + myScanningAsset.AssetID);
                return myScanningAsset;
            }

            myScanningAsset.FirstScan = false;
            DB.Instance.ExecuteNonQuery(sqlcon, "UPDATE tblAssets SET AssetUnique = @unique, AssetName = CASE WHEN Assetnamelock = 1 THEN AssetName ELSE @name END, Assettype = CASE WHEN AssetTypeLock = 1 THEN Assettype ELSE @type END, " +
                "Domain = @domain, IPAddress = @ip, IPNumeric = @ipnumeric, Mac = CASE WHEN ManualMAC = 1 THEN Mac ELSE @mac END, OScode = @oscode, SP = @sp, " +
                "Description = CASE WHEN Descriptionlock = 1 THEN Description ELSE @description END, Username = @username, Userdomain = @userdomain, Uptime = @uptime, Scanserver = @server, Lastseen = @now" +
                (myScanningAsset.ScanMethod == ScanMethod.WorkgroupScan ? ", LastWorkgroupScan = @now" : string.Empty) +
                (agent ? ", LastLsAgent = @now, LsAgentVersion = @agentversion, " + agentColumns.Replace(", ", " = @now, ") + " = @agentversion" : string.Empty) + " WHERE AssetID = @id", Parameters());
            return myScanningAsset;
        }

        /// <summary>
        /// Gives the asset its custom fields row where it has none: the manufacturer, model and
        /// serial number that its scan reports, active.
        /// </summary>
        public void InsertCompCustomTable(IScanningAsset myScanningAsset, IDbConnection sqlcon)
        {
            if (myScanningAsset.AssetIdNumeric <= 0 || DB.Instance.ExecuteScalar(sqlcon, "SELECT AssetID FROM tblAssetCustom WHERE AssetID = @assetid", DB.Instance.NewDBParameter("@assetid", myScanningAsset.AssetIdNumeric)) != null)
            {
                return;
            }

            DB.Instance.ExecuteNonQuery(sqlcon, "INSERT INTO tblAssetCustom (AssetID, Manufacturer, Model, Serialnumber, State, Lastchanged) VALUES (@assetid, @manufacturer, @model, @serial, 1, GETDATE())",
                DB.Instance.NewDBParameter("@assetid", myScanningAsset.AssetIdNumeric), DB.Instance.NewDBParameter("@manufacturer", (object)myScanningAsset.Manufacturer ?? DBNull.Value),
                DB.Instance.NewDBParameter("@model", (object)myScanningAsset.Model ?? DBNull.Value), DB.Instance.NewDBParameter("@serial", (object)myScanningAsset.SerialNumber ?? DBNull.Value));
        }

        public void MakeAssetActive(IScanningAsset myScanningAsset, IDbConnection sqlcon)
        {
            DB.Instance.ExecuteNonQuery(sqlcon, "UPDATE tblAssetCustom SET State = 1, Lastchanged = GETDATE() WHERE AssetID = @assetid AND State <> 1", DB.Instance.NewDBParameter("@assetid", myScanningAsset.AssetIdNumeric));
        }

        /// <summary>
        /// Whether the asset was seen after the given time, so that a scan of that time is older than
        /// what is stored (logged in the section).
        /// </summary>
        public bool CheckNewerScan(ScanningAsset scanningAsset, DateTime date, IDbConnection conn, LogSection logSection = LogSection.Scanning)
        {
            object lastSeen = DB.Instance.ExecuteScalar(conn, "SELECT Lastseen FROM tblAssets WHERE AssetUnique = @unique", DB.Instance.NewDBParameter("@unique", scanningAsset.AssetUnique ?? string.Empty));
            if (lastSeen == null || lastSeen == DBNull.Value || Convert.ToDateTime(lastSeen) <= date)
            {
                return false;
            }

            Logger.LogSection(logSection, LogLevel.Info, scanningAsset, $"Skipped: the scan of {date:yyyy-MM-dd HH:mm:ss} is older than the asset's last one ({Convert.ToDateTime(lastSeen):yyyy-MM-dd HH:mm:ss})");
            return true;
        }

        /// <summary>
        /// The asset that another scan made of the same machine (found by the query, with @mac the
        /// computer's first MAC, @name its name and @id its AssetID) is the computer: a computer not
        /// stored yet takes that asset over as a Windows asset; a stored one takes its place in the
        /// scan's table (its column), and that asset is removed.
        /// </summary>
        private static void MergeInto(ScanningAsset scanningAsset, IDbConnection conn, string table, string column, string query, params IDbDataParameter[] extra)
        {
            if (string.IsNullOrWhiteSpace(scanningAsset.Mac) && string.IsNullOrWhiteSpace(scanningAsset.AssetName))
            {
                return;
            }

            int other = Utils.FixDbNullInt(DB.Instance.ExecuteScalar(conn, query, new[]
            {
                DB.Instance.NewDBParameter("@mac", scanningAsset.Mac), DB.Instance.NewDBParameter("@name", scanningAsset.AssetName ?? string.Empty),
                DB.Instance.NewDBParameter("@id", scanningAsset.AssetIdNumeric)
            }.Concat(extra).ToArray()));
            if (other <= 0 || other == scanningAsset.AssetIdNumeric)
            {
                return;
            }

            if (scanningAsset.AssetIdNumeric <= 0)
            {
                Logger.LogSection(LogSection.Scanning, LogLevel.Info, scanningAsset, $"The asset {other} of {table} is this computer: taken over");
                DB.Instance.ExecuteNonQuery(conn, "UPDATE tblAssets SET AssetUnique = @unique, Assettype = @type WHERE AssetID = @other",
                    DB.Instance.NewDBParameter("@unique", scanningAsset.AssetUnique), DB.Instance.NewDBParameter("@type", (int)AssetTypes.Windows), DB.Instance.NewDBParameter("@other", other));
                scanningAsset.AssetIdNumeric = other;
                return;
            }

            Logger.LogSection(LogSection.Scanning, LogLevel.Info, scanningAsset, $"The asset {other} of {table} is this computer: merged");
            DB.Instance.ExecuteNonQuery(conn, $"UPDATE {table} SET {column} = @id WHERE {column} = @other", DB.Instance.NewDBParameter("@id", scanningAsset.AssetIdNumeric), DB.Instance.NewDBParameter("@other", other));
            foreach (var dependent in new[] { "tblAssetCustom", "tblassetMacAddress", "tblAssets" })
            {
                DB.Instance.ExecuteNonQuery(conn, $"DELETE FROM {dependent} WHERE AssetID = @other", DB.Instance.NewDBParameter("@other", other));
            }
        }
    }
}
