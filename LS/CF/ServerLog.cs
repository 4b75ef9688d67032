using System.Data;
using System.Web;

namespace LS.CF
{
    /// <summary>The log of a scanning server (configuration, Server log): the errors and notices its service wrote in tsyserrors.</summary>
    public static class ServerLog
    {
        /// <summary>The registered servers, the one asked for (?server=, else the first) and its log, newest first.</summary>
        public static void Load(ref DataTable servers, ref string scanserver, ref DataTable result)
        {
            servers = DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername");
            scanserver = HttpContext.Current.Request["server"];
            if (string.IsNullOrEmpty(scanserver) && servers.Rows.Count > 0) scanserver = servers.Rows[0]["Servername"].ToString();
            // the service's ScanningErrorType: 0 ServiceInfo, 1 Support, 3 TakesLonger, 4 ExcludedAsset are notices
            result = DB.ExecuteDataset(@"SELECT CASE WHEN ErrorType IN (0, 1, 3, 4) THEN 'evinformation.png' ELSE 'error2.gif' END AS icon,
                Added AS Date, ErrorText AS Message FROM tsyserrors WHERE Scanserver = @server ORDER BY Added DESC, Errorid DESC",
                DB.NewDBParameter("@server", scanserver ?? ""));
        }
    }
}
