using System.Net;
using System.Net.Sockets;

namespace LS.CF
{
    /// <summary>IPv4 addresses of a scanning range or exclusion as numbers.</summary>
    internal static class IpRange
    {
        /// <summary>The address as a number, or -1 where it is no IPv4 address.</summary>
        internal static long Number(string address)
        {
            IPAddress ip;
            if (address == null || address.Split('.').Length != 4 || !IPAddress.TryParse(address.Trim(), out ip) || ip.AddressFamily != AddressFamily.InterNetwork) return -1;
            byte[] b = ip.GetAddressBytes();
            return ((long)b[0] << 24) | ((long)b[1] << 16) | ((long)b[2] << 8) | b[3];
        }

        /// <summary>The number of addresses from start to end, or -1 where either is no IPv4 address or end comes before start.</summary>
        internal static long Count(string start, string end)
        {
            long first = Number(start), last = Number(end);
            return first < 0 || last < first ? -1 : last - first + 1;
        }
    }
}
