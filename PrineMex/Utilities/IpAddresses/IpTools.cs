using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace PrineMex.Utilities.IpAddresses
{
    /// <summary>
    /// IPv4 address checks for the asset's IP columns: the number stored in IPNumeric, and whether
    /// an address lies in a private range (RFC 1918) or on the public internet.
    /// </summary>
    public static class IpTools
    {
        /// <summary>
        /// The broadcast address of the address in its subnet; null where either is no IPv4 address.
        /// </summary>
        public static IPAddress GetBroadcastAddress(string ipAddress, string subnetMask)
        {
            return IPAddress.TryParse(ipAddress, out var address) && IPAddress.TryParse(subnetMask, out var mask) && address.AddressFamily == AddressFamily.InterNetwork && mask.AddressFamily == AddressFamily.InterNetwork
                ? address.GetBroadcastAddress(mask) : null;
        }

        /// <summary>
        /// The first IPv4 address that the name resolves to, or empty when it resolves to none.
        /// </summary>
        public static string GetIpAddress(string hostName)
        {
            try
            {
                return Dns.GetHostAddresses(hostName).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork)?.ToString() ?? string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 192.168.1.1 is 3232235777; null for text that is no IPv4 address.
        /// </summary>
        public static long? IPtoIPnumeric(string ipAddress)
        {
            return TryParseV4(ipAddress, out var address) ? address.IPAddressToNumber() : (long?)null;
        }

        /// <summary>
        /// The name that the address resolves back to, or empty when it resolves to none or to the
        /// scan server's own name (a host file entry of this machine says nothing of the device).
        /// </summary>
        public static string GetDnsNameForIpAddressExcludeScanServerName(string ipAddress, string scanServerName)
        {
            try
            {
                string name = Dns.GetHostEntry(IPAddress.Parse(ipAddress)).HostName ?? string.Empty;
                if (name == ipAddress || string.Equals(name.Split('.')[0], scanServerName ?? string.Empty, StringComparison.InvariantCultureIgnoreCase))
                {
                    return string.Empty;
                }

                return name;
            }
            catch (Exception ex) when (ex is SocketException || ex is FormatException || ex is ArgumentException)
            {
                return string.Empty;
            }
        }

        public static bool IsPrivateIp(string ipAddress)
        {
            if (!TryParseV4(ipAddress, out var address))
            {
                return false;
            }
            var b = address.GetAddressBytes();
            return b[0] == 10 || b[0] == 172 && b[1] >= 16 && b[1] <= 31 || b[0] == 192 && b[1] == 168;
        }

        /// <summary>
        /// Neither private nor loopback, link-local, "this network", multicast or reserved.
        /// </summary>
        public static bool IsPublicIp(string ipAddress)
        {
            if (!TryParseV4(ipAddress, out var address) || IsPrivateIp(ipAddress))
            {
                return false;
            }
            var b = address.GetAddressBytes();
            return b[0] != 0 && b[0] != 127 && !(b[0] == 169 && b[1] == 254) && b[0] < 224;
        }

        private static bool TryParseV4(string ipAddress, out IPAddress address)
        {
            return IPAddress.TryParse((ipAddress ?? string.Empty).Trim(), out address) && address.AddressFamily == AddressFamily.InterNetwork && ipAddress.Trim().Split('.').Length == 4;
        }
    }
}
