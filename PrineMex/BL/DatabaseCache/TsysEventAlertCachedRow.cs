using System.Collections.Generic;

namespace PrineMex.BL.DatabaseCache
{
    /// <summary>
    /// One event alert (tsyseventalerts) with its filters (tsyseventalertsDetails), all of which
    /// an event must pass.
    /// </summary>
    public class TsysEventAlertCachedRow
    {
        public string Alertname { get; set; }
        public string MailRecipients { get; set; }
        public List<TsysEventAlertFilterCachedRow> Filters { get; } = new List<TsysEventAlertFilterCachedRow>();
    }
}
