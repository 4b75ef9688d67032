namespace LS.DAL.Windows
{
    /// <summary>The Windows cluster nodes of the assets.</summary>
    public class WindowsClusterNodeRepository
    {
    }
}
