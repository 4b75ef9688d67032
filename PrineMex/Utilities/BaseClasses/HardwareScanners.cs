using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using PrineMex.BL;
using PrineMex.Common.ArpLookup;
using PrineMex.Helper;
using PrineMex.IpScanning.Protocols.EPM;
using PrineMex.Logging;

namespace PrineMex.Utilities.BaseClasses
{
    /// <summary>
    /// Network look-ups of one host that the IP scan runs: ping, ARP, the maker of its network
    /// adapter and its RPC endpoint mapper.
    /// Partial: each file holds the members of one kind.
    /// </summary>
    public static partial class HardwareScanners
    {
        private static readonly IArpProvider arpProvider = new ProcNetArpProvider();

        /// <summary>
        /// An ICMP echo within the timeout; the TTL of the reply, or 0.
        /// </summary>
        public static bool PingHost(string ipAddress, int timeoutSeconds, out int ttl)
        {
            ttl = 0;
            try
            {
                using (var ping = new Ping())
                {
                    var reply = ping.Send(ipAddress, Math.Max(timeoutSeconds, 1) * 1000);
                    if (reply == null || reply.Status != IPStatus.Success)
                    {
                        return false;
                    }
                    ttl = reply.Options?.Ttl ?? 0;
                    return true;
                }
            }
            catch (Exception ex) when (ex is PingException || ex is InvalidOperationException)
            {
                Logger.LogSection(LogSection.ScanQueues, LogLevel.Trace, "Ping of " + ipAddress + " failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The MAC address of a host on a subnet of this machine, from the ARP table. Unless
        /// cacheOnly, a datagram to the host first makes the kernel resolve its address; the table
        /// is read up to tries times, a second apart. Empty, with notFound, when it has no entry.
        /// </summary>
        public static string SendArp(IPAddress ipAddress, out bool notFound, int tries, bool cacheOnly)
        {
            if (!cacheOnly)
            {
                try
                {
                    using (var udp = new UdpClient(ipAddress.AddressFamily))
                    {
                        udp.Send(new byte[1], 1, new IPEndPoint(ipAddress, 9));
                    }
                }
                catch (SocketException ex)
                {
                    Logger.LogSection(LogSection.ScanQueues, LogLevel.Trace, "ARP request to " + ipAddress + " failed: " + ex.Message);
                }
            }
            for (var i = 0; i < Math.Max(tries, 1); i++)
            {
                if (i > 0)
                {
                    Thread.Sleep(1000);
                }
                if (arpProvider.GetIpInfo().TryGetValue(ipAddress.ToString(), out var mac))
                {
                    notFound = false;
                    return mac;
                }
            }
            notFound = true;
            return string.Empty;
        }

        /// <summary>
        /// The vendor that owns the MAC address's first three bytes (in any of the usual notations),
        /// from the MAC vendor list; empty when unknown.
        /// </summary>
        public static string GetManufacturerFromMac(string mac, IScanConfig config)
        {
            var hex = (mac ?? string.Empty).Replace(":", string.Empty).Replace("-", string.Empty).Replace(".", string.Empty).ToUpperInvariant();
            return hex.Length >= 6 && MacVendors.TryGetValue(hex.Substring(0, 6), out var vendor) ? vendor : string.Empty;
        }

        /// <summary>
        /// Whether the RPC endpoint mapper on TCP port 135 accepts a bind (answers bind_ack).
        /// </summary>
        public static bool ProbeRpc(string ipAddress)
        {
            const int timeoutMilliseconds = 3000;
            try
            {
                using (var client = new TcpClient())
                {
                    if (!client.ConnectAsync(ipAddress, 135).Wait(timeoutMilliseconds))
                    {
                        return false;
                    }
                    var stream = client.GetStream();
                    stream.ReadTimeout = timeoutMilliseconds;
                    var bind = DceRpcMessages.GetBindMessage(1);
                    stream.Write(bind, 0, bind.Length);
                    var answer = new byte[1024];
                    var read = stream.Read(answer, 0, answer.Length);
                    return read > 2 && answer[0] == 5 && answer[2] == 12;
                }
            }
            catch (Exception ex) when (ex is SocketException || ex is System.IO.IOException || ex is AggregateException)
            {
                Logger.LogSection(LogSection.IPScanWindows, LogLevel.Trace, "RPC probe of " + ipAddress + " failed: " + ex.Message);
                return false;
            }
        }
    }
}
