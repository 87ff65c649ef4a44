using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Utilities.Device
{
    /// <summary>
    /// Reads and changes the network configuration through the connection manager's command line
    /// tool (connmanctl). An interface is named by its kernel name, e.g. "enp3s0".
    /// </summary>
    public static class DeviceNetworkSettings
    {
        private const string ConnectionManager = "connmanctl";

        // "  IPv4 = [ Method=dhcp, Address=10.0.0.2, Netmask=255.0.0.0 ]" or "  State = online"
        private static readonly Regex PropertyLine = new Regex(@"^\s+(?<name>[\w.]+) = (\[ (?<list>.*?) ?\]|(?<value>.*))$");

        public static List<DeviceNetworkInterface> GetNetworkInterfaces()
        {
            var interfaces = new List<DeviceNetworkInterface>();
            foreach (string line in Run("services").Split('\n'))
            {
                // "*AO Wired                ethernet_00aabbccddee_cable"
                string[] columns = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (columns.Length >= 2)
                    interfaces.Add(ReadService(columns[columns.Length - 1]));
            }

            return interfaces;
        }

        /// <summary>
        /// False when an address, the netmask or the gateway is missing or the change failed.
        /// </summary>
        public static bool SetStaticIP(string interfaceName, string address, string netmask, string gateway)
        {
            if (string.IsNullOrWhiteSpace(address) || string.IsNullOrWhiteSpace(netmask) || string.IsNullOrWhiteSpace(gateway))
                return false;
            return Configure(interfaceName, $"--ipv4 manual {address} {netmask} {gateway}");
        }

        public static bool SetDHCP(string interfaceName)
        {
            return Configure(interfaceName, "--ipv4 dhcp");
        }

        public static bool DisableIPv4(string interfaceName)
        {
            return Configure(interfaceName, "--ipv4 off");
        }

        public static bool SetStaticIPv6(string interfaceName, string address, uint prefixLength, string gateway)
        {
            if (string.IsNullOrWhiteSpace(address) || string.IsNullOrWhiteSpace(gateway))
                return false;
            return Configure(interfaceName, $"--ipv6 manual {address} {prefixLength} {gateway}");
        }

        public static bool SetIpv6DHCP(string interfaceName)
        {
            return Configure(interfaceName, "--ipv6 auto");
        }

        public static bool DisableIPv6(string interfaceName)
        {
            return Configure(interfaceName, "--ipv6 off");
        }

        /// <summary>
        /// Sets the space-separated DNS servers; an empty list clears them.
        /// </summary>
        public static bool SetDNSServerNames(string interfaceName, string nameServers)
        {
            return Configure(interfaceName, ("--nameservers " + nameServers).TrimEnd());
        }

        private static bool Configure(string interfaceName, string arguments)
        {
            var service = GetNetworkInterfaces().FirstOrDefault(i => i.Ethernet.Interface == interfaceName);
            return service != null
                && DeviceHelper.ExecuteProcess(ConnectionManager, $"config {service.ServiceName} {arguments}") == 0;
        }

        private static DeviceNetworkInterface ReadService(string serviceName)
        {
            var networkInterface = new DeviceNetworkInterface { ServiceName = serviceName };
            foreach (string line in Run("services " + serviceName).Split('\n'))
            {
                Match match = PropertyLine.Match(line.TrimEnd('\r'));
                if (!match.Success)
                    continue;

                string value = match.Groups["value"].Value.Trim();
                Dictionary<string, string> fields = ParseFields(match.Groups["list"].Value);
                string list = string.Join(" ", match.Groups["list"].Value.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries));
                switch (match.Groups["name"].Value)
                {
                    case "Type": networkInterface.InterfaceType = value; break;
                    case "State": networkInterface.InterfaceState = value; break;
                    case "AutoConnect": networkInterface.InterfaceAutoConnect = value == "True"; break;
                    case "Name": networkInterface.InterfaceName = value; break;
                    case "Ethernet":
                        networkInterface.Ethernet.Method = Field(fields, "Method");
                        networkInterface.Ethernet.Interface = Field(fields, "Interface");
                        networkInterface.Ethernet.Address = Field(fields, "Address");
                        networkInterface.Ethernet.MTU = Field(fields, "MTU");
                        break;
                    case "IPv4.Configuration":
                        networkInterface.IPV4.Method = Field(fields, "Method");
                        break;
                    case "IPv4":
                        networkInterface.IPV4.Address = Field(fields, "Address");
                        networkInterface.IPV4.Netmask = Field(fields, "Netmask");
                        networkInterface.IPV4.Gateway = Field(fields, "Gateway");
                        break;
                    case "IPv6.Configuration":
                        networkInterface.IPV6.Method = Field(fields, "Method");
                        networkInterface.IPV6.Privacy = Field(fields, "Privacy");
                        break;
                    case "IPv6":
                        networkInterface.IPV6.Address = Field(fields, "Address");
                        networkInterface.IPV6.PrefixLength = Field(fields, "PrefixLength");
                        networkInterface.IPV6.Gateway = Field(fields, "Gateway");
                        break;
                    case "Proxy":
                        networkInterface.Proxy.Method = Field(fields, "Method");
                        networkInterface.Proxy.URL = Field(fields, "URL");
                        break;
                    case "Timeservers": networkInterface.Timeserversettings.Timeservers = list; break;
                    case "Domains": networkInterface.Domainsettings.Domains = list; break;
                    case "Nameservers": networkInterface.Nameserversettings.Nameservers = list; break;
                }
            }

            return networkInterface;
        }

        private static Dictionary<string, string> ParseFields(string list)
        {
            return list.Split(new[] { ", " }, StringSplitOptions.RemoveEmptyEntries)
                .Select(field => field.Split(new[] { '=' }, 2))
                .Where(pair => pair.Length == 2)
                .GroupBy(pair => pair[0].Trim())
                .ToDictionary(group => group.Key, group => group.First()[1].Trim());
        }

        private static string Field(Dictionary<string, string> fields, string name)
        {
            return fields.TryGetValue(name, out string value) ? value : string.Empty;
        }

        private static string Run(string arguments)
        {
            int exitCode = DeviceHelper.ExecuteProcess(ConnectionManager, arguments, ProcessStartType.Synchronous,
                out string output, true, out string error);
            if (exitCode != 0)
                throw new ExternalProcessException(ConnectionManager, arguments, exitCode, error);
            return output;
        }
    }
}
