using System.Linq;
using PrineMex.Common.ArpLookup;

namespace PrineMex.Utilities.IpAddresses
{
    /// <summary>
    /// Addresses of this machine's neighbours by their MAC (the ARP table).
    /// </summary>
    public static class IPInfo
    {
        private static readonly IArpProvider arpProvider = new ProcNetArpProvider();

        /// <summary>
        /// The IP address that the ARP table holds for the MAC, or empty.
        /// </summary>
        public static string GetIpAddress(string mac)
        {
            string wanted = (mac ?? string.Empty).Replace('-', ':').ToUpperInvariant();
            return arpProvider.GetIpInfo().FirstOrDefault(entry => entry.Value.Replace('-', ':').ToUpperInvariant() == wanted).Key ?? string.Empty;
        }
    }
}
