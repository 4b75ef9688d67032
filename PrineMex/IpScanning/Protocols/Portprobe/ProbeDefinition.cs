/*
 * Parses a one-line probe definition into address, port, protocol and payload bytes, and sends the
 * payload over UDP or TCP to return the first answer as UTF-8 text. Parsing happens once in the
 * constructor, and each Probe call opens a new socket. Timeouts, socket and I/O failures all end
 * in a null result rather than an exception.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace PrineMex.IpScanning.Protocols.Portprobe
{
    /// <summary>
    /// One probe of a port, written as "address port UDP|TCP name hexpayload": sends the payload
    /// and reads the answer (3 seconds at most).
    /// </summary>
    public class ProbeDefinition
    {
        private const int TimeoutMilliseconds = 3000;
        private readonly string address;
        private readonly int port;
        private readonly bool udp;
        private readonly byte[] payload;

        public ProbeDefinition(string definition)
        {
            // Runs of spaces count as one separator, and parts beyond the fifth are ignored.
            string[] parts = definition.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length < 5)
            {
                throw new FormatException("A probe is \"address port UDP|TCP name hexpayload\": " + definition);
            }

            this.address = parts[0];
            // A port that is not an integer makes int.Parse throw, so a bad definition fails at
            // construction.
            this.port = int.Parse(parts[1], CultureInfo.InvariantCulture);
            // Any protocol word other than UDP, in any case, means TCP.
            this.udp = string.Equals(parts[2], "UDP", StringComparison.OrdinalIgnoreCase);
            // The hex is read two digits at a time, so "0A1B" gives bytes 0x0A and 0x1B; an odd
            // trailing digit is dropped and a non-hex pair throws.
            this.payload = Enumerable.Range(0, parts[4].Length / 2).Select(i => byte.Parse(parts[4].Substring(i * 2, 2), NumberStyles.HexNumber)).ToArray();
        }

        public enum OutputType
        {
            Utf8String
        }

        /// <summary>
        /// The answer, or null when none came.
        /// </summary>
        public string Probe(OutputType outputType)
        {
            // A null from either probe passes through, and an empty answer becomes an empty
            // string.
            byte[] answer = this.udp ? this.ProbeUdp() : this.ProbeTcp();
            return answer == null ? null : Encoding.UTF8.GetString(answer);
        }

        private byte[] ProbeUdp()
        {
            using (var client = new UdpClient())
            {
                // With this timeout, Receive throws SocketException after 3 seconds without a
                // datagram, which the catch turns into null.
                client.Client.ReceiveTimeout = TimeoutMilliseconds;
                try
                {
                    client.Send(this.payload, this.payload.Length, this.address, this.port);
                    var from = new IPEndPoint(IPAddress.Any, 0);
                    // The first datagram received is returned, whichever endpoint sent it.
                    return client.Receive(ref from);
                }
                catch (SocketException)
                {
                    return null;
                }
            }
        }

        private byte[] ProbeTcp()
        {
            try
            {
                using (var client = new TcpClient())
                {
                    // A connect still pending after 3 seconds means no answer; a refused connect
                    // surfaces from Wait as AggregateException.
                    if (!client.ConnectAsync(this.address, this.port).Wait(TimeoutMilliseconds))
                    {
                        return null;
                    }

                    var stream = client.GetStream();
                    stream.ReadTimeout = TimeoutMilliseconds;
                    stream.Write(this.payload, 0, this.payload.Length);
                    var buffer = new byte[8192];
                    // A peer that closes without sending makes Read return 0, giving an empty
                    // array rather than null; only the first chunk of up to 8192 bytes is kept.
                    int read = stream.Read(buffer, 0, buffer.Length);
                    return buffer.Take(read).ToArray();
                }
            }
            catch (Exception ex) when (ex is SocketException || ex is System.IO.IOException || ex is AggregateException)
            {
                return null;
            }
        }
    }
}
