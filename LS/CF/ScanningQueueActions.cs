using System;

namespace LS.CF
{
    /// <summary>The actions of the scanning queue page (ScanningQueueActions.aspx): clearQueue empties a server's queue of one kind.</summary>
    public static class ScanningQueueActions
    {
        /// <summary>The page's own start: its one action, clearQueue, is taken by <see cref="ClearQueue"/>.</summary>
        public static void Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Takes the waiting and running scans of the kind (tsysCurrentScans.scantype: 1 computers, 2 IP addresses) off
        /// the server's queue and asks the server to empty its own queues (ClearQueue), as it does at its next run. The
        /// queue keeps no error of a target, so <paramref name="errorText"/> is not stored.
        /// </summary>
        public static void ClearQueue(string serverName, int type, string errorText)
        {
            DB.ExecuteNonQuery("DELETE FROM tsysCurrentScans WHERE scanserver = @server AND (scantype = @type OR scantype = @type + 2)",
                DB.NewDBParameter("@server", serverName), DB.NewDBParameter("@type", type));
            DB.ExecuteNonQuery("UPDATE tsysASServers SET ClearQueue = 1 WHERE Servername = @server", DB.NewDBParameter("@server", serverName));
        }
    }
}
