using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using PrineMex.Utilities.BaseClasses;
using Xunit;

namespace Tests.Service
{
    public class HardwareScannersTests
    {
        [Fact]
        public void ThisMachineAnswersThePingAndHasNoArpEntryForItsLoopback()
        {
            // The second argument is the timeout; when the ping is answered, the out value holds a
            // positive TTL.
            Assert.True(HardwareScanners.PingHost("127.0.0.1", 2, out var ttl));
            Assert.True(ttl > 0);

            // The loopback address has no ARP entry, so the result is an empty string and the
            // not-found flag is set.
            Assert.Equal(string.Empty, HardwareScanners.SendArp(IPAddress.Loopback, out var notFound, 1, true));
            Assert.True(notFound);
        }

        // The endpoint mapper of this machine is played by a listener on 127.0.0.1:135 that
        // answers with the packet type given.
        [Theory]
        [InlineData(12, true)]
        [InlineData(13, false)]
        public void RpcProbeWantsABindAck(byte answerType, bool expected)
        {
            var listener = new TcpListener(IPAddress.Loopback, 135);
            listener.Start();
            try
            {
                var server = Task.Run(() =>
                {
                    using (var client = listener.AcceptTcpClient())
                    {
                        var stream = client.GetStream();
                        var bind = new byte[72];
                        var read = 0;
                        // Read can return fewer bytes than asked, so the loop keeps reading until
                        // all 72 bytes have arrived.
                        while (read < bind.Length)
                        {
                            read += stream.Read(bind, read, bind.Length - read);
                        }
                        var answer = new byte[] { 5, 0, answerType, 3, 0x10, 0, 0, 0, 16, 0, 0, 0, 1, 0, 0, 0 };
                        stream.Write(answer, 0, answer.Length);
                        return bind;
                    }
                });

                // The probe returns true for answer type 12 and false for 13, as the inline data
                // pairs them.
                Assert.Equal(expected, HardwareScanners.ProbeRpc("127.0.0.1"));
                // Waiting at most five seconds keeps a server that never got a connection from
                // hanging the test; Result then holds the bytes the probe sent.
                Assert.True(server.Wait(5000));
                Assert.Equal(new byte[] { 5, 0, 11, 3, 0x10, 0, 0, 0, 72, 0 }, server.Result.Take(10));
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
