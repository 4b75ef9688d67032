using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using LS.Models;
using LS.WS.Exclude;

namespace LS.CF
{
    /// <summary>
    /// The actions of the server options page: warranty tracking, which one scanning server does
    /// (checkwarrantyprerequisites: its dialog, then posted back it moves the tracking to the server;
    /// startwarrantyprerequisitechecks asks the server's service to check its Internet connection,
    /// checkwarrantyprerequisiteresults answers its result: "" while waiting, "0" connected, "1" not;
    /// disablewarrantyscanning) and testproxypasshash.
    /// </summary>
    public static class ServerOptionsActions
    {
        public static void Load(out string action, out int scanServerCount, out string serverName, out bool serviceDown, out List<ScanServer> scanServers, out ScanServer warrantyTracker)
        {
            HttpRequest request = ConfigActions.Request;
            action = ConfigActions.Action;
            serverName = request["servername"] ?? "";
            scanServers = DatabaseServer.ScanServers();
            scanServerCount = scanServers.Count;
            string name = serverName;
            warrantyTracker = scanServers.FirstOrDefault(s => s.EnableWarrantyScanning && !string.Equals(s.ServerName, name, StringComparison.InvariantCultureIgnoreCase));
            DataTable server = DB.ExecuteDataset("SELECT * FROM tsysASServers WHERE Servername = @server", DB.NewDBParameter("@server", serverName));
            serviceDown = server.Rows.Count == 0 || DatabaseServer.IsDown(server.Rows[0]);
            var parameter = new Func<IDbDataParameter>(() => DB.NewDBParameter("@server", name));
            switch (action)
            {
                case "checkwarrantyprerequisites":
                    if (((Page)HttpContext.Current.Handler).IsPostBack) ConfigActions.Answer(() =>
                    {
                        if (server.Rows.Count == 0) return ConfigActions.Failed("Unknown scanning server: " + name);
                        DB.ExecuteNonQuery("UPDATE tsysASServers SET enableWarrantyScanning = CASE WHEN Servername = @server THEN 1 ELSE 0 END", parameter());
                        return new JsReturnObject();
                    });
                    break;
                case "startwarrantyprerequisitechecks":
                    ConfigActions.Answer(() =>
                    {
                        DB.ExecuteNonQuery("DELETE FROM tsysWarrantyPrerequisiteChecks WHERE Servername = @server", parameter());
                        DB.ExecuteNonQuery("INSERT INTO tsysWarrantyPrerequisiteChecks (Servername, Requested) VALUES (@server, GETDATE())", parameter());
                        return new JsReturnObject();
                    });
                    break;
                case "checkwarrantyprerequisiteresults":
                    ConfigActions.Answer(() =>
                    {
                        object result = DB.ExecuteScalar("SELECT Result FROM tsysWarrantyPrerequisiteChecks WHERE Servername = @server", parameter());
                        return new JsReturnObject { ReturnValue = result == null || result == DBNull.Value ? "" : result.ToString() };
                    });
                    break;
                case "disablewarrantyscanning":
                    ConfigActions.Answer(() =>
                    {
                        DB.ExecuteNonQuery("UPDATE tsysASServers SET enableWarrantyScanning = 0 WHERE Servername = @server", parameter());
                        return new JsReturnObject();
                    });
                    break;
                case "testproxypasshash":
                    // a password that the web console saves is kept as it is given (no key): only one encrypted
                    // with a key of its own (ProxyPasswordEncryptionKeyHash) can't be read with the website's
                    ConfigActions.Answer(() => new JsReturnObject
                    {
                        Emsg = server.Rows.Count > 0 && server.Rows[0]["ProxyPasswordEncryptionKeyHash"].ToString() != "" && server.Rows[0]["ProxyPassword"].ToString() != "" ? "0" : "1"
                    });
                    break;
            }
        }
    }
}
