namespace PrineMex.Nbtstat
{
    /// <summary>
    /// What a NetBIOS node status answer tells of a host.
    /// </summary>
    public class NbtstatProbeResult
    {
        public string ComputerName { get; set; }
        public string DomainName { get; set; }
        public string MacAddress { get; set; }
    }
}
