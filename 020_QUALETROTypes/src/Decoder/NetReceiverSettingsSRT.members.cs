using System;
using System.Diagnostics;

using ServiceStack;

using QUALETRO.Types.Utilities;

namespace QUALETRO.Types.Decoder
{
    /// <summary>
    /// Individual SRT members (Extends NetReceiverSettingsBase)
    /// </summary>
    public partial class NetReceiverSettingsSRT
    {
        /// <summary>
        /// Two nulls are equal through the reference check. A null left operand gives false without
        /// calling Equals, and anything else is compared by value through Equals.
        /// </summary>
        public static bool operator ==(NetReceiverSettingsSRT left, NetReceiverSettingsSRT right)
        {
            // Check for ReferenceEquals(left, right)
            // then check for null, then defer to the left.Equals(right).
            return object.ReferenceEquals(left, right)
                || ((object)left != null && left.Equals(right));
        }

        public static bool operator !=(NetReceiverSettingsSRT left, NetReceiverSettingsSRT right) => !(left == right);

        #region Object Override

        /// <summary>
        /// Any object that is not a NetReceiverSettingsSRT becomes null here and so compares
        /// unequal.
        /// </summary>
        public override bool Equals(Object obj) => Equals(obj as NetReceiverSettingsSRT);

#pragma warning disable 0659
        /// <summary>
        /// Determines whether the specified <see cref="QUALETRO.Types.Decoder.NetReceiverSettingsSRT"/>, is equal to the current <see cref="QUALETRO.Types.Decoder.NetReceiverSettingsSRT"/>.
        /// </summary>
        /// <param name="other">The <see cref="QUALETRO.Types.Decoder.NetReceiverSettingsSRT"/> to compare with the current <see cref="QUALETRO.Types.Decoder.NetReceiverSettingsSRT"/>.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="QUALETRO.Types.Decoder.NetReceiverSettingsSRT"/> is equal to the current
        /// <see cref="QUALETRO.Types.Decoder.NetReceiverSettingsSRT"/>; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(NetReceiverSettingsSRT other)
        {
            if ((object)other == null)
            {
                return false;
            }

            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            // If the types differ, return false.
            if (this.GetType() != other.GetType())
            {
                // The runtime types must match exactly, so a derived instance never equals a base
                // one and the comparison stays symmetric.
                return false;
            }

            // base.Equals covers the inherited members. Latency here is the member this class
            // redeclares with new, which hides the base one. AreCredentialsRequired and Passphrase
            // take no part in the comparison.
            bool areEqual = base.Equals(other)
                && (this.Mode == other.Mode)
                && (this.UnicastAddress == other.UnicastAddress)
                && (this.BasePort == other.BasePort)

                && (this.Latency == other.Latency)
                && (this.EncryptionKeyLength == other.EncryptionKeyLength);

            return areEqual;
        }

#pragma warning restore 0659
        /// <summary>
        /// This is seeded with the base hash and adds exactly the fields Equals compares, so equal
        /// instances hash alike. A field added to one list must be added to the other.
        /// </summary>
        public override Int32 GetHashCode()
        {
            var builder = new HashCodeBuilder(base.GetHashCode());

            builder.Add(this.Mode);
            builder.Add(this.UnicastAddress);
            builder.Add(this.BasePort);

            builder.Add(this.Latency);

            builder.Add(this.EncryptionKeyLength);

            return builder;
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override String ToString()
        {
            return base.ToString()
                + String.Format(", Mode = {0}, UnicastAddress = {1}, BasePort = {2}, Latency = {3}", this.Mode, this.UnicastAddress, this.BasePort, this.Latency)
                + String.Format(", AreCredentialsRequired = {0}, EncryptionKeyLength = {1}",this.AreCredentialsRequired, this.EncryptionKeyLength);
        }
        #endregion

        #pragma warning disable 809
        public override object DeepClone()
        {
            // Allocates the concrete type and lets the protected overload fill it, so base and
            // derived members land on one object.
            return DeepClone(new NetReceiverSettingsSRT());
        }
        #pragma warning restore 809

        /// <summary>
        /// Deeps the clone.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>NetReceiverSettingsSRT.</returns>
        protected NetReceiverSettingsSRT DeepClone(NetReceiverSettingsSRT obj)
        {
            // Defensive check
            if (obj == null)
            {
                Debug.WriteLine("passed-in object to clone is null!");
                // Returns null rather than throwing; only the Debug output records it.
                return null;
            }

            // Base members are copied onto the same object first, then the assignments below set
            // this class's own members, including the ones declared with new.
            base.DeepClone(obj);                          // Call the abstract base class deep cloner

            obj.Mode = this.Mode;
            obj.UnicastAddress = this.UnicastAddress;
            obj.BasePort = this.BasePort;

            obj.Latency = this.Latency;

            obj.EncryptionKeyLength = this.EncryptionKeyLength;

            // This is copied although it is not compared, so a clone reports the same credential
            // requirement. Passphrase has no setter and keeps its initial value.
            obj.AreCredentialsRequired = this.AreCredentialsRequired;


            return obj;
        }
    }
}
