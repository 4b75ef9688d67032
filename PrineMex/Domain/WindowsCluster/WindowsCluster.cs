namespace PrineMex.Domain.WindowsCluster
{
    /// <summary>
    /// A Windows failover cluster (tblWindowsCluster).
    /// </summary>
    public class WindowsCluster
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
