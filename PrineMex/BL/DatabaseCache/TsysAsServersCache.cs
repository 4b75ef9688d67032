/*
 * The rows of tsysASServers, read again on Update; ThisServer is the row of this scanning server.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PrineMex.BL;
using PrineMex.DL.Infrastructure;
using PrineMex.Utilities;

namespace PrineMex.BL.DatabaseCache
{
    /// <summary>
    /// Holds the list from the last Update; ThisServer searches that list on every read, so it
    /// gives null before Update runs or when no row matches.
    /// </summary>
    public class TsysAsServersCache
    {
        private readonly IScanConfig scanConfig;

        public TsysAsServersCache(IScanConfig scanConfig)
        {
            this.scanConfig = scanConfig;
        }

        /// <summary>
        /// Starts as an empty list rather than null, so ThisServer gives null before the first
        /// Update instead of throwing.
        /// </summary>
        public List<TsysASServersCachedRow> Servers { get; private set; } = new List<TsysASServersCachedRow>();

        /// <summary>
        /// Names match ignoring case under the invariant culture; when names repeat, the first row
        /// in the table's order wins.
        /// </summary>
        public TsysASServersCachedRow ThisServer => Servers.FirstOrDefault(s => string.Equals(s.Servername, scanConfig.ThisServer, StringComparison.InvariantCultureIgnoreCase));

        /// <summary>
        /// Each call replaces the whole list, and the DataTable is disposed once the list is built.
        /// </summary>
        public void Update(IDbConnection connection)
        {
            using (DataTable table = scanConfig.SqlRepository.GetTsysAsServers(DB.Instance, connection))
            {
                // The named columns fill the general settings. WithSettingsOf then fills the
                // cleanup settings and overwrites any of these from a same-named non-null cell. A
                // column missing here throws from the row indexer, unlike in WithSettingsOf.
                // MAKEACTIVEINDIRECT keeps a null cell as null rather than false.
                Servers = table.Rows.Cast<DataRow>().Select(row => new TsysASServersCachedRow
                {
                    Servername = Utils.FixDbNull<string>(row["Servername"]),
                    SADDUSER = Utils.FixDbNull<bool>(row["SADDUSER"]),
                    ScanLastLogon = Utils.FixDbNull<bool>(row["ScanLastLogon"]),
                    ClearQueue = Utils.FixDbNull<bool>(row["ClearQueue"]),
                    MAKEACTIVE = Utils.FixDbNull<bool>(row["MAKEACTIVE"]),
                    MAKEACTIVEINDIRECT = row["MAKEACTIVEINDIRECT"] is System.DBNull ? (bool?)null : Utils.FixDbNull<bool>(row["MAKEACTIVEINDIRECT"]),
                    MergeAzureAdDevice = Utils.FixDbNull<bool>(row["MergeAzureAdDevice"]),
                    EnableAssetRecognition = Utils.FixDbNull<bool>(row["EnableAssetRecognition"]),
                    SADDCOMP = Utils.FixDbNull<bool>(row["SADDCOMP"]),
                    EVwarning = Utils.FixDbNull<bool>(row["EVwarning"]),
                    EVinfo = Utils.FixDbNull<bool>(row["EVinfo"]),
                    EVsuccess = Utils.FixDbNull<bool>(row["EVsuccess"]),
                    EVfailure = Utils.FixDbNull<bool>(row["EVfailure"]),
                    enableWarrantyScanning = Utils.FixDbNull<bool>(row["enableWarrantyScanning"]),
                    EnableProxy = Utils.FixDbNull<bool>(row["EnableProxy"]),
                    ProxyName = Utils.FixDbNull<string>(row["ProxyName"]),
                    ProxyPort = Utils.FixDbNull<int>(row["ProxyPort"]),
                    ProxyTimeout = Utils.FixDbNull<int>(row["ProxyTimeout"]),
                    EnableProxyAuth = Utils.FixDbNull<bool>(row["EnableProxyAuth"]),
                    ProxyLogin = Utils.FixDbNull<string>(row["ProxyLogin"]),
                    ProxyPassword = Utils.FixDbNull<string>(row["ProxyPassword"]),
                    ProxyPasswordEncryptionKeyHash = Utils.FixDbNull<string>(row["ProxyPasswordEncryptionKeyHash"]),
                    ProxyDomain = Utils.FixDbNull<string>(row["ProxyDomain"])
                }.WithSettingsOf(row)).ToList();
            }
        }
    }
}
