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
    /// The operating system and LAN manager that an SMB1 server names in its answer to an anonymous
    /// session setup, over a NetBIOS session on port 139.
    /// </summary>
    public static partial class SmbOsDetector
    {
        /// <summary>
        /// NativeOs and NativeLm of the host's SMB1 server; empty when it has none or does not answer.
        /// The NetBIOS session is called by name (*SMBSERVER when no name is known).
        /// </summary>
        public static Dictionary<string, string> GetOsInfo(IPAddress ipAddress, string name)
        {
            var info = new Dictionary<string, string>();
            try
            {
                using (var client = new TcpClient(ipAddress.AddressFamily))
                {
                    if (!client.ConnectAsync(ipAddress, 139).Wait(TimeoutMilliseconds))
                    {
                        return info;
                    }

                    var stream = client.GetStream();
                    stream.ReadTimeout = TimeoutMilliseconds;
                    var called = NetbiosName(string.IsNullOrWhiteSpace(name) ? "*SMBSERVER" : name.Split('.')[0], 0x20);
                    var calling = NetbiosName("PRINEMEX", 0x00);
                    var request = new byte[] { 0x81, 0, 0, (byte)(called.Length + calling.Length) }.Concat(called).Concat(calling).ToArray();
                    stream.Write(request, 0, request.Length);
                    if (ReadExactly(stream, 4)[0] != 0x82)
                    {
                        return info;
                    }

                    Send(stream, Smb1(0x72, new byte[0], Encoding.ASCII.GetBytes("\u0002NT LM 0.12\0")));
                    Receive(stream);
                    var words = new List<byte> { 0xFF, 0, 0, 0 };
                    words.AddRange(BitConverter.GetBytes((ushort)0xFFFF)); // max buffer
                    words.AddRange(BitConverter.GetBytes((ushort)2)); // max mpx
                    words.AddRange(new byte[6]); // vc number, session key
                    words.AddRange(new byte[4]); // no passwords
                    words.AddRange(new byte[4]); // reserved
                    words.AddRange(BitConverter.GetBytes(0x000000D4)); // unicode, NT status, large files, NT SMBs
                    var data = new byte[] { 0 }.Concat(new byte[8]).ToArray(); // pad, empty account, domain, os, lanman
                    var answer = Receive(stream);
                    Send(stream, Smb1(0x73, words.ToArray(), data));
                    answer = Receive(stream);
                    ReadNativeStrings(answer, info);
                }
            }
            catch (Exception ex) when (ex is SocketException || ex is IOException || ex is AggregateException || ex is ArgumentException)
            {
                Logger.LogSection(LogSection.IPScanWindows, LogLevel.Trace, "SMB OS info of " + ipAddress + " failed: " + ex.Message);
            }

            return info;
        }

        /// <summary>
        /// An SMB1 message: header (flags2 Unicode and NT status), parameter words and data.
        /// </summary>
        private static byte[] Smb1(byte command, byte[] words, byte[] data)
        {
            var message = new List<byte> { 0xFF, (byte)'S', (byte)'M', (byte)'B', command, 0, 0, 0, 0, 0x18 };
            message.AddRange(BitConverter.GetBytes((ushort)0xC001));
            message.AddRange(new byte[12]); // pid high, signature, reserved
            message.AddRange(new byte[] { 0, 0, 0xFF, 0xFE, 0, 0, 0, 0 }); // tid, pid, uid, mid
            message.Add((byte)(words.Length / 2));
            message.AddRange(words);
            message.AddRange(BitConverter.GetBytes((ushort)data.Length));
            message.AddRange(data);
            return message.ToArray();
        }

        /// <summary>
        /// The first-level encoded NetBIOS name (16 characters, the last one the suffix).
        /// </summary>
        private static byte[] NetbiosName(string name, byte suffix)
        {
            var raw = Encoding.ASCII.GetBytes(name.ToUpperInvariant().PadRight(15).Substring(0, 15)).Concat(new[] { suffix });
            return new byte[] { 32 }.Concat(raw.SelectMany(b => new[] { (byte)('A' + (b >> 4)), (byte)('A' + (b & 0x0F)) })).Concat(new byte[] { 0 }).ToArray();
        }

        /// <summary>
        /// The two Unicode strings after the security blob of a session setup answer.
        /// </summary>
        private static void ReadNativeStrings(byte[] answer, Dictionary<string, string> info)
        {
            if (answer.Length < 37 || answer[4] != 0x73)
            {
                return;
            }

            int wordCount = answer[32];
            int dataStart = 33 + wordCount * 2 + 2;
            int blobLength = wordCount >= 4 ? BitConverter.ToUInt16(answer, 33 + 6) : 0;
            int i = dataStart + (wordCount == 4 ? blobLength : 0);
            if (i % 2 == 1)
            {
                i++;
            }

            var strings = Encoding.Unicode.GetString(answer, Math.Min(i, answer.Length), Math.Max(0, (answer.Length - i) & ~1)).Split('\0');
            if (strings.Length > 0 && strings[0].Length > 0)
            {
                info["NativeOs"] = strings[0];
            }

            if (strings.Length > 1 && strings[1].Length > 0)
            {
                info["NativeLm"] = strings[1];
            }
        }
    }
}
