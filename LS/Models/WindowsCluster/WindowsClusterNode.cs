namespace LS.Models.WindowsCluster
{
    /// <summary>An asset that is a node of a Windows cluster (tblWindowsClusterNode).</summary>
    public class WindowsClusterNode
    {
        public int WindowsClusterNodeId;
        public int WindowsClusterId;
        public int AssetId;
        public string Name;
        public WindowsCluster WindowsCluster;
    }
}
