namespace PrineMex.BL.DatabaseCache
{
    /// <summary>
    /// One filter of an event alert: Compare picks the event field (1 asset name to 8 message),
    /// TheOperator the test (1 equals, 2 not equals, 3 contains, 4 does not contain).
    /// </summary>
    public class TsysEventAlertFilterCachedRow
    {
        public int Compare { get; set; }
        public int TheOperator { get; set; }
        public string Comparevalue { get; set; }
    }
}
