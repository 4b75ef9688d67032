using System.Net;

namespace PrineMex.Utilities.BaseClasses
{
    public static partial class HardwareScanners
    {
        /// <summary>
        /// The MAC address of a host on a subnet of this machine (see SendArp).
        /// </summary>
        public static string GetMacAddress(IPAddress ipAddress, out bool notFound, int tries, bool cacheOnly)
        {
            return SendArp(ipAddress, out notFound, tries, cacheOnly);
        }
    }
}
