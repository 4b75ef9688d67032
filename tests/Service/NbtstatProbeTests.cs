/*
 * Tests the NetBIOS node status probe against a name service played by a UDP socket on loopback
 * port 137. In the first test a background task receives the probe's request and answers with a
 * node status reply built from it. The test then checks the request's encoded name and type and
 * the computer name, domain and MAC that the probe parses. The second test binds the port but
 * never answers and expects null. Both tests bind port 137 on loopback, so that port must be free
 * when they run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using PrineMex.Nbtstat;
using Xunit;

namespace Tests.Service
{
    // The NetBIOS name service of this machine is played by a UDP socket on 127.0.0.1:137.
    public class NbtstatProbeTests
    {
        /// <summary>
        /// Builds one 18-byte name entry: the name space-padded to 15 ASCII bytes, the suffix byte,
        /// then flags 0x84 0x00 for a group name or 0x04 0x00 for a unique one; "FILESRV" with 0x20
        /// gives 7 letters, 8 spaces, 0x20, 0x04, 0.
        /// </summary>
        private static byte[] NodeName(string name, byte suffix, bool group)
        {
            var bytes = Encoding.ASCII.GetBytes(name.PadRight(15)).ToList();
            bytes.Add(suffix);
            bytes.Add((byte)(group ? 0x84 : 0x04));
            bytes.Add(0);
            return bytes.ToArray();
        }

        private static byte[] NodeStatusAnswer(byte[] request)
        {
            // Header: the request's two-byte transaction id, flags 0x84 0x00 marking a response,
            // no questions, one answer record, and no authority or additional records.
            var answer = new List<byte> { request[0], request[1], 0x84, 0, 0, 0, 0, 1, 0, 0, 0, 0 };
            // Echoes the 34-byte question name from the request: length byte 0x20, 32 encoded
            // bytes and a closing zero.
            answer.AddRange(request.Skip(12).Take(34));
            // Record type 0x21 (node status), class 1, and a zero TTL.
            answer.AddRange(new byte[] { 0, 0x21, 0, 1, 0, 0, 0, 0 });
            var data = new List<byte> { 3 };
            data.AddRange(NodeName("FILESRV", 0x20, false));
            data.AddRange(NodeName("WORKGROUP", 0, true));
            data.AddRange(NodeName("FILESRV", 0, false));
            // After the names come the six MAC bytes and 46 zero bytes that fill the rest of the
            // statistics.
            data.AddRange(new byte[] { 0x00, 0x1A, 0x2B, 0x3C, 0x4D, 0x5E });
            data.AddRange(new byte[46]);
            // Data length as two big-endian bytes: 1 + 3 × 18 + 6 + 46 = 107, so 0 then 107.
            answer.Add((byte)(data.Count >> 8));
            answer.Add((byte)data.Count);
            answer.AddRange(data);
            return answer.ToArray();
        }

        [Fact]
        public void NodeStatusAnswerGivesComputerNameDomainAndMac()
        {
            using (var server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 137)))
            {
                byte[] request = null;
                // Runs in the background because NetbiosProbe blocks until an answer or its
                // timeout; it keeps the request so the assertions can check it.
                var responder = Task.Run(() =>
                {
                    var from = new IPEndPoint(IPAddress.Any, 0);
                    request = server.Receive(ref from);
                    var answer = NodeStatusAnswer(request);
                    server.Send(answer, answer.Length, from);
                });

                var result = NbtstatProbe.NetbiosProbe(IPAddress.Loopback);
                // The five-second bound keeps the test from hanging if the responder never
                // received anything.
                responder.Wait(TimeSpan.FromSeconds(5));

                // The question name starts with length 0x20, then "CK", the encoding of '*'
                // (0x2A): nibble 2 gives 'C' and nibble 0xA gives 'K'.
                Assert.Equal(new byte[] { 0x20, (byte)'C', (byte)'K' }, request.Skip(12).Take(3));
                // Offset 47 is the low byte of the question type: 12 header bytes plus 34 name
                // bytes put the type at 46–47.
                Assert.Equal(0x21, request[47]);
                Assert.NotNull(result);
                Assert.Equal("FILESRV", result.ComputerName);
                Assert.Equal("WORKGROUP", result.DomainName);
                Assert.Equal("00:1A:2B:3C:4D:5E", result.MacAddress);
            }
        }

        [Fact]
        public void NoAnswerGivesNull()
        {
            // The socket is bound but never replies, so the probe gets nothing before its timeout.
            using (var server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 137)))
            {
                Assert.Null(NbtstatProbe.NetbiosProbe(IPAddress.Loopback));
            }
        }
    }
}
