using System;
using System.Runtime.Serialization;

#nullable enable

namespace QUALETRO.Types
{
    // IMPORTANT:
    // If changes are being made considerations should be taken with regards to what effects
    // it may have on interactions with the UWP API.
    /// <summary>
    /// Recording object
    /// </summary>
    [Serializable]
    [DataContract]
    public class RecorderInformation
    {
        [DataMember]
        public Guid RecorderModuleID { get; set; }

        [DataMember]
        public bool IsRecording { get; set; }

        [DataMember]
        public bool IsScheduled { get; set; }

        /// <summary>
        /// The field is not required, so a payload without it deserializes with IsFileClosing
        /// false.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool IsFileClosing { get; set; }

        /// <summary>Log message that will get set when an file does not shortly after a recording command has been issued</summary>
        [DataMember(IsRequired = false)]
        public string? LogMessage { get; set; }

        #region Equality operators and methods
        /// <inheritdoc />
        public static bool operator ==(RecorderInformation? left,
                                    RecorderInformation? right)
        {
            if (ReferenceEquals(left, right)) return true;
            if (ReferenceEquals(left, null)) return false;
            if (ReferenceEquals(right, null)) return false;
            return left.Equals(right);
        }

        /// <inheritdoc />
        public static bool operator !=(RecorderInformation? left,
                                    RecorderInformation? right)
        {
            return !(left == right);
        }
        /// <inheritdoc />
        public override bool Equals(object? obj)
        {
            return Equals(obj as RecorderInformation);
        }

        /// <inheritdoc />
        public bool Equals(RecorderInformation? other)
        {
            // Check whether the compared object is null.
            if (ReferenceEquals(other, null)) return false;

            // Check whether the compared object references the same data.
            if (ReferenceEquals(this, other)) return true;

            // Check whether the objects' runtime types are exactly the same
            if (GetType() != other.GetType()) return false;

            // Check whether the objects' properties are equal
            var result = RecorderModuleID == other.RecorderModuleID
                && IsRecording == other.IsRecording
                && IsScheduled == other.IsScheduled
                && IsFileClosing == other.IsFileClosing;

            // LogMessage is not compared, so two recorders that differ only in message are equal.
            // GetHashCode leaves it out as well, which keeps the two consistent.
            return result;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // The hash covers the same four fields as Equals in the same order. A field added to
            // one needs adding to the other.
            int hashCode = RecorderModuleID.GetHashCode();
            hashCode = (hashCode << 2 | hashCode >> 30) + IsRecording.GetHashCode();
            hashCode = (hashCode << 2 | hashCode >> 30) + IsScheduled.GetHashCode();
            hashCode = (hashCode << 2 | hashCode >> 30) + IsFileClosing.GetHashCode();

            return hashCode;
        }

        /// <inheritdoc />
        public RecorderInformation DeepClone(RecorderInformation obj)
        {
            obj.RecorderModuleID = RecorderModuleID;
            obj.IsRecording = IsRecording;
            obj.IsScheduled = IsScheduled;
            obj.IsFileClosing = IsFileClosing;
            // LogMessage is copied even though it takes no part in equality. Strings are
            // immutable, so sharing the reference is enough.
            obj.LogMessage = LogMessage;

            return obj;
        }

        /// <inheritdoc />
        public virtual object DeepClone()
        {
            // This fills a new RecorderInformation, so a subclass must override it to keep its own
            // runtime type.
            return DeepClone(new RecorderInformation());
        }
        #endregion
    }
}
