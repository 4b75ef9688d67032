namespace LS.DAL
{
    /// <summary>The Linux data of the assets (tblLinuxSystem).</summary>
    public class LinuxSystemRepository
    {
    }
}
