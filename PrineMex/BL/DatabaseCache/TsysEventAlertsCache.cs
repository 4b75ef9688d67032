/*
 * Reads every event alert and every filter over one connection, then pairs them in memory. Each
 * alert takes the filter rows whose AlertID equals its own, so an alert without filters ends with
 * an empty Filters list. A filter whose AlertID matches no alert is dropped.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PrineMex.DL.Infrastructure;
using PrineMex.Utilities;

namespace PrineMex.BL.DatabaseCache
{
    /// <summary>
    /// The event alerts and their filters, read from tsyseventalerts and tsyseventalertsDetails
    /// on each GetData.
    /// </summary>
    public class TsysEventAlertsCache
    {
        public IEnumerable<TsysEventAlertCachedRow> GetData()
        {
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            using (DataTable alerts = DB.Instance.ExecuteDataset(connection, "SELECT AlertID, Alertname, MailRecipients FROM tsyseventalerts"))
            using (DataTable filters = DB.Instance.ExecuteDataset(connection, "SELECT AlertID, Compare, Operator, Comparevalue FROM tsyseventalertsDetails"))
            {
                // ToList builds every alert and its filters inside the using block, so the
                // returned list no longer depends on the tables or the connection.
                return alerts.Rows.Cast<DataRow>().Select(row =>
                {
                    var alert = new TsysEventAlertCachedRow
                    {
                        Alertname = Utils.FixDbNull<string>(row["Alertname"]),
                        MailRecipients = Utils.FixDbNull<string>(row["MailRecipients"])
                    };
                    // Every filter row is checked once per alert, so the work grows with alerts
                    // times filters.
                    alert.Filters.AddRange(filters.Rows.Cast<DataRow>().Where(filter => Utils.FixDbNull<int>(filter["AlertID"]) == Utils.FixDbNull<int>(row["AlertID"])).Select(filter => new TsysEventAlertFilterCachedRow
                    {
                        Compare = Utils.FixDbNull<int>(filter["Compare"]),
                        TheOperator = Utils.FixDbNull<int>(filter["Operator"]),
                        Comparevalue = Utils.FixDbNull<string>(filter["Comparevalue"])
                    }));
                    return alert;
                }).ToList();
            }
        }
    }
}
