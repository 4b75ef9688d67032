namespace LS.Models
{
    /// <summary>
    /// A network interface of the scanning server as the asset radar lists it (tsysAssetRadarInterfaces), with the IP range
    /// of its subnet that the first-run wizard offers to scan.
    /// </summary>
    public class InitialNetworkInterface
    {
        public int InterfaceId;
        public string Name;
        public string IpStart;
        public string IpEnd;
        /// <summary>Whether the asset radar listens on it.</summary>
        public bool Enabled;
    }
}
