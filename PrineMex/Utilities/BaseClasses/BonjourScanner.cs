/*
 * Asks one device's mDNS responder (UDP 5353, unicast) which DNS-SD services it offers, then for
 * the instances of those services, and reads name, maker, model, serial number and MACs from their
 * SRV and TXT records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace PrineMex.Utilities.BaseClasses
{
    public class BonjourScanner
    {
        private const string ServicesName = "_services._dns-sd._udp.local";
        private readonly IPAddress address;
        private readonly int port;
        private readonly List<string> services = new List<string>();
        private readonly List<DnsRecord> records = new List<DnsRecord>();
        private BonjourResult result = new BonjourResult();

        public BonjourScanner(IPAddress address, int port)
        {
            this.address = address;
            this.port = port;
        }

        /// <summary>
        /// Asks up to tries times (each waiting timeoutSeconds) until the device names its services;
        /// with resolve the instances of each service are asked for too. False when nothing answered.
        /// </summary>
        public bool Scan(int tries, bool resolve, int timeoutSeconds)
        {
            this.services.Clear();
            this.records.Clear();
            for (int i = 0; i < Math.Max(tries, 1) && this.services.Count == 0; i++)
            {
                foreach (var record in this.Ask(new[] { ServicesName }, timeoutSeconds))
                {
                    this.records.Add(record);
                    if (record.Type == DnsRecord.Ptr && record.Name.Equals(ServicesName, StringComparison.OrdinalIgnoreCase))
                    {
                        this.services.Add(record.Target);
                    }
                }
            }

            if (this.services.Count == 0)
            {
                return false;
            }

            this.records.AddRange(this.Ask(this.services, timeoutSeconds));
            this.result = BonjourResult.From(this.services, this.records);
            return true;
        }

        public BonjourResult GetResult()
        {
            return this.result;
        }

        public List<string> GetServices()
        {
            return this.services.ToList();
        }

        /// <summary>
        /// The records that the device answered, one a line.
        /// </summary>
        public string GetOutput()
        {
            return string.Join("\r\n", this.records.Select(r => r.ToString()));
        }

        /// <summary>
        /// The records of the answer to one query with a PTR question (unicast response asked) per name.
        /// </summary>
        private IEnumerable<DnsRecord> Ask(IEnumerable<string> names, int timeoutSeconds)
        {
            var query = new List<byte> { 0, 0, 0, 0, 0, (byte)names.Count(), 0, 0, 0, 0, 0, 0 };
            foreach (var name in names)
            {
                foreach (var label in name.TrimEnd('.').Split('.'))
                {
                    query.Add((byte)Encoding.UTF8.GetByteCount(label));
                    query.AddRange(Encoding.UTF8.GetBytes(label));
                }

                query.AddRange(new byte[] { 0, 0, DnsRecord.Ptr, 0x80, 1 });
            }

            try
            {
                using (var client = new UdpClient(this.address.AddressFamily))
                {
                    client.Client.ReceiveTimeout = Math.Max(timeoutSeconds, 1) * 1000;
                    client.Send(query.ToArray(), query.Count, new IPEndPoint(this.address, this.port));
                    var from = new IPEndPoint(IPAddress.Any, 0);
                    return DnsRecord.ReadAll(client.Receive(ref from));
                }
            }
            catch (SocketException)
            {
                return Enumerable.Empty<DnsRecord>();
            }
        }
    }
}
