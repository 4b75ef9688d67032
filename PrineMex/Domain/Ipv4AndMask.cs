using System.Net;

namespace PrineMex.Domain
{
    /// <summary>
    /// A local IPv4 address with its subnet mask.
    /// </summary>
    public class Ipv4AndMask
    {
        public Ipv4AndMask(IPAddress ipv4Address, IPAddress subnetMask)
        {
            Ipv4Address = ipv4Address;
            SubnetMask = subnetMask;
        }

        public IPAddress Ipv4Address { get; }
        public IPAddress SubnetMask { get; }
    }
}
