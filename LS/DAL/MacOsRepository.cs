namespace LS.DAL
{
    /// <summary>The Mac OS data of the assets (tblMacOSInfo).</summary>
    public class MacOsRepository
    {
    }
}
