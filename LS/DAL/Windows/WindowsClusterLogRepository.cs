namespace LS.DAL.Windows
{
    /// <summary>The logs of the Windows clusters.</summary>
    public class WindowsClusterLogRepository
    {
    }
}
