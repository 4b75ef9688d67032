namespace PrineMex.Domain.WindowsCluster
{
    /// <summary>
    /// The Windows failover cluster that a scanned node belongs to (tblWindowsCluster).
    /// </summary>
    public class WindowsCluster
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Fqdn { get; set; }
        public string IpAddress { get; set; }
    }
}
