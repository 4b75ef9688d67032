/*
 * Sends one node status query to a host, waits for one datagram and parses it. NodeStatusRequest
 * builds the packet, and ReadAnswer checks the header and uses SkipName to find the record's data.
 * Socket errors, timeouts and answers too short to index all end in a Trace log line and a null
 * result.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using PrineMex.Logging;
using PrineMex.Utilities.Converters;

namespace PrineMex.Nbtstat
{
    /// <summary>
    /// Asks a host's NetBIOS name service (UDP 137) for its node status (RFC 1002, 4.2.17) and
    /// reads the computer name, the workgroup or domain and the adapter's MAC from the answer.
    /// Null when the host sends no usable answer within the timeout.
    /// </summary>
    public static class NbtstatProbe
    {
        private const int NetbiosNameServicePort = 137;
        private const short NbstatType = 0x21;
        private const int TimeoutMilliseconds = 2000;

        public static NbtstatProbeResult NetbiosProbe(IPAddress address)
        {
            // Random.Next excludes its upper bound, so the id lies between 1 and 32766. ReadAnswer
            // compares it with the answer's first two bytes to reject replies to some other query.
            var transactionId = (short)new Random().Next(1, short.MaxValue);
            try
            {
                using (var udp = new UdpClient(address.AddressFamily))
                {
                    // Without this timeout Receive would block until a datagram came. With it, a
                    // silent host raises a SocketException after two seconds.
                    udp.Client.ReceiveTimeout = TimeoutMilliseconds;
                    var request = NodeStatusRequest(transactionId);
                    udp.Send(request, request.Length, new IPEndPoint(address, NetbiosNameServicePort));
                    var from = new IPEndPoint(IPAddress.Any, 0);
                    var answer = udp.Receive(ref from);
                    return ReadAnswer(answer, transactionId);
                }
            }
            catch (Exception ex) when (ex is SocketException || ex is IndexOutOfRangeException || ex is ArgumentException)
            {
                // Trace is below Info, so this line shows only in debug mode.
                Logger.LogSection(LogSection.IPScanWindows, LogLevel.Trace, "Nbtstat query to " + address + " failed: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Header (one question), then the wildcard name "*" in first-level encoding, type NBSTAT,
        /// class IN.
        /// </summary>
        private static byte[] NodeStatusRequest(short transactionId)
        {
            // The layout is a 12-byte header, one length byte (32), 32 encoded name bytes, a zero
            // terminator at 45, the type at 46 and the class at 48, giving 50 bytes. Byte 5 is the
            // low byte of the question count, and the flags stay zero.
            var request = new byte[50];
            BigEndianBitConverter.GetBytes(transactionId).CopyTo(request, 0);
            request[5] = 1;
            request[12] = 0x20;
            var name = new byte[16];
            name[0] = (byte)'*';
            for (var i = 0; i < 16; i++)
            {
                // Each name byte becomes two letters, 'A' plus each nibble. '*' (0x2A) gives "CK",
                // and each of the 15 zero bytes gives "AA".
                request[13 + 2 * i] = (byte)('A' + (name[i] >> 4));
                request[14 + 2 * i] = (byte)('A' + (name[i] & 0x0F));
            }
            BigEndianBitConverter.GetBytes(NbstatType).CopyTo(request, 46);
            request[49] = 1;
            return request;
        }

        private static NbtstatProbeResult ReadAnswer(byte[] answer, short transactionId)
        {
            // Byte 6 holds the answer count; an answer with a foreign id or no answer record
            // yields null.
            if (BigEndianBitConverter.ToShort(answer, 0) != transactionId || BigEndianBitConverter.ToShort(answer, 6) < 1)
            {
                return null;
            }
            var i = SkipName(answer, 12);
            var type = BigEndianBitConverter.ToShort(answer, i);
            // After the name come the type (2 bytes), class (2), TTL (4) and data length (2), so
            // the length sits at i+8 and the data starts at i+10.
            var length = BigEndianBitConverter.ToShort(answer, i + 8);
            i += 10;
            NbtstatResourceRecordData data = type == NbstatType
                ? new NbtstatResourceRecordDataNbstat(answer, i, length)
                : new NbtstatResourceRecordDataNull(answer, i, length);
            if (!(data is NbtstatResourceRecordDataNbstat status))
            {
                return null;
            }
            // The first unique name with suffix 0 is taken as the computer name and the first
            // group name with suffix 0 as the domain. Either is null when no such entry exists.
            return new NbtstatProbeResult
            {
                ComputerName = status.NodeNames.FirstOrDefault(n => n.Suffix == 0 && !n.IsGroup)?.Name,
                DomainName = status.NodeNames.FirstOrDefault(n => n.Suffix == 0 && n.IsGroup)?.Name,
                MacAddress = string.Join(":", status.UniqueUnitID.Select(b => b.ToString("X2")))
            };
        }

        /// <summary>
        /// Steps over an encoded name: labels up to the zero length byte, or a two-byte pointer.
        /// </summary>
        private static int SkipName(byte[] bytes, int i)
        {
            // For the usual answer, bytes[12] is 0x20, so i jumps to 45, finds the terminator
            // there and returns 46.
            while (bytes[i] != 0)
            {
                // The top two bits set mark a compression pointer, which always ends the name
                // after two bytes.
                if ((bytes[i] & 0xC0) == 0xC0)
                {
                    return i + 2;
                }
                i += bytes[i] + 1;
            }
            return i + 1;
        }
    }
}
