using System.Net;
using Utilities.Internal.Shared;
using Xunit;

namespace Utilities.Tests
{
    public class IPAddressHelperTests
    {
        [Fact]
        public void SubnetAndBroadcastAddressesComeFromTheMask()
        {
            IPAddress address = IPAddress.Parse("192.168.10.77");
            IPAddress mask = IPAddress.Parse("255.255.252.0");

            Assert.Equal(IPAddress.Parse("192.168.8.0"), address.GetNetworkAddress(mask));
            Assert.Equal(IPAddress.Parse("192.168.11.255"), address.GetBroadcastAddress(mask));
            Assert.True(IPAddress.Parse("192.168.9.1").IsInSameSubnet(address, mask));
            Assert.False(IPAddress.Parse("192.168.12.1").IsInSameSubnet(address, mask));
            // IPv6 is not handled.
            Assert.Null(IPAddress.IPv6Loopback.GetBroadcastAddress(mask));
            Assert.False(IPAddress.IPv6Loopback.IsInSameSubnet(address, mask));
        }

        [Theory]
        [InlineData("10.0.0.1", true)]
        [InlineData("255.255.255.255", true)]
        [InlineData("0.1.2.3", false)]
        [InlineData("10.0.0.256", false)]
        [InlineData("10.0.0", false)]
        [InlineData("10.0.0.x", false)]
        [InlineData("", false)]
        public void DecentIPv4AddressesHaveFourPartsFrom0To255AndDoNotStartWithZero(string address, bool isDecent)
        {
            Assert.Equal(isDecent, IPAddressHelper.IsDecentIPv4Address(address));
        }

        [Fact]
        public void AMulticastAddressIs239WithTheDeviceIdAndTheLowPartsOfTheLocalAddress()
        {
            var bytes = new byte[4];
            Assert.True(MulticastHelper.GenerateMultiCastAddressBytes(7, ref bytes));

            Assert.Equal(239, bytes[3]);
            Assert.Equal(7, bytes[2]);
            byte[] local = IPAddressHelper.LocalIP?.GetAddressBytes();
            if (local != null)
            {
                Assert.Equal(local[3], bytes[0]);
                Assert.Equal(local[2], bytes[1]);
            }

            Assert.False(MulticastHelper.GenerateMultiCastAddressBytes(256, ref bytes));
            var tooShort = new byte[3];
            Assert.False(MulticastHelper.GenerateMultiCastAddressBytes(7, ref tooShort));
        }
    }
}
