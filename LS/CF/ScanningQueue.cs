using System.Data;
using System.Linq;
using System.Web;
using LS.Controllers;
using LS.Enums;

namespace LS.CF
{
    /// <summary>
    /// The scanning queue of a scanning server (Scanning/ScanningQueue): the rows that the service keeps of what waits
    /// and what it scans (tsysCurrentScans; scantype 1 a computer waiting, 2 an IP address waiting, 3 a computer and
    /// 4 an IP address being scanned).
    /// </summary>
    public static class ScanningQueue
    {
        public static void Load(ref DataTable Ipscanp, ref int Ipscanproc, ref string Scanserver, ref DataRow Serverinfo, ref DataTable Servers,
            ref DataTable Windowsscanning, ref int Windowsscanproc, ref string license)
        {
            Servers = DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername");
            Scanserver = ScanningMethods.Server(Servers, HttpContext.Current.Request["server"]);
            Serverinfo = DB.ExecuteDataset("SELECT Servername, Version, LastStatus, ConcurrentThreads, IPScanThreads, ClearQueue FROM tsysASServers WHERE Servername = @server",
                DB.NewDBParameter("@server", Scanserver)).Rows.Cast<DataRow>().FirstOrDefault();
            DataTable queue = DB.ExecuteDataset("SELECT target, IPAddress, priority, scantype FROM tsysCurrentScans WHERE scanserver = @server ORDER BY priority DESC, ScanID",
                DB.NewDBParameter("@server", Scanserver));
            Windowsscanning = Part(queue, 1, 3);
            Ipscanp = Part(queue, 2, 4);
            Windowsscanproc = Windowsscanning.Select("scantype = 3").Length;
            Ipscanproc = Ipscanp.Select("scantype = 4").Length;
            license = ((License)CacheController.GetFromCache(CacheItem.License)).Edition.ToString();
        }

        private static DataTable Part(DataTable queue, int waiting, int scanning)
        {
            DataTable part = queue.Clone();
            foreach (DataRow row in queue.Select("scantype = " + waiting + " OR scantype = " + scanning)) part.ImportRow(row);
            return part;
        }
    }
}
