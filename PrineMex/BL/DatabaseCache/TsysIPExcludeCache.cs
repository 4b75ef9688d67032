/*
 * Returns only the exclusions stored for the server named by the scan config's ThisServer. The SQL
 * parameter filters out rows of other servers, and the query runs again on each call.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PrineMex.DL.Infrastructure;
using PrineMex.Utilities;

namespace PrineMex.BL.DatabaseCache
{
    /// <summary>
    /// The IP exclusions of this server, read from tsysIPExclude on each GetData.
    /// </summary>
    public class TsysIPExcludeCache
    {
        /// <summary>
        /// Read at each GetData, so a changed ThisServer applies from the next call.
        /// </summary>
        private readonly IScanConfig scanConfig;

        public TsysIPExcludeCache(IScanConfig scanConfig)
        {
            this.scanConfig = scanConfig;
        }

        public IEnumerable<TsysIPExcludeCachedRow> GetData()
        {
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            using (DataTable table = DB.Instance.ExecuteDataset(connection, "SELECT IPAddress FROM tsysIPExclude WHERE ServerName = @servername",
                       DB.Instance.NewDBParameter("@servername", scanConfig.ThisServer)))
            {
                // Each row keeps the raw text, either an address or a "start-end" range.
                // TsysIPExcludeCachedRow.InRange parses it later.
                return table.Rows.Cast<DataRow>().Select(row => new TsysIPExcludeCachedRow { Id = Utils.FixDbNull<string>(row["IPAddress"]) }).ToList();
            }
        }
    }
}
