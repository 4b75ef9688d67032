/*
 * Reports the scanning server's progress for the first-run wizard's scan step. Load fills the ref
 * outputs on every request, so the page render and the getdata request share the same values. For
 * action=getdata it then builds a JSON answer with counts and the first ten current scans and ends
 * the response.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using LS.CF;
using LS.WS.Exclude;

namespace LS.WS
{
    /// <summary>
    /// The first-run wizard's last step (FirstrunScan.aspx): the scanning server's state, and for action=getdata the scan
    /// statistics and the queue that the step shows while the first scans run.
    /// </summary>
    public static class FirstRunScan
    {
        /// <summary>A scanning server that has not written its status for this long is taken to be down.</summary>
        private const int ServerDownMinutes = 5;

        public static void Load(object sender, EventArgs e, ref bool inprogress, ref int placeinqueue, ref bool serverdown)
        {
            // The same server that the wizard configured.
            string server = FirstRun.ServerName();
            object lastUpdate = DB.ExecuteScalar("SELECT LastStatus FROM tsysASServers WHERE Servername = @server", DB.NewDBParameter("@server", server));
            // The server counts as down when LastStatus is not a DateTime, such as no row or a
            // null value, or is older than five minutes. Example: at 12:10, a status from 12:04
            // means down.
            serverdown = !(lastUpdate is DateTime) || (DateTime)lastUpdate < DateTime.Now.AddMinutes(-ServerDownMinutes);
            int processing = Count("SELECT COUNT(*) FROM tsysCurrentScans WHERE scanserver = @server", server);
            placeinqueue = Count("SELECT COUNT(*) FROM tsysScanQueue WHERE ServerName = @server", server);
            // Scanning counts as in progress while any scan is running or queued.
            inprogress = processing + placeinqueue > 0;
            // For a plain page request the ref values are all that is needed.
            if (ConfigActions.Action != "getdata") return;

            DataTable scans = DB.ExecuteDataset("SELECT TOP 10 target, scantype, IPAddress FROM tsysCurrentScans WHERE scanserver = @server ORDER BY ScanID", DB.NewDBParameter("@server", server));
            // Ref parameters cannot be captured in a lambda, so their values are copied into
            // locals first.
            bool down = serverdown, running = inprogress;
            int queued = placeinqueue;
            // Completed and DiscoveredAssets are counted inside the lambda. Each target is
            // HTML-encoded before it is sent.
            ConfigActions.Answer(() => new JsReturnObject
            {
                ReturnValues = new
                {
                    Serverdown = down,
                    Inprogress = running,
                    Completed = Count("SELECT COUNT(*) FROM tblScanHistory WHERE Scanserver = @server", server),
                    Processing = processing,
                    Queue = queued,
                    DiscoveredAssets = Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tblAssets")),
                    LastScans = scans.Rows.Cast<DataRow>().Select(r => new { Target = HttpUtility.HtmlEncode(r["target"].ToString()), Type = r["scantype"], IpAddress = r["IPAddress"].ToString() })
                }
            });
            // Stops the request here, so the page's markup is not rendered after the answer.
            HttpContext.Current.Response.End();
        }

        private static int Count(string sql, string server)
        {
            return Convert.ToInt32(DB.ExecuteScalar(sql, DB.NewDBParameter("@server", server)));
        }
    }
}
