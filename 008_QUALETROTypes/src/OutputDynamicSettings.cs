using System;
using System.Linq;
using System.Runtime.Serialization;

#nullable enable

namespace QUALETRO.Types
{
    //IMPORTANT:
    // Object from MetaNative Service needs to replicated in QUALETRO-Preview, reason we need a mirror class Rest API export
    // need to maintain the data structure
    [Serializable()]
    [DataContract]
    public class OutputDynamicSettings
    {
        /// <summary>Physical port index.</summary>
        [DataMember]
        public int PortIndex { get; set; }

        /// <summary>Audio volume</summary>
        [DataMember]
        public int Volume { get; set; }

        /// <summary>Audio mute</summary>
        [DataMember]
        public bool Mute { get; set; }

        #region Equality operators and methods

        /// <inheritdoc />
        public static bool operator ==(OutputDynamicSettings left,
                                    OutputDynamicSettings right)
        {
            // The same reference, including both null, is equal. Exactly one null is not equal, so
            // Equals is never called on a null left operand.
            if (ReferenceEquals(left, right)) return true;
            if (ReferenceEquals(left, null)) return false;
            if (ReferenceEquals(right, null)) return false;
            return left.Equals(right);
        }

        /// <inheritdoc />
        public static bool operator !=(OutputDynamicSettings left,
                                    OutputDynamicSettings right)
        {
            return !(left == right);
        }

        /// <inheritdoc />
        public override bool Equals(object? obj)
        {
            return Equals(obj as OutputDynamicSettings);
        }

        /// <inheritdoc />
        public bool Equals(OutputDynamicSettings? other)
        {
            // Check whether the compared object is null.
            if (ReferenceEquals(other, null)) return false;
            // Check whether the compared object references the same data.
            if (ReferenceEquals(this, other)) return true;
            // Check whether the objects' runtime types are exactly the same
            if (GetType() != other.GetType()) return false;

            // Check whether the objects' properties are equal
            return PortIndex == other.PortIndex
                && Mute == other.Mute
                && Volume == other.Volume;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Each field is folded in by shifting left two, ORing in hashCode >> 30 and adding,
            // and int arithmetic wraps unchecked. Example: PortIndex 1, Volume 5 and Mute true
            // give 1, then 4 + 5 = 9, then 36 + 1 = 37.
            int hashCode = PortIndex.GetHashCode();
            hashCode = (hashCode << 2 | hashCode >> 30) + Volume.GetHashCode();
            hashCode = (hashCode << 2 | hashCode >> 30) + Mute.GetHashCode();

            return hashCode;
        }

        /// <inheritdoc />
        public virtual object DeepClone()
        {
            return DeepClone(new OutputDynamicSettings());
        }

        /// <inheritdoc />
        public OutputDynamicSettings DeepClone(OutputDynamicSettings obj)
        {
            // All three fields are value types, so copying them gives an independent copy. The
            // passed object is filled and returned; no new one is made.
            obj.PortIndex = PortIndex;
            obj.Volume = Volume;
            obj.Mute = Mute;

            return obj;
        }

        #endregion
    }
}
