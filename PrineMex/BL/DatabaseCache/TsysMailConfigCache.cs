/*
 * Reads the SendEventAlerts flag of every tsysMailConfig row on each call and returns one entry
 * per row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PrineMex.DL.Infrastructure;

namespace PrineMex.BL.DatabaseCache
{
    /// <summary>
    /// The mail configurations, read from tsysMailConfig on each GetData.
    /// </summary>
    public class TsysMailConfigCache
    {
        public IEnumerable<TsysMailConfigCachedRow> GetData()
        {
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            using (DataTable table = DB.Instance.ExecuteDataset(connection, "SELECT SendEventAlerts FROM tsysMailConfig"))
            {
                // A database null stays null instead of becoming false, so callers can tell an
                // unset flag from a switched-off one. Other values go through Convert.ToBoolean,
                // where a numeric 0 reads false and any other number reads true.
                return table.Rows.Cast<DataRow>().Select(row => new TsysMailConfigCachedRow
                {
                    SendEventAlerts = row["SendEventAlerts"] == DBNull.Value ? (bool?)null : Convert.ToBoolean(row["SendEventAlerts"])
                }).ToList();
            }
        }
    }
}
