/*
 * Lists every scanning server by name alone, in name order; the other part of this class also
 * reads the version and last poll.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LS.Models;

namespace LS.DAL
{
    /// <summary>The scanning servers (tsysASServers).</summary>
    public partial class ScanServerRepository
    {
        public List<ScanServer> GetScanServers()
        {
            return DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername").Rows.Cast<DataRow>().Select(r => new ScanServer { ServerName = r["Servername"].ToString() }).ToList();
        }
    }
}
