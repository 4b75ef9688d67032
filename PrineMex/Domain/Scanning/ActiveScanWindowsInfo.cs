namespace PrineMex.Domain.Scanning
{
    /// <summary>
    /// A Windows computer that a directory enumeration found, such as a domain controller.
    /// </summary>
    public class ActiveScanWindowsInfo
    {
        public string Netbiosname { get; set; }
        public string Domain { get; set; }
        public string FQDN { get; set; }
        public string OU { get; set; }
    }
}
