/*
 * Load picks the servers from the request, runs the one action named in action, and then writes a
 * single JSON answer. Each action either fills columns and values or writes to the tables. Errors
 * from an action are caught, logged unless they are CustomException, and returned as Emsg in the
 * same JSON shape. The deletelogs GET instead writes HTML and returns before the JSON. SetMode and
 * EnableInterfaces hold the updates that several actions share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using LS.Exceptions;
using LS.Models.AssetRadar;
using Newtonsoft.Json;

namespace LS.CF
{
    /// <summary>
    /// The asset radar's actions (AssetRadarActions.aspx): the servers' state that the pages poll, the radar's mode of
    /// servers, their interfaces, the compatibility check and driver install asked of their service, and the radar logs'
    /// addresses added to the scanning queue, and the logs (tblAssetRadarDevice) deleted. The answer is JSON: Error, Emsg, the server names (Columns) and their values.
    /// </summary>
    public static class AssetRadarActions
    {
        public static void Load()
        {
            HttpRequest request = HttpContext.Current.Request;
            List<string> columns = new List<string>();
            object values = null;
            string error = null;
            try
            {
                // The servers page names its servers in a JSON object, the single server's page by servername.
                Dictionary<string, string> servers = request["servernames"] != null ? JsonConvert.DeserializeObject<Dictionary<string, string>>(request["servernames"])
                    : request["servername"] != null ? new Dictionary<string, string> { { request["servername"], request["enableinterfaces"] ?? "" } } : new Dictionary<string, string>();
                // servers maps each name to its enableinterfaces flag; a single servername with
                // enableinterfaces "1" gives { name: "1" }, and neither parameter gives an empty
                // map, so the loops below do nothing.
                switch (request["action"])
                {
                    case "getdataforservers":
                        // This action lists servers through AssetRadarServerConfig with the raw
                        // servername, not through the servers map.
                        List<AssetRadarServer> all = AssetRadarServerConfig.Servers(request["servername"]);
                        columns = all.Select(s => s.ServerName).ToList();
                        // Flags go out as "1" or "0" strings; Busy is "1" while a compatibility
                        // check or a driver install is pending.
                        values = all.ToDictionary(s => s.ServerName, s => new
                        {
                            IsServiceRunning = s.IsServiceRunning ? "1" : "0",
                            IsAssetRadarCompatible = s.IsAssetRadarCompatible ? "1" : "0",
                            IsAssetRadarEnabled = s.IsAssetRadarEnabled.ToString(),
                            AssetRadarCompatibleLastScanned = s.AssetRadarCompatibleLastScanned.HasValue ? s.AssetRadarCompatibleLastScanned.Value.ToString(User.Current().DateTimeFormat) : "",
                            Busy = s.CheckAssetRadarCompatibilityNow || s.InstallAssetRadarDriverNow ? "1" : "0"
                        });
                        break;
                    case "getmissingenabledinterfaces":
                        // One COUNT query runs per server; Columns lists the servers with no
                        // enabled interface.
                        columns = servers.Keys.Where(s => Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tsysAssetRadarInterfaces WHERE Servername = @server AND Enabled = 1",
                            DB.NewDBParameter("@server", s))) == 0).ToList();
                        break;
                    case "enableassetradars":
                    case "enableassetradar":
                        // A missing mode converts to 0, and a non-number throws FormatException,
                        // which is caught, logged and returned as the error.
                        int mode = Convert.ToInt32(request["mode"]);
                        if (mode < 0 || mode > 2) throw new CustomException("Unknown asset radar mode.");
                        foreach (KeyValuePair<string, string> server in servers)
                        {
                            SetMode(server.Key, mode);
                            // Only servers whose value is "1" also get their interfaces switched
                            // on.
                            if (server.Value == "1") EnableInterfaces(server.Key, true);
                        }
                        break;
                    case "disableassetradars":
                        // Disabling sets mode 0 and leaves the interfaces as they are.
                        foreach (string server in servers.Keys) SetMode(server, 0);
                        break;
                    case "checkcompatibility":
                    case "installdriver":
                        // The column is one of these two names, chosen by the action, and that
                        // flag is set to 1 on each named server.
                        string column = request["action"] == "checkcompatibility" ? "CheckAssetRadarCompatibilityNow" : "InstallAssetRadarDriverNow";
                        foreach (string server in servers.Keys)
                            DB.ExecuteNonQuery("UPDATE tsysASServers SET " + column + " = 1 WHERE Servername = @server", DB.NewDBParameter("@server", server));
                        break;
                    case "enableassetradarinterfaces":
                        foreach (string server in servers.Keys) EnableInterfaces(server, request["enabled"] == "1");
                        break;
                    case "enableassetradarinterface":
                        DB.ExecuteNonQuery("UPDATE tsysAssetRadarInterfaces SET Enabled = @enabled WHERE InterfaceID = @id",
                            DB.NewDBParameter("@enabled", request["enabled"] == "1"), DB.NewDBParameter("@id", Convert.ToInt32(request["interfaceid"])));
                        break;
                    case "addtoqueue":
                        // Each target is an address with "assetid|||scanning server".
                        foreach (KeyValuePair<string, string> target in JsonConvert.DeserializeObject<Dictionary<string, string>>(request["targets"] ?? "{}"))
                        {
                            // e.g. "12|||SRV1" queues on SRV1, while "12" or "12|||" falls back to
                            // WS.FirstRun.ServerName(); the key, the address, fills both target
                            // and IPAddress.
                            string[] parts = target.Value.Split(new[] { "|||" }, StringSplitOptions.None);
                            string server = parts.Length > 1 && parts[1] != "" ? parts[1] : WS.FirstRun.ServerName();
                            DB.ExecuteNonQuery("INSERT INTO tsysCurrentScans (target, scanserver, scantype, IPAddress) VALUES (@ip, @server, 2, @ip)",
                                DB.NewDBParameter("@ip", target.Key), DB.NewDBParameter("@server", server));
                        }
                        break;
                    case "deletelogs":
                        // the dialog that asks, for logs of which some belong to an asset (assets: how many), before its Ok posts them
                        if (request.HttpMethod != "POST")
                        {
                            // assets is written as a number; a missing value shows 0.
                            HttpContext.Current.Response.Write("<form id=\"deletelogsfrm\"><p>" + Convert.ToInt32(request["assets"]) + " of the selected logs belong to an asset. Are you sure you want to delete the selected logs?</p></form>");
                            return;
                        }
                        // The posted Ok runs the same deletion as the logs without assets.
                        goto case "deletelogswithoutassets";
                    case "deletelogswithoutassets":
                        // the selected logs: each device's id with its asset's
                        foreach (string device in JsonConvert.DeserializeObject<Dictionary<string, string>>(request["Ok"] ?? "{}").Keys)
                            DB.ExecuteNonQuery("DELETE FROM tblAssetRadarDevice WHERE DeviceID = @id", DB.NewDBParameter("@id", Convert.ToInt32(device)));
                        break;
                    case "deletealllogs":
                        DB.ExecuteNonQuery("DELETE FROM tblAssetRadarDevice");
                        break;
                    case "deletelogsforserver":
                        DB.ExecuteNonQuery("DELETE FROM tblAssetRadarDevice WHERE Servername = @server", DB.NewDBParameter("@server", request["server"] ?? ""));
                        break;
                    default:
                        throw new CustomException("Unknown action.");
                }
            }
            catch (Exception ex)
            {
                // CustomException carries a message meant for the user and isn't logged; any other
                // exception also goes to the log file.
                if (!(ex is CustomException)) ErrorLogging.LogToFile(ex);
                error = ex.Message;
            }
            // Clear drops any output written before, so only the JSON goes out.
            HttpContext.Current.Response.Clear();
            // ReturnValues is null for every action but getdataforservers, and Columns is empty
            // except there and for getmissingenabledinterfaces.
            HttpContext.Current.Response.Write(JsonConvert.SerializeObject(new { Error = error != null, Emsg = error ?? "", Columns = columns, ReturnValues = values }));
        }

        private static void SetMode(string server, int mode)
        {
            // The mode number is stored as it is in IsAssetRadarEnabled; 0 is what the disable
            // action writes.
            DB.ExecuteNonQuery("UPDATE tsysASServers SET IsAssetRadarEnabled = @mode WHERE Servername = @server", DB.NewDBParameter("@mode", mode), DB.NewDBParameter("@server", server));
        }

        /// <summary>Switches all of the server's interfaces; switching on leaves out the loopback ones.</summary>
        internal static void EnableInterfaces(string server, bool enabled)
        {
            // Switching off turns every interface off, loopback included; switching on leaves a
            // 127.x address at its current setting.
            DB.ExecuteNonQuery("UPDATE tsysAssetRadarInterfaces SET Enabled = @enabled WHERE Servername = @server" + (enabled ? " AND IpAddress NOT LIKE '127.%'" : ""),
                DB.NewDBParameter("@enabled", enabled), DB.NewDBParameter("@server", server));
        }
    }
}
