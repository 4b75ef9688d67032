/*
 * Reads and updates scanning server records in tsysASServers through the shared DB.Instance,
 * always on the connection of the caller's context. Name lookups load the whole list, ordered by
 * Servername, and pick the first match in memory, ignoring case. One update method writes whatever
 * columns a dictionary names, the other a fixed pair of columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PrineMex.DL;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain;
using PrineMex.IBL;
using PrineMex.Utilities;
using Ralvorix.EF.Toolkit;

namespace PrineMex.BL
{
    public class AsServerManager : IAsServerManager, PrineMex.IDL.IAsServerRepository
    {
        public List<AsServer> GetAsServers(IDbContext context)
        {
            using (DataTable table = DB.Instance.ExecuteDataset(context.Connection, "SELECT * FROM tsysASServers ORDER BY Servername"))
            {
                return Utils.DataTableToList<AsServer>(table);
            }
        }

        public AsServer GetAsServerByName(string serverName, IDbContext context)
        {
            // Returns null when no server name matches; if names differ only by case, the first in
            // Servername order wins.
            return GetAsServers(context).FirstOrDefault(s => string.Equals(s.Servername, serverName, StringComparison.InvariantCultureIgnoreCase));
        }

        public AsServer GetAsServerByServerName(string serverName, IDbContext context)
        {
            return GetAsServerByName(serverName, context);
        }

        public bool HasAnyServerAssetRecognitionEnabled(IDbContext context)
        {
            // True when at least one server has EnableAssetRecognition set to 1.
            return Convert.ToInt32(DB.Instance.ExecuteScalar(context.Connection, "SELECT COUNT(*) FROM tsysASServers WHERE EnableAssetRecognition = 1")) > 0;
        }

        public void UpdateMultipleConfigProperties(AsServer asServer, Dictionary<string, object> properties, IDbContext context)
        {
            // Each dictionary key becomes both a column and a parameter of the same name, so
            // {IsAssetRadarEnabled: true} yields "SET IsAssetRadarEnabled = @IsAssetRadarEnabled
            // WHERE Servername = @servername__". The __ suffix keeps the server-name parameter
            // apart from any key called servername.
            DB.Instance.ExecuteNonQuery(context.Connection, $"UPDATE tsysASServers SET {string.Join(", ", properties.Keys.Select(k => k + " = @" + k))} WHERE Servername = @servername__",
                properties.Select(p => DB.Instance.NewDBParameter("@" + p.Key, p.Value)).Concat(new[] { DB.Instance.NewDBParameter("@servername__", asServer.Servername) }).ToArray());
        }

        public void UpdateAsServer(AsServer asServer, DatabaseContext context)
        {
            // Only these two columns are written; the server is matched by its exact Servername.
            DB.Instance.ExecuteNonQuery(context.Connection, "UPDATE tsysASServers SET IsAssetRadarEnabled = @assetradar, NumberOfDevicesToSetInterfaceAsUplink = @uplink WHERE Servername = @servername",
                DB.Instance.NewDBParameter("@assetradar", asServer.IsAssetRadarEnabled), DB.Instance.NewDBParameter("@uplink", asServer.NumberOfDevicesToSetInterfaceAsUplink),
                DB.Instance.NewDBParameter("@servername", asServer.Servername));
        }
    }
}
