using System.Data;
using System.Linq;
using System.Web;

namespace LS.CF
{
    /// <summary>The scanning targets page (Scanning/ScanningMethods): the scanning servers and the chosen one's settings.</summary>
    public static class ScanningMethods
    {
        public static void Load(ref string Scanserver, ref DataTable ServerDetails, ref DataTable OUfilter, ref DataTable Sitefilter, ref DataTable Servers,
            ref DataTable ReportScan, ref int licensedAssets, ref DataTable DomainControllers)
        {
            Servers = DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername");
            Scanserver = Server(Servers, HttpContext.Current.Request["server"]);
            ServerDetails = DB.ExecuteDataset("SELECT * FROM tsysASServers WHERE Servername = @server", DB.NewDBParameter("@server", Scanserver));
            DomainControllers = DB.ExecuteDataset(@"SELECT DomainControllerID, Servername, DomainNetbios, DomainControllerDns FROM tsysDomainControllers
                WHERE Servername = @server ORDER BY DomainNetbios", DB.NewDBParameter("@server", Scanserver));
            licensedAssets = System.Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tblAssets"));
        }

        /// <summary>The scanning server a page of the scanning targets is asked for (by name, in any case), else the first one.</summary>
        internal static string Server(DataTable servers, string asked)
        {
            DataRow row = servers.Rows.Cast<DataRow>().FirstOrDefault(r => string.Equals(r["Servername"].ToString(), asked, System.StringComparison.OrdinalIgnoreCase))
                ?? servers.Rows.Cast<DataRow>().FirstOrDefault();
            return row == null ? "" : row["Servername"].ToString();
        }
    }
}
