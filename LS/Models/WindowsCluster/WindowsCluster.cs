namespace LS.Models.WindowsCluster
{
    /// <summary>A Windows failover cluster that a node's scan found (tblWindowsCluster).</summary>
    public class WindowsCluster
    {
        public int WindowsClusterId;
        public string Name;
        public string Fqdn;
        public string IpAddress;
    }
}
