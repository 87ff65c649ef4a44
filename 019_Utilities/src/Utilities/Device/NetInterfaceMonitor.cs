using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Utilities.Device
{
    /// <summary>
    /// One IPv4 address that appeared on ("ADD") or left ("DELETE") an interface.
    /// </summary>
    public class IPChangedEventArgs : EventArgs
    {
        public IPChangedEventArgs(string operation, string interfaceName, string ipAddress)
        {
            Operation = operation;
            InterfaceName = interfaceName;
            IPAddress = ipAddress;
        }

        public string Operation { get; private set; }

        public string InterfaceName { get; private set; }

        public string IPAddress { get; private set; }

        public override string ToString()
        {
            return $"{nameof(IPChangedEventArgs)}: {nameof(Operation)}={Operation} | {nameof(InterfaceName)}={InterfaceName} | {nameof(IPAddress)}={IPAddress}";
        }
    }

    /// <summary>
    /// Raises IPChanged for every IPv4 address that is added to or removed from a network
    /// interface, from its creation until Stop.
    /// </summary>
    public class NetInterfaceMonitor
    {
        private readonly object sync = new object();
        private HashSet<(string InterfaceName, string Address)> knownAddresses;

        public event EventHandler<IPChangedEventArgs> IPChanged;

        public NetInterfaceMonitor()
        {
            knownAddresses = ReadAddresses();
            NetworkChange.NetworkAddressChanged += OnNetworkAddressChanged;
        }

        public void Stop()
        {
            NetworkChange.NetworkAddressChanged -= OnNetworkAddressChanged;
        }

        private void OnNetworkAddressChanged(object sender, EventArgs e)
        {
            var changes = new List<IPChangedEventArgs>();
            lock (sync)
            {
                var currentAddresses = ReadAddresses();
                changes.AddRange(knownAddresses.Except(currentAddresses).Select(a => new IPChangedEventArgs("DELETE", a.InterfaceName, a.Address)));
                changes.AddRange(currentAddresses.Except(knownAddresses).Select(a => new IPChangedEventArgs("ADD", a.InterfaceName, a.Address)));
                knownAddresses = currentAddresses;
            }

            foreach (var change in changes)
                IPChanged?.Invoke(this, change);
        }

        private static HashSet<(string InterfaceName, string Address)> ReadAddresses()
        {
            return new HashSet<(string, string)>(NetworkInterface.GetAllNetworkInterfaces()
                .SelectMany(adapter => adapter.GetIPProperties().UnicastAddresses
                    .Where(unicast => unicast.Address.AddressFamily == AddressFamily.InterNetwork)
                    .Select(unicast => (adapter.Name, unicast.Address.ToString()))));
        }
    }
}
