namespace PrineMex.Domain
{
    /// <summary>
    /// A device that a scanning server's asset radar saw on the network (tblAssetRadarDevice).
    /// </summary>
    public class AssetRadarDevice
    {
        public string MacAddress { get; set; }
        public string Ipv4Address { get; set; }
        public string Ipv6Address { get; set; }
    }
}
