using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using PrineMex.Utilities.IpScanning;
using Xunit;

namespace Tests.Service
{
    // The SMB server of this machine is played by a listener on 127.0.0.1:445.
    public class SmbOsDetectorTests
    {
        /// <summary>
        /// Reads one frame whose 4-byte header holds a 24-bit big-endian length in bytes 1 to 3;
        /// for a header 00 00 01 2C the body is 300 bytes. The body is read in a loop because one
        /// stream read can return fewer bytes.
        /// </summary>
        private static byte[] ReadFrame(Stream stream)
        {
            var header = new byte[4];
            stream.Read(header, 0, 4);
            var message = new byte[(header[1] << 16) | (header[2] << 8) | header[3]];
            var read = 0;
            while (read < message.Length)
            {
                read += stream.Read(message, read, message.Length - read);
            }
            return message;
        }

        /// <summary>
        /// Writes only a 16-bit length into the header, so a message must stay under 65536 bytes; a
        /// 300-byte message gets the header 00 00 01 2C.
        /// </summary>
        private static void WriteFrame(Stream stream, byte[] message)
        {
            var frame = new byte[] { 0, 0, (byte)(message.Length >> 8), (byte)message.Length }.Concat(message).ToArray();
            stream.Write(frame, 0, frame.Length);
        }

        /// <summary>
        /// Builds one target-info entry: 2-byte id, 2-byte byte length, then the value in UTF-16LE.
        /// "CORP" gives 2 + 2 + 8 = 12 bytes.
        /// </summary>
        private static byte[] AvPair(ushort id, string value)
        {
            var text = Encoding.Unicode.GetBytes(value);
            return BitConverter.GetBytes(id).Concat(BitConverter.GetBytes((ushort)text.Length)).Concat(text).ToArray();
        }

        private static byte[] Challenge()
        {
            // The test expects the id 2 value back as Domain and the id 1 value as ComputerName.
            // The four zero bytes end the list, so it is 12 + 18 + 4 = 34 bytes long.
            var targetInfo = AvPair(2, "CORP").Concat(AvPair(1, "FILESRV")).Concat(new byte[4]).ToArray();
            var challenge = new List<byte>(Encoding.ASCII.GetBytes("NTLMSSP\0"));
            challenge.AddRange(BitConverter.GetBytes(2));
            challenge.AddRange(new byte[28]); // target name, flags, server challenge, reserved
            challenge.AddRange(BitConverter.GetBytes((ushort)targetInfo.Length));
            challenge.AddRange(BitConverter.GetBytes((ushort)targetInfo.Length));
            // The target info starts 56 bytes into the challenge: 8 signature + 4 type + 28 + 2 +
            // 2 + 4 for this offset + 8 version = 56. That matches where it is appended below.
            challenge.AddRange(BitConverter.GetBytes(56));
            challenge.AddRange(new byte[] { 6, 3, 0x80, 0x25, 0, 0, 0, 15 }); // version: Windows 6.3, build 9600
            challenge.AddRange(targetInfo);
            // SMB2 header and session setup response body, then a security wrapping before the message
            return new byte[64 + 8].Concat(new byte[] { 0xA1, 0x81, 0x90, 0x30 }).Concat(challenge).ToArray();
        }

        [Fact]
        public void ComputerNameDomainAndVersionFromTheNtlmChallenge()
        {
            var listener = new TcpListener(IPAddress.Loopback, 445);
            listener.Start();
            try
            {
                var server = Task.Run(() =>
                {
                    using (var client = listener.AcceptTcpClient())
                    {
                        var stream = client.GetStream();
                        var negotiate = ReadFrame(stream);
                        // A zero-filled reply of 64 + 65 bytes is enough here for the detector to
                        // go on to session setup.
                        WriteFrame(stream, new byte[64 + 65]);
                        var sessionSetup = ReadFrame(stream);
                        WriteFrame(stream, Challenge());
                        return new[] { negotiate, sessionSetup };
                    }
                });

                var details = SmbOsDetector.GetHostDetails(IPAddress.Loopback);

                Assert.True(server.Wait(5000));
                // The negotiate request must start with the SMB2 protocol id.
                Assert.Equal(new byte[] { 0xFE, (byte)'S', (byte)'M', (byte)'B' }, server.Result[0].Take(4));
                // The session setup request must carry an NTLM negotiate message, type 1, starting
                // 88 bytes into its frame.
                Assert.Equal("NTLMSSP\0\u0001", Encoding.ASCII.GetString(server.Result[1], 88, 9));
                Assert.Equal("FILESRV", details["ComputerName"]);
                Assert.Equal("CORP", details["Domain"]);
                Assert.Equal("6", details["Version"]);
                Assert.Equal("3", details["Release"]);
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
