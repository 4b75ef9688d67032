using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Net;
using System.Web;
using LS.CF;
using LS.Controllers;
using LS.DAL;
using LS.Models;
using LS.Models.ViewModels;

namespace LS.WS
{
    /// <summary>
    /// The first-run wizard (~/Firstrun/Default.aspx). Its form, which holds every step, is posted back to the page when the
    /// wizard ends: the checked interfaces' IP ranges become the scanning server's scanning targets, the asset radar and
    /// extended display scanning are set as chosen, and tsysConfig.FirstRun is cleared, which lets the scanning service
    /// start its scans.
    /// </summary>
    public static class FirstRun
    {
        public static FirstRunViewModel Load()
        {
            HttpRequest request = HttpContext.Current.Request;
            string server = ServerName();
            if (request.HttpMethod == "POST") Save(request.Form, server);
            return new FirstRunViewModel
            {
                ServerName = server,
                Classic = request["classic"] == "1",
                ClassicOption = request["classicoption"] == "1",
                AdvancedScanningConfig = request["advancedscanning"] == "1",
                IsCloudTokenFileFound = new CloudConfigurationController(new CloudConfigurationRepository()).GetHasCloudConfiguration(),
                IsLicenseFilledIn = !string.IsNullOrEmpty(DB.ExecuteScalar("SELECT TOP 1 LicenseKey FROM tsysConfig") as string),
                AreAdminCredentialsFilledIn = FirstRunActions.AreAdminCredentialsFilledIn()
            };
        }

        /// <summary>The interfaces of the scanning server that the asset radar lists, each with the range of its subnet.</summary>
        public static List<InitialNetworkInterface> GetInterfaces(string server = null)
        {
            var interfaces = new List<InitialNetworkInterface>();
            foreach (DataRow row in DB.ExecuteDataset("SELECT InterfaceID, IpAddress, SubnetMask, Enabled FROM tsysAssetRadarInterfaces WHERE Servername = @server ORDER BY InterfaceID",
                DB.NewDBParameter("@server", server ?? ServerName())).Rows)
            {
                long address = IpRange.Number(row["IpAddress"].ToString()), mask = IpRange.Number(row["SubnetMask"].ToString());
                if (address < 0 || mask < 0) continue;
                long network = address & mask, broadcast = network | (~mask & 0xFFFFFFFFL);
                if (broadcast - network > 1) { network++; broadcast--; }
                interfaces.Add(new InitialNetworkInterface { InterfaceId = Convert.ToInt32(row["InterfaceID"]), Name = row["IpAddress"].ToString(), IpStart = Address(network), IpEnd = Address(broadcast),
                    Enabled = Convert.ToBoolean(row["Enabled"]) });
            }
            return interfaces;
        }

        public static void GetFirstRunBuiltInCredentialNecessaryData(ref string serverName)
        {
            serverName = ServerName();
        }

        /// <summary>The scanning server that the wizard sets up: this machine where it is one, else the first one registered.</summary>
        internal static string ServerName()
        {
            List<string> servers = DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername").Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToList();
            return servers.FirstOrDefault(s => string.Equals(s, Environment.MachineName, StringComparison.OrdinalIgnoreCase)) ?? servers.FirstOrDefault() ?? "";
        }

        private static void Save(NameValueCollection form, string server)
        {
            if (form["cbScanIP"] == "on")
                foreach (InitialNetworkInterface networkInterface in GetInterfaces().Where(i => form["firstrunInterface" + i.InterfaceId] == "on"))
                {
                    string start = form["txtIPStart" + networkInterface.InterfaceId], end = form["txtIPEnd" + networkInterface.InterfaceId];
                    if (IpRange.Count(start, end) < 0) continue;
                    DB.ExecuteNonQuery("INSERT INTO tsysIPScanRanges (Servername, Ipstart, Ipend, Enabled, ScanNow) VALUES (@server, @start, @end, 1, 1)",
                        DB.NewDBParameter("@server", server), DB.NewDBParameter("@start", start.Trim()), DB.NewDBParameter("@end", end.Trim()));
                }
            DB.ExecuteNonQuery("UPDATE tsysASServers SET IsAssetRadarEnabled = @enabled WHERE Servername = @server",
                DB.NewDBParameter("@enabled", form["cbAssetRadarEnabled"] == "on" ? 2 : 0), DB.NewDBParameter("@server", server));
            // the radar listens on all of the server's interfaces (the box's help), as the asset radar page switches them on
            if (form["cbAssetRadarEnabled"] == "on") CF.AssetRadarActions.EnableInterfaces(server, true);
            // The box is there (and checked) only where extended display scanning is offered.
            if (form["cbIsExtendedDisplayScanningEnabled"] == "on") DB.ExecuteNonQuery("UPDATE tsysConfig SET IsExtendedDisplayScanningEnabled = 1");
            DB.ExecuteNonQuery("UPDATE tsysConfig SET FirstRun = 0");
        }

        private static string Address(long number)
        {
            return new IPAddress(new[] { (byte)(number >> 24), (byte)(number >> 16), (byte)(number >> 8), (byte)number }).ToString();
        }
    }
}
