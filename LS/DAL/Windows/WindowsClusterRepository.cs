namespace LS.DAL.Windows
{
    /// <summary>The Windows clusters.</summary>
    public class WindowsClusterRepository
    {
    }
}
