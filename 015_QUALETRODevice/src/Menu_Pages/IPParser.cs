/*
 * Finds the network settings for one board in a text source. Each line is read as "serial :
 * address list : optional MTU". The address list holds the IP, subnet and gateway, plus an
 * optional DNS server, separated by commas. FindIPInformationBasedOnSerialNumber stores the values
 * from the first matching line that passes validation, and it closes the reader in its finally
 * block. GetStaticIPAddresses then returns those stored values, so it only succeeds after a search
 * has found a match.
 */
using System.IO;
using System;

namespace QUALETRO.Device.Menu_Pages
{
    public class IPParser
    {
        #region private data members
        private readonly TextReader reader = null;
        private string ipAddress = null;
        private string subnetAddress = null;
        private string gatewayAddress = null;
        private string dnsAddresses = null;
        /// <summary>
        /// Stays 0 unless the matching line carries an MTU field that parses and passes IsValidMTU,
        /// so GetStaticIPAddresses then reports "0".
        /// </summary>
        private int mtu;
        #endregion

        #region constructors
        public IPParser(TextReader textReader)
        {
            reader = textReader;
        }
        #endregion

        #region public methods
        public bool FindIPInformationBasedOnSerialNumber(string boardSerialNumber)
        {
            try
            {
                string line = reader.ReadLine();
                while (line != null)
                {
                    if (line.Contains(":"))
                    {
                        string[] tokens = line.Split(':');

                        // The key is everything before the first colon, trimmed and compared
                        // exactly, so "SN1 " matches "SN1" but "sn1" does not.
                        if (tokens[0].Trim() == boardSerialNumber)
                        {
                            string[] ipTokens = tokens[1].Split(',');
                            if (ipTokens.Length == 4 || ipTokens.Length == 3) // IP Addresses, subnet, gateway, DNS[optional]
                            {
                                bool validIp = true;

                                foreach (string token in ipTokens)
                                {
                                    // One bad address rejects the whole line. The loop then goes
                                    // on reading, so a later line with the same serial can still
                                    // match.
                                    if (!NetworkSettingsHelper.IsValidIPAddress(token.Trim()))
                                        validIp = false;
                                }

                                if (validIp)
                                {
                                    ipAddress = ipTokens[0].Trim();
                                    subnetAddress = ipTokens[1].Trim();
                                    gatewayAddress = ipTokens[2].Trim();
                                    if(ipTokens.Length == 4)
                                        dnsAddresses = ipTokens[3].Trim();
                                    // A missing, non-numeric or out-of-range MTU does not reject
                                    // the line; the addresses are still kept and the method still
                                    // returns true.
                                    if (tokens.Length >= 3) // check if there is a mtu value
                                    {
                                        int value = 0;
                                        if (int.TryParse(tokens[2].Trim(), out value))
                                        {
                                            if (NetworkSettingsHelper.IsValidMTU(value))
                                            {
                                                mtu = value;
                                            }
                                        }
                                    }

                                    return true;
                                }
                            }
                        }

                    }

                    line = reader.ReadLine();
                }

                return false;
            }
            catch (Exception)
            {
                // Any exception during reading or parsing is reported the same way as a serial
                // that is not found.
                return false;
            }
            finally
            {
                // The reader is closed even on success, so the same parser cannot read its input a
                // second time.
                reader.Close();
            }
        }

        public bool GetStaticIPAddresses(ref string[] ipInfo)
        {
            // All three required addresses come only from a successful
            // FindIPInformationBasedOnSerialNumber, so this returns false before such a search.
            if ((String.IsNullOrEmpty(ipAddress) || String.IsNullOrEmpty(subnetAddress) || String.IsNullOrEmpty(gatewayAddress)))
            {
                return false;
            }
            else
            {
                // With no DNS given, the gateway is used as the DNS server, and this is also
                // written back into the field.
                if (String.IsNullOrEmpty(dnsAddresses))
                    dnsAddresses = gatewayAddress;
                ipInfo = new string[] { ipAddress, subnetAddress, gatewayAddress, dnsAddresses, mtu.ToString() };
                return true;
            }
        }

        #endregion Public methods
    }
}
