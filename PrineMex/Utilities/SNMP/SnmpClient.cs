using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace PrineMex.Utilities.SNMP
{
    /// <summary>
    /// An SNMP v1/v2c GET of a few object IDs with one community (RFC 3416, BER encoded), over UDP.
    /// </summary>
    public class SnmpClient
    {
        private readonly string ipAddress;
        private readonly int port;
        private readonly int timeoutMilliseconds;

        public SnmpClient(string ipAddress, int port = 161, int timeoutMilliseconds = 2000)
        {
            this.ipAddress = ipAddress;
            this.port = port;
            this.timeoutMilliseconds = timeoutMilliseconds;
        }

        /// <summary>
        /// The values by object ID (text, numbers and object IDs as text), or null when the agent
        /// does not answer or answers with an error.
        /// </summary>
        public Dictionary<string, string> Get(string community, bool version2, params string[] oids)
        {
            var bindings = Sequence(oids.SelectMany(oid => Sequence(Tlv(0x06, EncodeOid(oid)).Concat(new byte[] { 0x05, 0x00 }).ToArray())).ToArray());
            int requestId = new Random().Next(1, int.MaxValue);
            var pdu = Tlv(0xA0, Integer(requestId).Concat(Integer(0)).Concat(Integer(0)).Concat(bindings).ToArray());
            var message = Sequence(Integer(version2 ? 1 : 0).Concat(Tlv(0x04, Encoding.ASCII.GetBytes(community ?? string.Empty))).Concat(pdu).ToArray());
            try
            {
                using (var client = new UdpClient())
                {
                    client.Client.ReceiveTimeout = timeoutMilliseconds;
                    client.Send(message, message.Length, ipAddress, port);
                    var from = new IPEndPoint(IPAddress.Any, 0);
                    return Parse(client.Receive(ref from), requestId);
                }
            }
            catch (SocketException)
            {
                return null;
            }
        }

        private static Dictionary<string, string> Parse(byte[] answer, int requestId)
        {
            int i = 0;
            Read(answer, ref i, out _); // message
            var version = Read(answer, ref i, out _);
            var community = Read(answer, ref i, out _);
            Read(answer, ref i, out byte pduType);
            if (pduType != 0xA2 || ToLong(Read(answer, ref i, out _)) != requestId || ToLong(Read(answer, ref i, out _)) != 0)
            {
                return null;
            }

            Read(answer, ref i, out _); // error index
            Read(answer, ref i, out _); // bindings
            var values = new Dictionary<string, string>();
            while (i < answer.Length)
            {
                Read(answer, ref i, out _); // binding
                string oid = DecodeOid(Read(answer, ref i, out _));
                var value = Read(answer, ref i, out byte type);
                values[oid] = type == 0x04 ? Encoding.UTF8.GetString(value).TrimEnd('\0')
                    : type == 0x06 ? DecodeOid(value)
                    : type == 0x02 || type == 0x41 || type == 0x42 || type == 0x43 ? ToLong(value).ToString()
                    : string.Empty;
            }

            return values;
        }

        /// <summary>
        /// The contents of the element at i; i moves into a constructed element, past a primitive one.
        /// </summary>
        private static byte[] Read(byte[] data, ref int i, out byte type)
        {
            type = data[i++];
            int length = data[i++];
            if ((length & 0x80) != 0)
            {
                int bytes = length & 0x7F;
                length = 0;
                for (int b = 0; b < bytes; b++)
                {
                    length = (length << 8) | data[i++];
                }
            }

            var content = data.Skip(i).Take(length).ToArray();
            if ((type & 0x20) == 0)
            {
                i += length;
            }

            return content;
        }

        private static long ToLong(byte[] value)
        {
            return value.Aggregate(0L, (n, b) => (n << 8) | b);
        }

        private static byte[] Integer(int value)
        {
            var bytes = Enumerable.Reverse(BitConverter.GetBytes(value)).SkipWhile((b, index) => b == 0 && index < 3).ToArray();
            return Tlv(0x02, (bytes[0] & 0x80) != 0 ? new byte[] { 0 }.Concat(bytes).ToArray() : bytes);
        }

        private static byte[] Sequence(byte[] content)
        {
            return Tlv(0x30, content);
        }

        private static byte[] Tlv(byte type, byte[] content)
        {
            var length = content.Length < 0x80 ? new[] { (byte)content.Length } : new byte[] { 0x82, (byte)(content.Length >> 8), (byte)content.Length };
            return new[] { type }.Concat(length).Concat(content).ToArray();
        }

        private static byte[] EncodeOid(string oid)
        {
            var parts = oid.Trim('.').Split('.').Select(uint.Parse).ToArray();
            var bytes = new List<byte> { (byte)(parts[0] * 40 + parts[1]) };
            foreach (var part in parts.Skip(2))
            {
                var sub = new List<byte> { (byte)(part & 0x7F) };
                for (uint rest = part >> 7; rest > 0; rest >>= 7)
                {
                    sub.Insert(0, (byte)(0x80 | (rest & 0x7F)));
                }

                bytes.AddRange(sub);
            }

            return bytes.ToArray();
        }

        private static string DecodeOid(byte[] value)
        {
            if (value.Length == 0)
            {
                return string.Empty;
            }

            var parts = new List<ulong> { (ulong)(value[0] / 40), (ulong)(value[0] % 40) };
            ulong current = 0;
            foreach (var b in value.Skip(1))
            {
                current = (current << 7) | (ulong)(b & 0x7F);
                if ((b & 0x80) == 0)
                {
                    parts.Add(current);
                    current = 0;
                }
            }

            return string.Join(".", parts);
        }
    }
}
