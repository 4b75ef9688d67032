// Stand-in for the SnmpSharpNet library (an SNMP client library that no registry serves): SNMPv1
// and SNMPv2c requests with a community over UDP (RFC 1157, RFC 1901), with only the members the
// scanning service calls. The agent's port is 161, or the environment variable SNMP_AGENT_PORT.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SnmpSharpNet
{
    public class SimpleSnmp
    {
        private readonly string peerName;
        private readonly string community;

        public SimpleSnmp(string peerName, string community)
        {
            this.peerName = peerName;
            this.community = community;
        }

        /// <summary>Milliseconds to wait for the agent's answer.</summary>
        public int Timeout { get; set; } = 2000;

        /// <summary>True when the agent's address and a community are set.</summary>
        public bool Valid => !string.IsNullOrEmpty(peerName) && !string.IsNullOrEmpty(community);

        /// <summary>
        /// Sends the request (its type and bindings) and gives the answer's values by identifier,
        /// or null when the agent doesn't answer or answers with an error status.
        /// </summary>
        public Dictionary<Oid, AsnType> Get(SnmpVersion version, Pdu pdu)
        {
            if (!Valid || version == SnmpVersion.Ver3)
            {
                return null;
            }

            try
            {
                var request = (Pdu)pdu.Clone();
                byte[] message = Ber.Sequence(Ber.Integer((int)version), Ber.OctetString(Encoding.UTF8.GetBytes(community)), request.Encode());
                foreach (byte[] answer in UdpTransport.Exchange(UdpTransport.Resolve(peerName), message, Timeout))
                {
                    int position = 0;
                    byte[] content = Ber.Read(answer, ref position, out _);
                    position = 0;
                    Ber.ReadInteger(content, ref position);
                    Ber.Read(content, ref position, out _);
                    Pdu response = Pdu.Decode(content, ref position);
                    if (response.RequestId != request.RequestId)
                    {
                        continue;
                    }

                    return response.ErrorStatus != 0 ? null : response.VbList.GroupBy(vb => vb.Oid).ToDictionary(g => g.Key, g => g.First().Value);
                }
            }
            catch (Exception ex) when (ex is SocketException || ex is SnmpException || ex is IndexOutOfRangeException)
            {
            }

            return null;
        }

        /// <summary>
        /// A GetBulk request from each identifier; the values that follow them, to the end of the
        /// agent's tree, by identifier.
        /// </summary>
        public Dictionary<Oid, AsnType> GetBulk(string[] oids, SnmpVersion version)
        {
            var pdu = new Pdu(PduType.GetBulk) { MaxRepetitions = 50 };
            foreach (string oid in oids)
            {
                pdu.VbList.Add(oid);
            }

            return Get(version, pdu)?.Where(value => !(value.Value is EndOfMibView)).ToDictionary(value => value.Key, value => value.Value);
        }
    }

    /// <summary>
    /// One request datagram to the agent and the datagrams that come back within the timeout.
    /// </summary>
    internal static class UdpTransport
    {
        public static IPEndPoint Resolve(string peerName)
        {
            IPAddress address = IPAddress.TryParse(peerName, out var parsed) ? parsed : Dns.GetHostAddresses(peerName).First();
            return Resolve(address);
        }

        public static IPEndPoint Resolve(IPAddress address)
        {
            return new IPEndPoint(address, int.TryParse(Environment.GetEnvironmentVariable("SNMP_AGENT_PORT"), out int port) ? port : 161);
        }

        public static IEnumerable<byte[]> Exchange(IPEndPoint agent, byte[] message, int timeout)
        {
            using (var client = new UdpClient(agent.AddressFamily))
            {
                client.Connect(agent);
                client.Send(message, message.Length);
                DateTime end = DateTime.UtcNow.AddMilliseconds(timeout);
                while (DateTime.UtcNow < end)
                {
                    client.Client.ReceiveTimeout = Math.Max(1, (int)(end - DateTime.UtcNow).TotalMilliseconds);
                    byte[] answer;
                    try
                    {
                        IPEndPoint from = null;
                        answer = client.Receive(ref from);
                    }
                    catch (SocketException ex) when (ex.SocketErrorCode == SocketError.TimedOut || ex.SocketErrorCode == SocketError.ConnectionRefused || ex.SocketErrorCode == SocketError.ConnectionReset)
                    {
                        yield break;
                    }

                    yield return answer;
                }
            }
        }
    }
}
