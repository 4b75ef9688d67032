namespace PrineMex.BL.DatabaseCache
{
    /// <summary>
    /// One ignore rule of the event log scans (tsyseventignore): events of the source are not
    /// stored, all of them when EventCode is 0, else only those with that code.
    /// </summary>
    public class TsysEventIgnoreCachedRow
    {
        public string SourceName { get; set; }
        public int EventCode { get; set; }
    }
}
