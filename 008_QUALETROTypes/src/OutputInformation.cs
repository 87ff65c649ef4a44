/*
 * Describes one physical output by port index, connector type and an enabled flag, with equality,
 * hashing and cloning that derived output types reuse. Equality first compares the shared fields
 * and then, based on Type, casts both sides to the matching child type and lets that type's ==
 * operator decide. Cloning is split so the public virtual DeepClone creates the instance and the
 * protected overload copies the base fields into whatever instance a subclass passes in.
 */
using System;
using System.Runtime.Serialization;

#nullable enable

namespace QUALETRO.Types
{
    /// <summary>Information pertaining to a given physical output</summary>
    /// <remarks>Can be cast to a child type that matches the value of <see cref="Type"/></remarks>
    /// <seealso cref="SdiOutputInformation"/>
    /// <seealso cref="AnalogAudioOutputInformation"/>
    /// <seealso cref="GenlockOutputInformation"/>
    /// <seealso cref="DisplayPortOutputInformation"/>
    [Serializable]
    [DataContract]
    public class OutputInformation : IEquatable<OutputInformation>, IDeepCloneable
    {
        #region properties

        /// <summary>Physical port index of output</summary>
        [DataMember]
        public int PortIndex { get; set; }

        /// <summary>Type of output</summary>
        [DataMember]
        public ConnectorsType Type { get; set; } = ConnectorsType.Unknown;

        /// <summary>Indicates whether this output has been enabled</summary>
        [DataMember]
        public bool IsEnabled { get; set; } = false;
        #endregion

        #region Equality operators and methods

        /// <inheritdoc />
        public static bool operator ==(OutputInformation? left,
                                    OutputInformation? right)
        {
            // The reference check comes first so two nulls compare equal, and only then is a
            // single null side rejected; left.Equals is reached only with both sides non-null.
            if (ReferenceEquals(left, right)) return true;
            if (ReferenceEquals(left, null)) return false;
            if (ReferenceEquals(right, null)) return false;
            return left.Equals(right);
        }

        /// <inheritdoc />
        public static bool operator !=(OutputInformation? left,
                                    OutputInformation? right)
        {
            // Defined through == so the two operators can never disagree.
            return !(left == right);
        }

        /// <inheritdoc />
        public override bool Equals(object? obj)
        {
            // A non-OutputInformation argument becomes null through the as cast and is rejected by
            // the typed overload.
            return Equals(obj as OutputInformation);
        }

        /// <inheritdoc />
        public bool Equals(OutputInformation? other)
        {
            // Check whether the compared object is null.
            if (ReferenceEquals(other, null)) return false;
            // Check whether the compared object references the same data.
            if (ReferenceEquals(this, other)) return true;
            // Check whether the objects' runtime types are exactly the same
            if (GetType() != other.GetType()) return false;

            // Check whether the objects' properties are equal
            var result = PortIndex == other.PortIndex
                && IsEnabled == other.IsEnabled
                && Type == other.Type;

            // Check casted types
            try
            {
                // For the four listed connector types, the child type's == result replaces the
                // base-field comparison above. For Unknown or any other Type, no case matches and
                // the base comparison is returned unchanged.
                switch (Type)
                {
                    case ConnectorsType.AnalogAudio:
                        {
                            // If Type names a child type but the runtime object is a plain
                            // OutputInformation, this cast throws and the catch below keeps the
                            // base-field result.
                            var thisOutput = (AnalogAudioOutputInformation)this;
                            var otherOutput = (AnalogAudioOutputInformation)other;
                            result = thisOutput == otherOutput;
                            break;
                        }

                    case ConnectorsType.Sdi:
                        {
                            var thisOutput = (SdiOutputInformation)this;
                            var otherOutput = (SdiOutputInformation)other;
                            result = thisOutput == otherOutput;
                            break;
                        }

                    case ConnectorsType.Genlock:
                        {
                            var thisOutput = (GenlockOutputInformation)this;
                            var otherOutput = (GenlockOutputInformation)other;
                            result = thisOutput == otherOutput;
                            break;
                        }

                    case ConnectorsType.DisplayPort:
                        {
                            var thisOutput = (DisplayPortOutputInformation)this;
                            var otherOutput = (DisplayPortOutputInformation)other;
                            result = thisOutput == otherOutput;
                            break;
                        }
                }
            }
            catch (InvalidCastException)
            {
                // Ignore inconsistent types
            }

            return result;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Each step shifts the running value left by 2, ORs in its top bits and adds the next
            // field. For PortIndex 3 and IsEnabled true: 3<<2 is 12, 3>>30 is 0, and 12 plus the
            // bool hash of 1 gives 13, which is then shifted to 52 before Type is added.
            int hashCode = PortIndex.GetHashCode();
            hashCode = (hashCode << 2 | hashCode >> 30) + IsEnabled.GetHashCode();
            hashCode = (hashCode << 2 | hashCode >> 30) + Type.GetHashCode();

            return hashCode;
        }

        /// <inheritdoc />
        public virtual object DeepClone()
        {
            // Subclasses override this to pass their own new instance to the protected overload.
            return DeepClone(new OutputInformation());
        }

        /// <inheritdoc />
        protected OutputInformation? DeepClone(OutputInformation? obj)
        {
            // A null target yields null rather than throwing.
            if (obj == null) {return null;}

            obj.PortIndex = PortIndex;
            obj.IsEnabled = IsEnabled;
            obj.Type = Type;

            return obj;
        }

        #endregion
    }
}
