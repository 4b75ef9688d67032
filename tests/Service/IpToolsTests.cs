using PrineMex.Utilities.IpAddresses;
using Xunit;

namespace Tests.Service
{
    public class IpToolsTests
    {
        [Theory]
        [InlineData("10.1.2.3", true, false)]
        [InlineData("172.16.0.1", true, false)]
        [InlineData("172.32.0.1", false, true)]
        [InlineData("192.168.1.1", true, false)]
        [InlineData("127.0.0.1", false, false)]
        [InlineData("169.254.3.4", false, false)]
        [InlineData("8.8.8.8", false, true)]
        [InlineData("not an ip", false, false)]
        public void PrivateAndPublicRanges(string ip, bool isPrivate, bool isPublic)
        {
            Assert.Equal(isPrivate, IpTools.IsPrivateIp(ip));
            Assert.Equal(isPublic, IpTools.IsPublicIp(ip));
        }

        [Fact]
        public void IpNumberOrNull()
        {
            // 192·16777216 + 168·65536 + 1·256 + 1 = 3232235777, while an IPv6 address such as
            // fe80::1 gives null instead of a number.
            Assert.Equal(3232235777L, IpTools.IPtoIPnumeric("192.168.1.1"));
            Assert.Null(IpTools.IPtoIPnumeric("fe80::1"));
        }
    }
}
