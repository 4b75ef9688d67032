/*
 * Checks Telnet.GetTelnetBanner against a one-shot server on a free loopback port. The server
 * opens with two option requests and a subnegotiation, then text. The banner must be only the
 * text, and the client must answer each request with a refusal.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using PrineMex.IpScanning.Protocols;
using PrineMex.Logging;
using Xunit;

namespace Tests.Service
{
    public class TelnetTests
    {
        [Fact]
        public void BannerWithoutOptionsAndTheOptionsRefused()
        {
            // Port 0 lets the system pick a free port, which is read back after Start.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                var port = ((IPEndPoint)listener.LocalEndpoint).Port;
                var server = Task.Run(() =>
                {
                    using (var client = listener.AcceptTcpClient())
                    {
                        var stream = client.GetStream();
                        // DO ECHO, WILL SUPPRESS-GO-AHEAD, a terminal-type subnegotiation, then text
                        var greeting = new byte[] { 255, 253, 1, 255, 251, 3, 255, 250, 24, 1, 255, 240 }
                            .Concat(System.Text.Encoding.ASCII.GetBytes("Switch A\r\nlogin: ")).ToArray();
                        stream.Write(greeting, 0, greeting.Length);
                        // Reads exactly six bytes: the two three-byte refusals the client must
                        // send.
                        var answer = new byte[6];
                        var read = 0;
                        while (read < answer.Length)
                        {
                            read += stream.Read(answer, read, answer.Length - read);
                        }
                        return answer;
                    }
                });

                var banner = Telnet.GetTelnetBanner("127.0.0.1", port, LogSection.IPScan);

                // Option commands and the subnegotiation are stripped; the text stays whole, line
                // break and trailing space included.
                Assert.Equal("Switch A\r\nlogin: ", banner);
                Assert.True(server.Wait(5000));
                // Expects WONT in answer to DO ECHO and DONT in answer to WILL SUPPRESS-GO-AHEAD.
                Assert.Equal(new byte[] { 255, 252, 1, 255, 254, 3 }, server.Result);
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
