/*
 * Converts and checks the text forms of network settings used by the menu pages. Dotted IPv4
 * addresses are switched between the zero-padded three-digit screen form and the plain form. An
 * address is accepted only if it parses and is neither the loopback nor a multicast address, and
 * an MTU must lie in 576 to 1500. Each string method catches its own exceptions and turns them
 * into a null or bool result instead of throwing.
 */
using System;
using System.Net;
using QUALETRO.Types;
using QUALETRO.Device.Remoting.Utils;
using ServiceStack.Host;
using System.Net.Mail;

namespace QUALETRO.Device.Menu_Pages
{
    public class NetworkSettingsHelper
    {
        private const int MinMtu = 576;
        private const int MaxMtu = 1500;
        private const int DefaultMTU = 1500;

        public static string AddLeadingZerosInIPAddress(string addressWithoutZeros)
        {
            try
            {
                var ipSplit = addressWithoutZeros.Split('.');
                // add leading zeros --> "22.1.2.3"
                for (int i = 0; i < ipSplit.Length; i++)
                {
                    ipSplit[i] = ipSplit[i].PadLeft(3, '0');
                }

                // Joins only the first four parts. Fewer than four throws
                // IndexOutOfRangeException, which the catch turns into null, as it does for a null
                // argument.
                var ip = ipSplit[0] + "." + ipSplit[1] + "." + ipSplit[2] + "." + ipSplit[3];
                return ip;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static string RemoveLeadingZeros(string ip)
        {
            try
            {
                // remove leading zeros -> "022.001.002.003"
                var ipSplit = ip.Split('.');
                if (ipSplit.Length != 4)
                {
                    return null;
                }
                return int.Parse(ipSplit[0]).ToString() + "." +
                       int.Parse(ipSplit[1]).ToString() + "." +
                       int.Parse(ipSplit[2]).ToString() + "." +
                       int.Parse(ipSplit[3]).ToString();
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static bool IsValidIPAddress(string addressToValidate)
        {
            try
            {
                // The padded screen form is normalized first so that the loopback comparison and
                // the multicast check see plain text. Each rejection below is raised as an
                // exception so that the single catch returns false.
                string ip = RemoveLeadingZeros(addressToValidate.Trim());
                if (String.IsNullOrEmpty(ip) == true)
                {
                    throw new ArgumentException();
                }

                IPAddress inputIP;
                if(IPAddress.TryParse(ip, out inputIP) == true)
                {
                    // Reject the loopback IP
                    if (ip == IPAddress.Loopback.ToString())
                    {
                        throw new ArgumentException();
                    }

                    // Reject multicast IPs
                    if (IsMulticastIPv4Address(ip) == true)
                    {
                        throw new MulticastNotSupportedException();
                    }
                }
                else
                {
                    throw new ArgumentException();
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        public static bool IsMulticastIPv4Address(string addressToValidate)
        {
            try
            {
                int indx = addressToValidate.IndexOf('.');
                // A missing dot (-1) or a leading dot (0) leaves no first field to parse, and both
                // end in the catch, which returns true.
                if (indx <= 0)
                {
                    throw new ArgumentException();
                }

                string firstField = addressToValidate.Substring(0, indx);
                int firstNum = int.Parse(firstField);
                // Shifting out the low four bits leaves 0xE for first octets 224 to 239; for
                // example, 239 >> 4 = 14. A match is signalled by an exception so that it shares
                // the catch's true result.
                if ((firstNum >> 4) == 0xE)
                {
                    throw new MulticastNotSupportedException();
                }
            }
            catch (Exception)
            {
                return true;
            }

            return false;
        }

        public static bool IsValidMTU(int mtu)
        {
            // Bounds are inclusive: 576 and 1500 pass, while 575 and 1501 fail.
            if (mtu < MinMtu || mtu > MaxMtu)
            {
                return false;
            }

            return true;
        }
    }
}
