/*
 * Immutable event data for an interface IP change. It carries the operation, interface name and
 * address as strings, set only through the constructor, and ToString renders them as name=value
 * pairs separated by " | ".
 */
using System;

namespace CommandCenter.Data
{
    public class IPChangedEventArgs : EventArgs
    {
        public override string ToString()
        {
            return $"{nameof(IPChangedEventArgs)}: {nameof(this.Operation)}={this.Operation} | {nameof(this.InterfaceName)}={this.InterfaceName} | {nameof(this.IPAddress)}={this.IPAddress}";
        }

        public IPChangedEventArgs(string operation, string interfaceName, string ipAddress)
        {
            this.Operation = operation;
            this.InterfaceName = interfaceName;
            this.IPAddress = ipAddress;
        }

        public string Operation { get; private set; }

        public string InterfaceName { get; private set; }

        public string IPAddress { get; private set; }
    }
}
