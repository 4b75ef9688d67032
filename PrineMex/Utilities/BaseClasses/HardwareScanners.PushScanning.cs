using System;
using System.Linq;
using System.Net;
using PrineMex.BL;

namespace PrineMex.Utilities.BaseClasses
{
    public static partial class HardwareScanners
    {
        /// <summary>
        /// The MAC address of a host on a subnet of this machine, asking it once (see SendArp).
        /// </summary>
        public static string HandleArpRequest(IPAddress ipAddress, out bool notFound)
        {
            return SendArp(ipAddress, out notFound, 1, false);
        }

        /// <summary>
        /// The maker of a network card by its MAC (see GetManufacturerFromMac).
        /// </summary>
        public static string GetHardwareVendor(string mac, IScanConfig config)
        {
            return GetManufacturerFromMac(mac, config);
        }

        /// <summary>
        /// The MAC address in upper case with colons between its bytes ("a1-b2-c3-d4-e5-f6" and
        /// "a1b2.c3d4.e5f6" give "A1:B2:C3:D4:E5:F6"); text of another length stays as it is.
        /// </summary>
        public static string FormatMac(string mac)
        {
            var hex = new string((mac ?? string.Empty).Where(Uri.IsHexDigit).ToArray()).ToUpperInvariant();
            return hex.Length == 12 ? string.Join(":", Enumerable.Range(0, 6).Select(i => hex.Substring(i * 2, 2))) : mac;
        }
    }
}
