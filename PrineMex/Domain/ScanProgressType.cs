namespace PrineMex.Domain
{
    /// <summary>
    /// What a scan queue row (tsysCurrentScans.scantype) shows about its target.
    /// </summary>
    public enum ScanProgressType
    {
        Created = 0,
        HostInQueue = 1,
        IpInQueue = 2,
        Scanning = 3,
        IPAddressScan = 4
    }
}
