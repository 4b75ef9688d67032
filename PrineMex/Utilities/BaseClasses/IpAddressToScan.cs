namespace PrineMex.Utilities.BaseClasses
{
    /// <summary>
    /// An IP address waiting in the IP wait queue, with the scan options of what queued it.
    /// </summary>
    public class IpAddressToScan
    {
        public string IPToPing { get; set; }
        public string MacAddress { get; set; }
        public bool Dontping { get; set; }
        public int PingTimeOut { get; set; }
        public bool SavePingedIP { get; set; }
        public bool IPIgnoreWindows { get; set; }
        public bool IPIgnoreKnownWindows { get; set; }
        public bool NoSsh { get; set; }
        public int SshPort { get; set; }
        public int SipPort { get; set; }
        public ScanMethod ScanMethod { get; set; }
        public string ScanMethodDescription { get; set; }
        public bool ForceFullRescan { get; set; }
    }
}
