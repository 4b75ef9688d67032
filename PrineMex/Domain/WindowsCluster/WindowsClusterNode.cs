namespace PrineMex.Domain.WindowsCluster
{
    /// <summary>
    /// A node of a Windows cluster and the asset that it is, when it is linked to one
    /// (tblWindowsClusterNode).
    /// </summary>
    public class WindowsClusterNode
    {
        public int Id { get; set; }
        public int WindowsClusterId { get; set; }
        public int? AssetId { get; set; }
    }
}
