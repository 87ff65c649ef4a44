/*
 * Unit tests pinning the behaviour of the static NetworkSettingsHelper functions on dotted IPv4
 * strings. Stripping leading zeros and padding each part to three digits are each checked both
 * ways, and both must return null for a string without dots. IsValidIPAddress must accept both
 * forms, reject loopback and reject parts above 255, while IsMulticastIPv4Address recognizes a
 * multicast address.
 */
using QUALETRO.Device.Menu_Pages;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace MenuTest
{
    [TestClass]
    public class IPHelperTest
    {
        [TestMethod]
        public void TestRemovingZerosValidIPWithLeadingZeros()
        {
            // Arrange
            string ip = "001.010.100.000";

            // Act
            string result = NetworkSettingsHelper.RemoveLeadingZeros(ip);

            // Assert
            Assert.IsNotNull(result);
            // Each part loses its leading zeros, but an all-zero part "000" must become "0", not
            // an empty string.
            Assert.AreEqual(result, "1.10.100.0");
        }

        [TestMethod]
        public void TestRemovingZerosValidIPWithoutZeros()
        {
            // Arrange
            string ip = "192.168.156.123";

            // Act
            string result = NetworkSettingsHelper.RemoveLeadingZeros(ip);

            // Assert
            Assert.IsNotNull(result);
            // An address whose parts already have no leading zeros is returned unchanged.
            Assert.AreEqual(result, "192.168.156.123");
        }

        [TestMethod]
        public void TestRemovingZerosValidIPWithoutLeadingZeros()
        {
            // Arrange
            string ip = "192.168.0.1";

            // Act
            string result = NetworkSettingsHelper.RemoveLeadingZeros(ip);

            // Assert
            Assert.IsNotNull(result);
            // A single "0" part is kept as "0".
            Assert.AreEqual(result, "192.168.0.1");
        }

        /// <summary>
        /// A string with no dots is not an address, and the helper must return null rather than
        /// throw.
        /// </summary>
        [TestMethod]
        public void TestRemoveLeadingZerosInvalidIP()
        {
            // Arrange
            string ip = "192168156123";

            // Act
            string result = NetworkSettingsHelper.RemoveLeadingZeros(ip);

            // Assert
            Assert.IsNull(result);
        }

        [TestMethod]
        public void TestAddingZerosValidIPWithLeadingZeros()
        {
            // Arrange
            string ip = "001.010.100.000";

            // Act
            string result = NetworkSettingsHelper.AddLeadingZerosInIPAddress(ip);

            // Assert
            Assert.IsNotNull(result);
            // Parts that already have three digits are left as they are.
            Assert.AreEqual(result, "001.010.100.000");
        }

        [TestMethod]
        public void TestAddingZerosValidIPWithoutZeros()
        {
            // Arrange
            string ip = "192.168.156.123";

            // Act
            string result = NetworkSettingsHelper.AddLeadingZerosInIPAddress(ip);

            // Assert
            Assert.IsNotNull(result);
            Assert.AreEqual(result, "192.168.156.123");
        }

        [TestMethod]
        public void TestAddingZerosValidIPWithoutLeadingZeros()
        {
            // Arrange
            string ip = "192.168.0.1";

            // Act
            string result = NetworkSettingsHelper.AddLeadingZerosInIPAddress(ip);

            // Assert
            Assert.IsNotNull(result);
            // Each part is padded to three digits, so "0" becomes "000" and "1" becomes "001".
            Assert.AreEqual(result, "192.168.000.001");
        }
        
        /// <summary>
        /// As with removal, input without dotted parts yields null.
        /// </summary>
        [TestMethod]
        public void TestAddingLeadingZerosInvalidIP()
        {
            // Arrange
            string ip = "192168156123";

            // Act
            string result = NetworkSettingsHelper.AddLeadingZerosInIPAddress(ip);

            // Assert
            Assert.IsNull(result);
        }

        [TestMethod]
        public void TestValidIPAddressWithoutLeadingZeros()
        {
            // Arrange
            string ip = "192.168.0.1";

            // Act
            bool result = NetworkSettingsHelper.IsValidIPAddress(ip);

            // Assert
            Assert.IsTrue(result);
        }

        /// <summary>
        /// Leading zeros are accepted, so callers need not strip them before validating.
        /// </summary>
        [TestMethod]
        public void TestValidIPAddressWithLeadingZeros()
        {
            // Arrange
            string ip = "001.010.100.000";

            // Act
            bool result = NetworkSettingsHelper.IsValidIPAddress(ip);

            // Assert
            Assert.IsTrue(result);
        }

        /// <summary>
        /// Loopback is well formed but must still be rejected as a device address.
        /// </summary>
        [TestMethod]
        public void TestLocalhost()
        {
            // Arrange
            string ip = "127.0.0.1";

            // Act
            bool result = NetworkSettingsHelper.IsValidIPAddress(ip);

            // Assert
            Assert.IsFalse(result);
        }

        /// <summary>
        /// A first part of 225 lies in the IPv4 multicast range of 224 to 239.
        /// </summary>
        [TestMethod]
        public void TestMulticastAddress()
        {
            // Arrange
            string ip = "225.0.0.0";

            // Act
            bool result = NetworkSettingsHelper.IsMulticastIPv4Address(ip);

            // Assert
            Assert.IsTrue(result);
        }

        /// <summary>
        /// A part of 999 exceeds 255, so the address is rejected even though its shape is correct.
        /// </summary>
        [TestMethod]
        public void TestOutOfRangeIPAddress()
        {
            // Arrange
            string ip = "999.0.0.1";

            // Act
            bool result = NetworkSettingsHelper.IsValidIPAddress(ip);

            // Assert
            Assert.IsFalse(result);
        }
    }
}
