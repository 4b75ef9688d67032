using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using PrineMex.Logging;

namespace PrineMex.Utilities.IpScanning
{
    /// <summary>
    /// What an SMB server on TCP port 445 tells of itself before any sign-in: the NTLM challenge
    /// that answers an SMB2 session setup names the host's NetBIOS computer name and domain.
    /// </summary>
    public static partial class SmbOsDetector
    {
        private const int Port = 445;
        private const int TimeoutMilliseconds = 3000;
        private static readonly byte[] NtlmSignature = Encoding.ASCII.GetBytes("NTLMSSP\0");

        /// <summary>
        /// "ComputerName" and "Domain" from the challenge's target information, "Version" and
        /// "Release" from its version; empty when the host doesn't answer with one.
        /// </summary>
        public static Dictionary<string, string> GetHostDetails(IPAddress ipAddress)
        {
            var details = new Dictionary<string, string>();
            try
            {
                using (var client = new TcpClient(ipAddress.AddressFamily))
                {
                    if (!client.ConnectAsync(ipAddress, Port).Wait(TimeoutMilliseconds))
                    {
                        return details;
                    }
                    var stream = client.GetStream();
                    stream.ReadTimeout = TimeoutMilliseconds;
                    Send(stream, NegotiateRequest());
                    Receive(stream);
                    Send(stream, SessionSetupRequest());
                    var answer = Receive(stream);
                    ReadTargetInfo(answer, details);
                }
            }
            catch (Exception ex) when (ex is SocketException || ex is IOException || ex is AggregateException || ex is ArgumentException)
            {
                Logger.LogSection(LogSection.IPScanWindows, LogLevel.Trace, "SMB host details of " + ipAddress + " failed: " + ex.Message);
            }
            return details;
        }

        private static byte[] Header(ushort command, ulong messageId)
        {
            var header = new byte[64];
            new byte[] { 0xFE, (byte)'S', (byte)'M', (byte)'B', 64 }.CopyTo(header, 0);
            BitConverter.GetBytes(command).CopyTo(header, 12);
            BitConverter.GetBytes((ushort)1).CopyTo(header, 14); // credits asked
            BitConverter.GetBytes(messageId).CopyTo(header, 24);
            return header;
        }

        /// <summary>
        /// SMB2 NEGOTIATE offering the dialects 2.0.2 and 2.1.
        /// </summary>
        private static byte[] NegotiateRequest()
        {
            var body = new List<byte>();
            body.AddRange(BitConverter.GetBytes((ushort)36));
            body.AddRange(BitConverter.GetBytes((ushort)2)); // dialect count
            body.AddRange(BitConverter.GetBytes((ushort)1)); // signing enabled
            body.AddRange(new byte[6]); // reserved, capabilities
            body.AddRange(Guid.NewGuid().ToByteArray());
            body.AddRange(new byte[8]); // client start time
            body.AddRange(BitConverter.GetBytes((ushort)0x0202));
            body.AddRange(BitConverter.GetBytes((ushort)0x0210));
            return Header(0, 0).Concat(body).ToArray();
        }

        /// <summary>
        /// SMB2 SESSION_SETUP carrying an NTLM NEGOTIATE message (unicode, NTLM, target asked for).
        /// </summary>
        private static byte[] SessionSetupRequest()
        {
            var ntlm = new List<byte>(NtlmSignature);
            ntlm.AddRange(BitConverter.GetBytes(1));
            ntlm.AddRange(BitConverter.GetBytes(0xE2088297));
            ntlm.AddRange(new byte[16]); // no domain, no workstation
            ntlm.AddRange(new byte[] { 6, 1, 0xB1, 0x1D, 0, 0, 0, 0x0F }); // version
            var body = new List<byte>();
            body.AddRange(BitConverter.GetBytes((ushort)25));
            body.AddRange(new byte[] { 0, 1 }); // flags, signing enabled
            body.AddRange(new byte[8]); // capabilities, channel
            body.AddRange(BitConverter.GetBytes((ushort)(64 + 24)));
            body.AddRange(BitConverter.GetBytes((ushort)ntlm.Count));
            body.AddRange(new byte[8]); // previous session
            body.AddRange(ntlm);
            return Header(1, 1).Concat(body).ToArray();
        }

        /// <summary>
        /// Each message goes with the 4-byte length of the direct TCP transport.
        /// </summary>
        private static void Send(Stream stream, byte[] message)
        {
            var frame = new byte[] { 0, (byte)(message.Length >> 16), (byte)(message.Length >> 8), (byte)message.Length }.Concat(message).ToArray();
            stream.Write(frame, 0, frame.Length);
        }

        private static byte[] Receive(Stream stream)
        {
            var length = ReadExactly(stream, 4);
            return ReadExactly(stream, (length[1] << 16) | (length[2] << 8) | length[3]);
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            var bytes = new byte[count];
            var read = 0;
            while (read < count)
            {
                var n = stream.Read(bytes, read, count - read);
                if (n == 0)
                {
                    throw new IOException("Connection closed");
                }
                read += n;
            }
            return bytes;
        }

        /// <summary>
        /// Finds the NTLM CHALLENGE (type 2) in the answer, wherever its security wrapping puts it,
        /// and reads the attribute/value pairs of its target information: 1 the computer name, 2
        /// the domain (UTF-16), 0 the end.
        /// </summary>
        private static void ReadTargetInfo(byte[] answer, Dictionary<string, string> details)
        {
            var start = IndexOf(answer, NtlmSignature);
            if (start < 0 || BitConverter.ToInt32(answer, start + 8) != 2)
            {
                return;
            }
            if (start + 50 <= answer.Length)
            {
                // the Windows version that the challenge carries (major, minor)
                details["Version"] = answer[start + 48].ToString();
                details["Release"] = answer[start + 49].ToString();
            }
            var length = BitConverter.ToUInt16(answer, start + 40);
            var i = start + BitConverter.ToInt32(answer, start + 44);
            var end = Math.Min(i + length, answer.Length);
            while (i + 4 <= end)
            {
                var id = BitConverter.ToUInt16(answer, i);
                var size = BitConverter.ToUInt16(answer, i + 2);
                if (id == 0 || i + 4 + size > end)
                {
                    break;
                }
                var value = Encoding.Unicode.GetString(answer, i + 4, size);
                if (id == 1)
                {
                    details["ComputerName"] = value;
                }
                else if (id == 2)
                {
                    details["Domain"] = value;
                }
                i += 4 + size;
            }
        }

        private static int IndexOf(byte[] bytes, byte[] pattern)
        {
            for (var i = 0; i + pattern.Length <= bytes.Length; i++)
            {
                if (!pattern.Where((b, j) => bytes[i + j] != b).Any())
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
