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
    public class AsServerManager : IAsServerManager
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
            return GetAsServers(context).FirstOrDefault(s => string.Equals(s.Servername, serverName, StringComparison.InvariantCultureIgnoreCase));
        }

        public void UpdateAsServer(AsServer asServer, DatabaseContext context)
        {
            DB.Instance.ExecuteNonQuery(context.Connection, "UPDATE tsysASServers SET IsAssetRadarEnabled = @assetradar, NumberOfDevicesToSetInterfaceAsUplink = @uplink WHERE Servername = @servername",
                DB.Instance.NewDBParameter("@assetradar", asServer.IsAssetRadarEnabled), DB.Instance.NewDBParameter("@uplink", asServer.NumberOfDevicesToSetInterfaceAsUplink),
                DB.Instance.NewDBParameter("@servername", asServer.Servername));
        }
    }
}
