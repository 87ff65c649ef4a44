using System;
using System.Runtime.Serialization;
using System.Text;

#nullable enable

namespace QUALETRO.Types
{
    //IMPORTANT:
    // MetaNative Service needs to replicate this object in QUALETRO-Preview on the web GUI Backend. We need a mirror class for Rest API export.
    // DO NOT break the data structure
    /// <summary>
    /// RS-232 Definition List Entry
    /// </summary>
    [Serializable]
    [DataContract]
    public class Rs232Settings : IEquatable<Rs232Settings>, IDeepCloneable
    {
        #region constructors
        /// <summary>Default constructor</summary>
        public Rs232Settings()
        {
            // TargetUnitAddress starts empty rather than null, so a default instance compares,
            // hashes and prints a string.
            Enable = false;
            TargetUnitAddress = string.Empty;

            // The default serial link is 115200 baud, 8 data bits, no parity, 1 stop bit and no
            // flow control.
            BaudRate = RS232BaudRate.Baud115200;
            Parity = RS232ParityCheck.UseNone;
            DataBits = RS232DataBits.Use8;
            StopBits = RS232StopBits.Use1;
            FlowControl = RS232FlowControl.UseNone;

            Mode = RS232Mode.Conduit;

            // The TCP side defaults to client mode on port 11999.
            TcpMode = RS232TcpMode.Client;
            TcpPort = 11999;
        }
        #endregion

        #region fields

        #endregion

        #region properties
        /// <summary>Whether or not this definition list item should be enabled</summary>
        [DataMember]
        public bool Enable { get; set; }

        /// <summary>Bit rate to use for this connection</summary>
        [DataMember]
        public RS232BaudRate BaudRate { get; set; }

        /// <summary>Parity bit to use for this connection</summary>
        [DataMember]
        public RS232ParityCheck Parity { get; set; }

        /// <summary>Data bits to use for this connection</summary>
        [DataMember]
        public RS232DataBits DataBits { get; set; }

        /// <summary>Stop bits to use for this connection</summary>
        [DataMember]
        public RS232StopBits StopBits { get; set; }

        /// <summary>Flow control to use for this connection</summary>
        [DataMember]
        public RS232FlowControl FlowControl { get; set; }

        /// <summary>TCP only - The target IP Address to bind to or the Destination IP Address depending on Mode</summary>
        [DataMember]
        public string TargetUnitAddress { get; set; }

        /// <summary>If this conduit is for data passthru to a connected device or if it is a simple terminal.</summary>
        [DataMember]
        public RS232Mode Mode { get; set; }
        
        /// <summary>Wether the rs232 connection functions as a TCP server or client</summary>
        [DataMember]
        public RS232TcpMode TcpMode { get; set; }

        /// <summary>Port value to set for the TCP connection</summary>
        [DataMember]
        public int TcpPort { get; set; }
        #endregion fields

        #region Equality operators and methods

        /// <inheritdoc />
        public static bool operator ==(Rs232Settings? left,
                                    Rs232Settings? right)
        {
            if (ReferenceEquals(left, right)) return true;
            if (ReferenceEquals(left, null)) return false;
            if (ReferenceEquals(right, null)) return false;
            return left.Equals(right);
        }

        /// <inheritdoc />
        public static bool operator !=(Rs232Settings? left,
                                    Rs232Settings? right)
        {
            return !(left == right);
        }

        /// <inheritdoc />
        public override bool Equals(object? obj)
        {
            return Equals(obj as Rs232Settings);
        }

        /// <inheritdoc />
        public bool Equals(Rs232Settings? other)
        {
            // Check whether the compared object is null.
            if (ReferenceEquals(other, null)) return false;
            // Check whether the compared object references the same data.
            if (ReferenceEquals(this, other)) return true;
            // Check whether the objects' runtime types are exactly the same
            if (GetType() != other.GetType()) return false;

            // Check whether the objects' properties are equal
            var result = Enable == other.Enable
                         && TargetUnitAddress == other.TargetUnitAddress 
                         && BaudRate == other.BaudRate
                         && Parity == other.Parity
                         && DataBits == other.DataBits
                         && StopBits == other.StopBits
                         && FlowControl == other.FlowControl
                         && Mode == other.Mode
                         && TcpMode == other.TcpMode
                         && TcpPort == other.TcpPort;

            return result;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // The hash folds in the same ten settings that Equals compares, each by shifting left
            // two, ORing in hashCode >> 30 and adding. A setting added to Equals needs a matching
            // step here. Example: Enable false gives 0, so for a non-null address the next value
            // is just the address hash.
            int hashCode = Enable.GetHashCode();
            hashCode = (hashCode << 2 | hashCode >> 30) + TargetUnitAddress?.GetHashCode() ?? 0;
            hashCode = (hashCode << 2 | hashCode >> 30) + BaudRate.GetHashCode();
            hashCode = (hashCode << 2 | hashCode >> 30) + Parity.GetHashCode();
            hashCode = (hashCode << 2 | hashCode >> 30) + DataBits.GetHashCode();
            hashCode = (hashCode << 2 | hashCode >> 30) + StopBits.GetHashCode();
            hashCode = (hashCode << 2 | hashCode >> 30) + FlowControl.GetHashCode();
            hashCode = (hashCode << 2 | hashCode >> 30) + Mode.GetHashCode();
            hashCode = (hashCode << 2 | hashCode >> 30) + TcpMode.GetHashCode();
            hashCode = (hashCode << 2 | hashCode >> 30) + TcpPort.GetHashCode();

            return hashCode;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            // The output has one "Label: value" line per setting, each ending in a newline. A null
            // address prints as "null".
            var sb = new StringBuilder();
            sb.Append("Enable: ").AppendLine(Enable.ToString());
            sb.Append("Target IP: ").AppendLine(TargetUnitAddress ?? "null");
            sb.Append("Baud: ").AppendLine(BaudRate.ToString());
            sb.Append("Parity: ").AppendLine(Parity.ToString());
            sb.Append("Data Bits: ").AppendLine(DataBits.ToString());
            sb.Append("Stop Bits: ").AppendLine(StopBits.ToString());
            sb.Append("Flow Control: ").AppendLine(FlowControl.ToString());
            sb.Append("Mode: ").AppendLine(Mode.ToString());
            sb.Append("TCP Mode: ").AppendLine(TcpMode.ToString());
            sb.Append("TCP Port: ").AppendLine(TcpPort.ToString());
            return sb.ToString();
        }

        /// <inheritdoc />
        public virtual object DeepClone()
        {
            // This creates a plain Rs232Settings, so a subclass must override it to keep its
            // runtime type.
            return DeepClone(new Rs232Settings());
        }

        /// <inheritdoc />
        protected Rs232Settings? DeepClone(Rs232Settings? obj)
        {
            // A null target yields null. Otherwise every setting is copied into it and the same
            // instance is returned.
            if (obj == null) { return null; }
            obj.Enable = Enable;
            // Strings are immutable, so sharing the address reference still leaves the copy
            // independent.
            obj.TargetUnitAddress = TargetUnitAddress;
            obj.BaudRate = BaudRate;
            obj.Parity = Parity;
            obj.DataBits = DataBits;
            obj.StopBits = StopBits;
            obj.FlowControl = FlowControl;
            obj.Mode = Mode;
            obj.TcpMode = TcpMode;
            obj.TcpPort = TcpPort;

            return obj;
        }
        #endregion
    }
}
