namespace LS.Models.WindowsCluster
{
    /// <summary>The Windows cluster an asset is a node of.</summary>
    public class WindowsClusterNode
    {
    }
}
