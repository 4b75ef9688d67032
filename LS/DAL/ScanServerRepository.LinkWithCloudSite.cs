/*
 * Reads scanning servers with their version and last poll time, either paged or as a count. It
 * also finds the server named in the cloud configuration as the syncing one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LS.Models;

namespace LS.DAL
{
    public partial class ScanServerRepository
    {
        /// <summary>
        /// The condition is shared: GetScanServers negates it to leave the syncing server out, and
        /// GetCloudSyncingScanServer uses it to find that server.
        /// </summary>
        private const string CloudSyncingServer = "Servername IN (SELECT ScanningServerName FROM tblCloudConfiguration)";

        /// <summary>A page of <paramref name="top"/> servers by name; the cloud link's sync server left out where asked.</summary>
        public List<ScanServer> GetScanServers(int top, int page, bool excludeCloudSyncingServer)
        {
            // All rows are read and then paged in memory, with pages counted from 0: top 10 and
            // page 2 give servers 21 to 30 by name.
            return Read("SELECT Servername, Version, ServiceLastPolled FROM tsysASServers" + (excludeCloudSyncingServer ? " WHERE NOT " + CloudSyncingServer : "") +
                " ORDER BY Servername").Skip(page * top).Take(top).ToList();
        }

        public ScanServer GetCloudSyncingScanServer()
        {
            ScanServer server = Read("SELECT Servername, Version, ServiceLastPolled FROM tsysASServers WHERE " + CloudSyncingServer).FirstOrDefault();
            // Only this method marks a server as the syncing one.
            if (server != null) server.IsCloudSyncingServer = true;
            return server;
        }

        public int GetScanServerCount()
        {
            return Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tsysASServers"));
        }

        private static IEnumerable<ScanServer> Read(string sql)
        {
            // A NULL ServiceLastPolled becomes null through the as cast.
            return DB.ExecuteDataset(sql).Rows.Cast<DataRow>().Select(r => new ScanServer
            {
                ServerName = r["Servername"].ToString(), Version = r["Version"].ToString(), ServiceLastPolled = r["ServiceLastPolled"] as DateTime?
            });
        }
    }
}
