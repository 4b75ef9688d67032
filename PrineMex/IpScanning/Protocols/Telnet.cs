/*
 * Collects a telnet service's greeting text by reading until the line goes quiet or a time cap
 * passes. GetTelnetBanner owns the socket and loop; each chunk goes into a pending buffer that
 * ReadText shares with it, turning plain bytes into text and option requests into refusals that
 * are written straight back. Any bytes of a cut-off command stay in the pending buffer for the
 * next chunk. A failed connect returns empty text, and a socket or I/O failure later keeps
 * whatever text was already read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using PrineMex.Logging;

namespace PrineMex.IpScanning.Protocols
{
    /// <summary>
    /// Reads the text that a telnet service shows on connect (its banner and login prompt). Option
    /// requests are refused (DO with WONT, WILL with DONT) and left out of the text, as are
    /// subnegotiations.
    /// </summary>
    public static class Telnet
    {
        /// <summary>
        /// Command byte values from the telnet protocol (RFC 854): IAC starts every command and the
        /// others follow it.
        /// </summary>
        private const byte Iac = 255, Dont = 254, Do = 253, Wont = 252, Will = 251, Sb = 250, Se = 240;
        private const int ConnectTimeoutMilliseconds = 3000;
        /// <summary>
        /// The loop stops after 1 second without new data or 5 seconds in all; a banner arriving at
        /// 0.2 seconds followed by silence ends reading at about 1.2 seconds.
        /// </summary>
        private const int QuietMilliseconds = 1000;
        private const int MaxReadMilliseconds = 5000;

        public static string GetTelnetBanner(string ipAddress, int port, LogSection logSection)
        {
            var text = new StringBuilder();
            try
            {
                using (var client = new TcpClient())
                {
                    if (!client.ConnectAsync(ipAddress, port).Wait(ConnectTimeoutMilliseconds))
                    {
                        return string.Empty;
                    }
                    var stream = client.GetStream();
                    var buffer = new byte[1024];
                    var started = DateTime.UtcNow;
                    var lastData = DateTime.UtcNow;
                    var pending = new List<byte>();
                    while ((DateTime.UtcNow - lastData).TotalMilliseconds < QuietMilliseconds && (DateTime.UtcNow - started).TotalMilliseconds < MaxReadMilliseconds)
                    {
                        // Polling DataAvailable with short sleeps keeps Read from blocking, since
                        // no read timeout is set and the time checks must run.
                        if (!stream.DataAvailable)
                        {
                            Thread.Sleep(50);
                            continue;
                        }
                        var read = stream.Read(buffer, 0, buffer.Length);
                        if (read == 0)
                        {
                            // Zero bytes means the server closed the connection, so the text read
                            // so far is the banner.
                            break;
                        }
                        lastData = DateTime.UtcNow;
                        // The pending list carries over bytes from a command cut off in the
                        // previous chunk, so the two halves are joined before parsing.
                        pending.AddRange(new ArraySegment<byte>(buffer, 0, read));
                        var answer = ReadText(pending, text);
                        if (answer.Count > 0)
                        {
                            // Refusals are sent right away so the server can go on to its prompt
                            // instead of waiting on option replies.
                            stream.Write(answer.ToArray(), 0, answer.Count);
                        }
                    }
                }
            }
            catch (Exception ex) when (ex is SocketException || ex is IOException || ex is AggregateException)
            {
                Logger.LogSection(logSection, LogLevel.Trace, "Telnet banner of " + ipAddress + ":" + port + " failed: " + ex.Message);
            }
            // After a failure this returns the text gathered before it, which may be partial or
            // empty.
            return text.ToString();
        }

        /// <summary>
        /// Moves the text out of the received bytes into text and returns the refusals to send. An
        /// option sequence cut off at the end of the bytes stays in them for the next read.
        /// </summary>
        private static List<byte> ReadText(List<byte> bytes, StringBuilder text)
        {
            var answer = new List<byte>();
            var i = 0;
            while (i < bytes.Count)
            {
                // Each non-command byte becomes the char of the same code, so multi-byte encodings
                // are not decoded.
                if (bytes[i] != Iac)
                {
                    text.Append((char)bytes[i]);
                    i++;
                    continue;
                }
                // A lone IAC at the end is left in the bytes, since its command has not arrived
                // yet.
                if (i + 1 >= bytes.Count)
                {
                    break;
                }
                var command = bytes[i + 1];
                if (command == Do || command == Dont || command == Will || command == Wont)
                {
                    if (i + 2 >= bytes.Count)
                    {
                        break;
                    }
                    if (command == Do || command == Will)
                    {
                        // Example: IAC DO 24 is answered IAC WONT 24 and IAC WILL 1 is answered
                        // IAC DONT 1; DONT and WONT need no reply.
                        answer.AddRange(new[] { Iac, command == Do ? Wont : Dont, bytes[i + 2] });
                    }
                    i += 3;
                }
                else if (command == Sb)
                {
                    // A subnegotiation is skipped up to the first SE byte after the option code;
                    // with no SE yet it waits for more bytes.
                    var end = bytes.IndexOf(Se, i + 2);
                    if (end < 0)
                    {
                        break;
                    }
                    i = end + 1;
                }
                else
                {
                    // IAC IAC stands for a literal 255 byte; any other two-byte command is dropped
                    // from the text.
                    if (command == Iac)
                    {
                        text.Append((char)Iac);
                    }
                    i += 2;
                }
            }
            // Only the parsed bytes go, so what remains begins with an unfinished command, or
            // nothing.
            bytes.RemoveRange(0, i);
            return answer;
        }
    }
}
