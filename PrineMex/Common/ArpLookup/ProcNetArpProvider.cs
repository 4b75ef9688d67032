using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PrineMex.Common.ArpLookup
{
    /// <summary>
    /// The neighbour (ARP) table of this machine as the Linux kernel shows it in /proc/net/arp:
    /// IP address to MAC address, for the complete entries only (flag 0x2).
    /// </summary>
    public class ProcNetArpProvider : IArpProvider
    {
        private const string ArpTable = "/proc/net/arp";

        public IDictionary<string, string> GetIpInfo()
        {
            var table = new Dictionary<string, string>();
            if (!File.Exists(ArpTable))
            {
                return table;
            }
            // IP address, HW type, Flags, HW address, Mask, Device
            foreach (var columns in File.ReadAllLines(ArpTable).Skip(1).Select(l => l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)))
            {
                if (columns.Length >= 4 && (Convert.ToInt32(columns[2], 16) & 0x2) != 0)
                {
                    table[columns[0]] = columns[3].ToUpperInvariant();
                }
            }
            return table;
        }
    }
}
