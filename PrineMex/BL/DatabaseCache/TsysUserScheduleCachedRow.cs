namespace PrineMex.BL.DatabaseCache
{
    /// <summary>
    /// One user-scan schedule of this server (tsysUserschedule), laid out as a directory-scan
    /// schedule.
    /// </summary>
    public class TsysUserScheduleCachedRow : TsysAdsiScheduleCachedRow
    {
    }
}
