using System.Net;
using PrineMex.Utilities.BaseClasses;
using Xunit;

namespace Tests.Service
{
    public class HardwareScannersTests
    {
        [Fact]
        public void ThisMachineAnswersThePingAndHasNoArpEntryForItsLoopback()
        {
            Assert.True(HardwareScanners.PingHost("127.0.0.1", 2, out var ttl));
            Assert.True(ttl > 0);

            Assert.Equal(string.Empty, HardwareScanners.SendArp(IPAddress.Loopback, out var notFound, 1, true));
            Assert.True(notFound);
        }
    }
}
