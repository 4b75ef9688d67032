namespace PrineMex.BL.DatabaseCache
{
    /// <summary>
    /// One event-log schedule of this server (tsyslogschedule), laid out as a directory-scan
    /// schedule: ScanType 1 names one computer in ScanTarget, 2 a directory path.
    /// </summary>
    public class TsysLogScheduleCachedRow : TsysAdsiScheduleCachedRow
    {
    }
}
