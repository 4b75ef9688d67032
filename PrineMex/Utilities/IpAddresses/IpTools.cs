using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace PrineMex.Utilities.IpAddresses
{
    public static class IpTools
    {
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
    }
}
