using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace PrineMex.Utilities.IpScanning
{
    /// <summary>
    /// The TCP ports of one host. A port is tried once (a connect within the timeout means open);
    /// later checks of the same port answer from what was found, so the scanners that share one
    /// PortScanner through the asset don't connect again.
    /// </summary>
    public class PortScanner
    {
        private readonly string ipAddress;
        private readonly int timeoutMilliseconds;
        private readonly ConcurrentDictionary<int, bool> checkedTcpPorts = new ConcurrentDictionary<int, bool>();

        public PortScanner(string ipAddress, int timeoutSeconds)
        {
            this.ipAddress = ipAddress;
            timeoutMilliseconds = Math.Max(timeoutSeconds, 1) * 1000;
        }

        /// <summary>
        /// Tries all ports not yet tried at the same time.
        /// </summary>
        public void ScanOpenPortTCP(IEnumerable<int> ports)
        {
            Task.WaitAll(ports.Distinct().Where(p => !checkedTcpPorts.ContainsKey(p)).Select(p => Task.Run(() => CheckOpenPortTcp(p))).ToArray());
        }

        public bool CheckOpenPortTcp(int port)
        {
            return checkedTcpPorts.GetOrAdd(port, TryConnect);
        }

        /// <summary>
        /// The ports found open, in order.
        /// </summary>
        /// <summary>
        /// Whether a UDP port answers: a datagram (the given payload byte) gets a reply within the
        /// timeout. A closed port answers with ICMP unreachable, which the receive reports as an error.
        /// </summary>
        public bool CheckOpenPortUdp(int port, byte payload)
        {
            try
            {
                using (var client = new UdpClient())
                {
                    client.Client.ReceiveTimeout = timeoutMilliseconds;
                    client.Connect(ipAddress, port);
                    client.Send(new[] { payload }, 1);
                    var from = new IPEndPoint(IPAddress.Any, 0);
                    return client.Receive(ref from).Length > 0;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        public List<int> GetCheckedOpenPorts()
        {
            return checkedTcpPorts.Where(p => p.Value).Select(p => p.Key).OrderBy(p => p).ToList();
        }

        /// <summary>
        /// The greeting that a service sends on connect (FTP, SMTP). A header read before is kept;
        /// an empty string when nothing arrives within the timeout.
        /// </summary>
        public string GetPortHeader(string host, int port, string header)
        {
            if (!string.IsNullOrEmpty(header))
            {
                return header;
            }
            try
            {
                using (var client = new TcpClient())
                {
                    if (!client.ConnectAsync(host, port).Wait(timeoutMilliseconds))
                    {
                        return string.Empty;
                    }
                    var stream = client.GetStream();
                    stream.ReadTimeout = timeoutMilliseconds;
                    var buffer = new byte[1024];
                    var read = stream.Read(buffer, 0, buffer.Length);
                    return Encoding.ASCII.GetString(buffer, 0, read);
                }
            }
            catch (Exception ex) when (ex is SocketException || ex is System.IO.IOException || ex is AggregateException)
            {
                return string.Empty;
            }
        }

        private bool TryConnect(int port)
        {
            try
            {
                using (var client = new TcpClient())
                {
                    return client.ConnectAsync(ipAddress, port).Wait(timeoutMilliseconds) && client.Connected;
                }
            }
            catch (AggregateException)
            {
                return false;
            }
            catch (SocketException)
            {
                return false;
            }
        }
    }
}
