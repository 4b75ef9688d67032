using System;
using System.Data;
using System.Linq;
using System.Web;

namespace LS.WS
{
    /// <summary>
    /// scanstatus.aspx, which the asset page reloads: whether the asset (<c>assetunique</c>, its name or address as the
    /// scanning service queues it in tsysCurrentScans) is being scanned by its scanning server (<c>scanserver</c>), or
    /// else its place in that server's queue (higher priority first, then in order of queueing; 0 when not queued), and
    /// whether that server is unknown to the database (no tsysASServers row: the service registers itself when it starts).
    /// </summary>
    public static class Scanstatus
    {
        public static void Load(object sender, EventArgs e, out bool Inprogress, out int Placeinqueue, out bool Serverdown)
        {
            HttpRequest request = HttpContext.Current.Request;
            IDbDataParameter server = DB.NewDBParameter("@server", request["scanserver"] ?? "");
            Serverdown = Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tsysASServers WHERE Servername = @server", server)) == 0;
            string target = request["assetunique"] ?? "";
            DataRow[] queue = DB.ExecuteDataset("SELECT target, IPAddress, scantype FROM tsysCurrentScans WHERE scanserver = @server ORDER BY priority DESC, ScanID",
                DB.NewDBParameter("@server", request["scanserver"] ?? "")).Rows.Cast<DataRow>().ToArray();
            Func<DataRow, bool> isAsset = row => string.Equals(row["target"].ToString(), target, StringComparison.OrdinalIgnoreCase)
                || string.Equals(row["IPAddress"].ToString(), target, StringComparison.OrdinalIgnoreCase);
            // scantype: 3 scanning, 4 IP address scan running; 1 host and 2 IP in the queue (the service's ScanProgressType)
            Inprogress = queue.Any(row => isAsset(row) && (Convert.ToInt32(row["scantype"]) == 3 || Convert.ToInt32(row["scantype"]) == 4));
            DataRow[] waiting = queue.Where(row => Convert.ToInt32(row["scantype"]) == 1 || Convert.ToInt32(row["scantype"]) == 2).ToArray();
            Placeinqueue = Array.FindIndex(waiting, row => isAsset(row)) + 1;
        }
    }
}
