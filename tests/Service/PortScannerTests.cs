/*
 * Tests PortScanner against a loopback listener that sends an FTP-style greeting to each
 * connection and then closes it, and against a port found free just before the test. It checks
 * open and closed detection, the list of checked open ports, and how the banner is read from each
 * port.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using PrineMex.Utilities.IpScanning;
using Xunit;

namespace Tests.Service
{
    public class PortScannerTests
    {
        /// <summary>
        /// Binding port 0 lets the OS choose a free port; stopping the listener leaves that port
        /// closed for the test, though another process could take it in the meantime.
        /// </summary>
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void OpenAndClosedPortsAndTheServiceGreeting()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                var open = ((IPEndPoint)listener.LocalEndpoint).Port;
                var closed = FreePort();
                // The accept loop never exits on its own; listener.Stop in the finally block ends
                // it. Each client gets the greeting and is then disposed.
                var greeter = Task.Run(async () =>
                {
                    while (true)
                    {
                        using (var client = await listener.AcceptTcpClientAsync())
                        {
                            var greeting = Encoding.ASCII.GetBytes("220 ftp ready\r\n");
                            client.GetStream().Write(greeting, 0, greeting.Length);
                        }
                    }
                });
                var scanner = new PortScanner("127.0.0.1", 1);

                scanner.ScanOpenPortTCP(new[] { open, closed });

                Assert.True(scanner.CheckOpenPortTcp(open));
                Assert.False(scanner.CheckOpenPortTcp(closed));
                Assert.Equal(new[] { open }, scanner.GetCheckedOpenPorts());
                Assert.Equal("220 ftp ready\r\n", scanner.GetPortHeader("127.0.0.1", open, null));
                // A non-null header passed in is returned as it is, without the port being read
                // again.
                Assert.Equal("read before", scanner.GetPortHeader("127.0.0.1", open, "read before"));
                // A port that refuses connections gives an empty string, not null.
                Assert.Equal(string.Empty, scanner.GetPortHeader("127.0.0.1", closed, null));
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
