using System;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;

namespace LS.Widgets
{
    /// <summary>
    /// The scan status widget: each scanning server's computers and IP addresses being scanned and waiting
    /// (tsysCurrentScans), whether its service is down, and the database's size against the Compact database's
    /// 4 GB limit (the bar turns red past 90%, where the widget also warns; past 1000 assets it recommends SQL Server).
    /// </summary>
    public static class ScanStatus
    {
        private const long CompactLimitMB = 4096;

        public static void Load(object sender, EventArgs e, ref bool Serverdown, ref long Totalsize, ref long Used, ref long Free, ref long Barsize, ref string Barcolor,
            ref DataTable DsScanqueue, ref bool AssetRecommedation, ref bool ShowSizeWarning)
        {
            DsScanqueue = DB.ExecuteDataset(@"SELECT tsysASServers.Servername AS servername,
                SUM(CASE WHEN tsysCurrentScans.scantype = 3 THEN 1 ELSE 0 END) AS cpuInprocess, SUM(CASE WHEN tsysCurrentScans.scantype = 1 THEN 1 ELSE 0 END) AS cpuinqueue,
                SUM(CASE WHEN tsysCurrentScans.scantype = 4 THEN 1 ELSE 0 END) AS IPInprocess, SUM(CASE WHEN tsysCurrentScans.scantype = 2 THEN 1 ELSE 0 END) AS IPInqueue
                FROM tsysASServers LEFT OUTER JOIN tsysCurrentScans ON tsysCurrentScans.scanserver = tsysASServers.Servername
                GROUP BY tsysASServers.Servername ORDER BY tsysASServers.Servername");
            if (Global.IsSqlServer) return;   // the server's own size isn't read here
            Match file = Regex.Match(Global.ConnectionStrings["ralvorixdb"].ConnectionString, @"Data Source\s*=\s*([^;]+)", RegexOptions.IgnoreCase);
            if (!file.Success || !File.Exists(file.Groups[1].Value.Trim())) return;
            Used = Math.Max(1, new FileInfo(file.Groups[1].Value.Trim()).Length / (1024 * 1024));
            Totalsize = CompactLimitMB;
            Free = Totalsize - Used;
            Barsize = Used * 140 / Totalsize;
            ShowSizeWarning = Used * 10 > Totalsize * 9;
            if (ShowSizeWarning) Barcolor = "diskred";
            AssetRecommedation = Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tblAssets")) > 1000;
        }
    }
}
