using QUALETRO.Device.Menu_Pages;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System;
using System.IO;

namespace MenuTest
{
    /// <summary>
    /// Reads lines of the form "serial:address,mask,gateway[,dns]:value" and picks the one that
    /// matches a given serial number.
    /// </summary>
    [TestClass]
    public class IPParserTest
    {
        /// <summary>
        /// Example with a single entry
        /// </summary>
        string singleEntryText = "CC09924:192.168.1.100,255.255.255.0,192.168.1.1,192.168.1.1:1000";

        /// <summary>
        /// Exmaple with a single entry having an invalid separator between values
        /// </summary>
        string singleEntryTextInvalidSeparator = "CC09924:192.168.1.100,255.255.255.0 192.168.1.1,192.168.1.1:1000";

        /// <summary>
        /// Exmaple with a single entry having an invalid separator between value
        /// </summary>
        string singleEntryTextInvalidSNSeparator = "CC09924,192.168.1.100,255.255.255.0:192.168.1.1,192.168.1.1:1000";

        /// <summary>
        /// Invalid entries having single string
        /// </summary>
        string bobocheEntry = "1212PatatePoil";

        /// <summary>
        /// Multiple entries needed to return the correct one
        /// </summary>
        string multipleEntries = "CC09925:192.168.1.100,255.255.255.0,192.168.1.1,192.168.1.1:1000\r\n\r\n1212PatatePoil\r\nCC09924:192.168.1.100,255.255.255.0,192.168.1.1,192.168.1.1:1000\r\n";

        /// <summary>
        /// Single entry without a DNS.
        /// </summary>
        string singleEntryWithoutDNS = "CC09924:192.168.1.100,255.255.255.0,192.168.1.1:1000";

        [TestMethod]
        public void TestParsingWithValidEntriesAndGoodSerialNumber()
        {
            // Arrange
            TextReader tr = new StringReader(singleEntryText);
            // The parser reads from any TextReader, so the tests pass strings in place of a file.
            IPParser sut = new IPParser(tr);

            // Act
            bool validEntry = sut.FindIPInformationBasedOnSerialNumber("CC09924");

            // Assert information is correct
            Assert.IsTrue(validEntry);

            // Filled by GetStaticIPAddresses through ref, in the order address, mask, gateway,
            // DNS, then the value after the last colon.
            string[] information = null;

            // Act
            validEntry = sut.GetStaticIPAddresses(ref information);

            // Assert information is correct
            Assert.IsTrue(validEntry);
            Assert.AreEqual(information[0], "192.168.1.100");
            Assert.AreEqual(information[1], "255.255.255.0");
            Assert.AreEqual(information[2], "192.168.1.1");
            // In this entry the DNS field holds the same address as the gateway, so this checks
            // the fourth field and not a default.
            Assert.AreEqual(information[3], "192.168.1.1"); // DNS should be same address
            Assert.AreEqual(information[4], "1000");
        }

        [TestMethod]
        public void TestParsingWithValidEntriesAndBadSerialNumber()
        {
            // Arrange
            TextReader tr = new StringReader(singleEntryText);
            // A serial that differs only in its last digit must not match, so the lookup is not a
            // prefix match.
            IPParser sut = new IPParser(tr);
            
            // Act
            bool validEntry = sut.FindIPInformationBasedOnSerialNumber("CC09925");

            // Assert information is correct
            Assert.IsFalse(validEntry);
        }

        [TestMethod]
        public void TestInvalidSingleString()
        {
            // Arrange
            TextReader tr = new StringReader(bobocheEntry);
            // A line with neither colons nor commas is rejected and does not throw.
            IPParser sut = new IPParser(tr);

            // Act
            bool validEntry = sut.FindIPInformationBasedOnSerialNumber("CC09924");

            // Assert information is correct, the expected result is not to find a valid entry
            Assert.IsFalse(validEntry);
        }

        [TestMethod]
        public void TestSingleEntryInvalidSeparator()
        {
            // Arrange
            TextReader tr = new StringReader(singleEntryTextInvalidSeparator);
            // A space where a comma is expected makes the whole entry invalid, even though the
            // serial number matches.
            IPParser sut = new IPParser(tr);

            // Act
            bool validEntry = sut.FindIPInformationBasedOnSerialNumber("CC09924");

            // Assert information is correct, the expected result is not to find a valid entry
            Assert.IsFalse(validEntry);
        }

        [TestMethod]
        public void TestSingleEntryInvalidSNSeparator()
        {
            // Arrange
            TextReader tr = new StringReader(singleEntryTextInvalidSNSeparator);
            // A comma after the serial number and a colon inside the address list are refused, so
            // separator positions are fixed.
            IPParser sut = new IPParser(tr);

            // Act
            bool validEntry = sut.FindIPInformationBasedOnSerialNumber("CC09924");

            // Assert information is correct, the expected result is not to find a valid entry
            Assert.IsFalse(validEntry);
        }

        [TestMethod]
        public void TestMultipleEntries()
        {
            // Arrange
            TextReader tr = new StringReader(multipleEntries);
            // The lookup keeps going past a non-matching entry, a blank line and a malformed line,
            // and still finds the later matching entry. CRLF line ends are accepted.
            IPParser sut = new IPParser(tr);

            // Act
            bool validEntry = sut.FindIPInformationBasedOnSerialNumber("CC09924");

            // Assert information is correct, the expected result is to find a valid entry
            Assert.IsTrue(validEntry);


        }

        [TestMethod]
        public void TestSingleEntryWithoutDNS()
        {
            // Arrange
            TextReader tr = new StringReader(singleEntryWithoutDNS);
            // The DNS field may be left out. The entry is still valid, with only address, mask and
            // gateway before the final colon.
            IPParser sut = new IPParser(tr);

            // Act
            bool validEntry = sut.FindIPInformationBasedOnSerialNumber("CC09924");

            // Assert information is correct
            Assert.IsTrue(validEntry);

            // A five-slot result is still expected when DNS is absent.
            string[] information = null;

            // Act
            validEntry = sut.GetStaticIPAddresses(ref information);

            // Assert information is correct
            Assert.IsTrue(validEntry);
            Assert.AreEqual(information[0], "192.168.1.100");
            Assert.AreEqual(information[1], "255.255.255.0");
            Assert.AreEqual(information[2], "192.168.1.1");
            // With no DNS in the text, the fourth slot is filled with the gateway address.
            Assert.AreEqual(information[3], "192.168.1.1"); // DNS should be same address
            Assert.AreEqual(information[4], "1000");
        }
    }
}
