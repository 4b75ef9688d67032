namespace PrineMex.BL.DatabaseCache
{
    /// <summary>
    /// The scan interval of one section (tsysWaitTime): its id and whether its changes are kept
    /// as history.
    /// </summary>
    public class TsysWaitTimeCachedRow
    {
        public int Id { get; set; }
        /// <summary>The section's name (CFGname), by which the scans find it.</summary>
        public string Name { get; set; }
        public bool? Trackchanges { get; set; }
        public int WaitDays { get; set; }
        public PrineMex.Domain.ScanItemMode Mode { get; set; }
    }
}
