namespace PrineMex.BL.DatabaseCache
{
    /// <summary>
    /// One mail configuration (tsysMailConfig); SendEventAlerts switches the event alerts on.
    /// </summary>
    public class TsysMailConfigCachedRow
    {
        public bool? SendEventAlerts { get; set; }
    }
}
