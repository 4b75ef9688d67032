/*
 * Reads the asset names this server must skip from TsysDonotscan on each GetData, through a new
 * connection, and returns one row object per name.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PrineMex.DL.Infrastructure;
using PrineMex.Utilities;

namespace PrineMex.BL.DatabaseCache
{
    /// <summary>
    /// The assets that this server must not scan, by name (TsysDonotscan), read on each GetData.
    /// </summary>
    public class TsysDoNotScanCache
    {
        private readonly IScanConfig scanConfig;

        public TsysDoNotScanCache(IScanConfig scanConfig)
        {
            this.scanConfig = scanConfig;
        }

        public IEnumerable<TsysDoNotScanCachedRow> GetData()
        {
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            using (DataTable table = DB.Instance.ExecuteDataset(connection, "SELECT AssetName FROM TsysDonotscan WHERE ServerName = @servername", DB.Instance.NewDBParameter("@servername", scanConfig.ThisServer)))
            {
                // Names are kept as stored; IsMatch trims them and ignores case when it compares,
                // so no normalising is needed here.
                return table.Rows.Cast<DataRow>().Select(row => new TsysDoNotScanCachedRow { Id = Utils.FixDbNull<string>(row["AssetName"]) }).ToList();
            }
        }
    }
}
