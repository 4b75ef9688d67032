/*
 * Reads every ignore rule afresh on each call, with nothing kept between calls, and returns one
 * row per table row.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PrineMex.DL.Infrastructure;
using PrineMex.Utilities;

namespace PrineMex.BL.DatabaseCache
{
    /// <summary>
    /// The event ignore rules, read from tsyseventignore on each GetData.
    /// </summary>
    public class TsysEventIgnoreCache
    {
        public IEnumerable<TsysEventIgnoreCachedRow> GetData()
        {
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            using (DataTable table = DB.Instance.ExecuteDataset(connection, "SELECT Sourcename, Eventcode FROM tsyseventignore"))
            {
                // ToList copies the rows out before the table and connection are disposed, so the
                // list stands on its own.
                return table.Rows.Cast<DataRow>().Select(row => new TsysEventIgnoreCachedRow
                {
                    SourceName = Utils.FixDbNull<string>(row["Sourcename"]),
                    EventCode = Utils.FixDbNull<int>(row["Eventcode"])
                }).ToList();
            }
        }
    }
}
