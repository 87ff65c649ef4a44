/*
 * Represents a streaming output module with one input, parameterised by its protocol settings
 * type, such as RTSPSettings or SRTSettings. Equality, hashing and cloning come from ModuleBase.
 * This class adds only the In link to ToString and a rule in CanConnect that lists which module
 * types may feed its input.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Globalization;
using QUALETRO.Types;

namespace QUALETRO.Types
{
    /// <summary>
    /// The new() constraint requires a public parameterless constructor, which both RTSPSettings
    /// and SRTSettings provide.
    /// </summary>
    [Serializable, DataContract]
    public class Streamer<TProtocolSettings> : ModuleBase<TProtocolSettings>, IInModule, IEquatable<Streamer<TProtocolSettings>> where TProtocolSettings : StreamingProtocolSettingsBase, new()
    {
        #region Properties
        /// <summary>
        /// This class adds no comparison or hashing of In, so any difference between two streamers
        /// has to come from the base.
        /// </summary>
        [DataMember]
        public IModule In { get; set; }
        #endregion

        #region Constructor
        public Streamer()
        {
        }
        #endregion

        #region operator ==
        public static bool operator ==(Streamer<TProtocolSettings> left, Streamer<TProtocolSettings> right)
        {
            if (ReferenceEquals(left, right)) return true; // Same object or both null
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null)) return false; // One are null

            return left.Equals(right);
        }
        #endregion

        #region operator !=
        public static bool operator !=(Streamer<TProtocolSettings> left, Streamer<TProtocolSettings> right)
        {
            return !(left == right);
        }
        #endregion

        #region Equals
        public override bool Equals(object obj)
        {
            return Equals(obj as Streamer<TProtocolSettings>);
        }

        /// <summary>
        /// Reached through IModule comparisons. After the null, identity and exact type checks it
        /// forwards to the typed Equals, which defers to the base.
        /// </summary>
        public override bool Equals(IModule other)
        {
            if (other is null) return false;
            if (ReferenceEquals(this, other)) return true;

            // Types differ, short-circuit 
            if (GetType() != other.GetType()) return false;

            return Equals(other as Streamer<TProtocolSettings>);
        }

        public bool Equals(Streamer<TProtocolSettings> other)
        {
            if (other is null) return false;
            if (ReferenceEquals(this, other)) return true;

            // Types differ, short-circuit 
            if (GetType() != other.GetType()) return false;

            return base.Equals(other);
        }
        #endregion

        #region GetHashCode
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion

        #region ToString
        /// <summary>
        /// Appends the input's ModuleID, or "None" when In is null.
        /// </summary>
        public override string ToString()
        {
            return base.ToString() +
                string.Format(CultureInfo.InvariantCulture,
                ", Input = {0}",
                In?.ModuleID.ToString() ?? "None");
        }
        #endregion

        #region DeepClone
        public override object DeepClone()
        {
            return DeepClone(new Streamer<TProtocolSettings>());
        }

        #endregion

        #region CanConnect
        /// <summary>
        /// Only the In endpoint accepts links, and only from an Encoder or one of the two
        /// NetReceiver variants. The test is exact type equality, so a subclass of any of these is
        /// refused.
        /// </summary>
        public override bool CanConnect(ModuleEndpoint endPoint, Type moduleType)
        {
            switch (endPoint)
            {
                case ModuleEndpoint.In:
                    return moduleType == typeof(Encoder)
                        || moduleType == typeof(QUALETRO.Types.Decoder.NetReceiver<QUALETRO.Types.Decoder.NetReceiverSettingsMP2TS>)
                        || moduleType == typeof(QUALETRO.Types.Decoder.NetReceiver<QUALETRO.Types.Decoder.NetReceiverSettingsSRT>);
                default:
                    return false;
            }
        }
        #endregion
    }
}
