/*
 * Load saves the posted proxy form first, when the request is a POST, and then reads the server's
 * row back, so the form shows what the table now holds.
 */
using System;
using System.Data;
using System.Web;
using LS.Models;

namespace LS.CF
{
    /// <summary>
    /// The proxy form of a scanning server in the cloud first run (Firstrun/CloudFirst/AddProxySettings.aspx?servername=): shows
    /// the server's proxy (tsysASServers) and saves what is posted back; a password posted as ***** keeps the stored one.
    /// </summary>
    public static class AddProxySettings
    {
        public static void Load(ref ScanServerProxySettings settings, string serverName)
        {
            HttpRequest request = HttpContext.Current.Request;
            if (request.HttpMethod == "POST")
            {
                // Authentication counts only with the proxy on: enableProxy off and
                // enableProxyAuth on gives auth false, so the name, login, domain and password are
                // all stored as empty.
                bool enable = request.Form["enableProxy"] == "on", auth = enable && request.Form["enableProxyAuth"] == "on";
                int port, timeout;
                // A port that doesn't parse is stored as 0; a timeout that doesn't parse becomes
                // 100.
                int.TryParse(request.Form["proxyPort"], out port);
                if (!int.TryParse(request.Form["proxyTimeout"], out timeout)) timeout = 100;
                string password = request.Form["proxyPassword"];
                // For the masked password the SET clause leaves ProxyPassword out; the @password
                // parameter is still passed but not referenced.
                DB.ExecuteNonQuery("UPDATE tsysASServers SET EnableProxy = @enable, ProxyName = @name, ProxyPort = @port, ProxyTimeout = @timeout, EnableProxyAuth = @auth, " +
                    "ProxyLogin = @login, ProxyDomain = @domain" + (password == "*****" ? "" : ", ProxyPassword = @password") + " WHERE Servername = @server",
                    DB.NewDBParameter("@enable", enable), DB.NewDBParameter("@name", enable ? request.Form["proxyName"] ?? "" : ""), DB.NewDBParameter("@port", port),
                    DB.NewDBParameter("@timeout", timeout), DB.NewDBParameter("@auth", auth), DB.NewDBParameter("@login", auth ? request.Form["proxyLogin"] ?? "" : ""),
                    DB.NewDBParameter("@domain", auth ? request.Form["proxyDomain"] ?? "" : ""), DB.NewDBParameter("@password", auth ? password ?? "" : ""),
                    DB.NewDBParameter("@server", serverName ?? ""));
            }
            DataTable rows = DB.ExecuteDataset("SELECT EnableProxy, ProxyName, ProxyPort, ProxyTimeout, EnableProxyAuth, ProxyLogin, ProxyPassword, ProxyDomain FROM tsysASServers WHERE Servername = @server",
                DB.NewDBParameter("@server", serverName ?? ""));
            // No row for the server leaves settings as the caller passed it.
            if (rows.Rows.Count == 0) return;
            DataRow row = rows.Rows[0];
            // ProxyPort and ProxyTimeout are returned as their text.
            settings = new ScanServerProxySettings
            {
                EnableProxy = Convert.ToBoolean(row["EnableProxy"]),
                ProxyName = row["ProxyName"].ToString(),
                ProxyPort = row["ProxyPort"].ToString(),
                ProxyTimeout = row["ProxyTimeout"].ToString(),
                EnableProxyAuth = Convert.ToBoolean(row["EnableProxyAuth"]),
                ProxyLogin = row["ProxyLogin"].ToString(),
                ProxyPassword = row["ProxyPassword"].ToString(),
                ProxyDomain = row["ProxyDomain"].ToString()
            };
        }
    }
}
