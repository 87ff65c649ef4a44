/*
 * Describes a video output module bound to a local port, using LocalVideoOutSettings through
 * ModuleBase. Its single input, In, can be fed by either a VideoCompositor or a VideoSource, as
 * checked in CanConnect. Equality, hashing and cloning combine the base module state with
 * PortIndex and ignore In, which ToString reports by ModuleID or as None.
 */
using System;
using System.Runtime.Serialization;
namespace QUALETRO.Types.Decoder
{
    [Serializable]
    [DataContract]
    public class LocalVideoOut : ModuleBase<LocalVideoOutSettings>, IInModule, IEquatable<LocalVideoOut>
    {
        public LocalVideoOut()
        {
        }

        [DataMember]
        public int PortIndex { get; set; }

        /// <summary>
        /// Serialized with the module but not part of equality or cloning. Two outputs on the same
        /// port with different inputs therefore compare equal when their base state matches.
        /// </summary>
        [DataMember]
        public IModule In { get; set; }


        #region Equatable

        public static bool operator ==(LocalVideoOut left, LocalVideoOut right)
        {
            if (ReferenceEquals(left, right))
                return true;

            if (((object)left == null) || ((object)right == null))
                return false;

            return (left.Equals(right));
        }

        public static bool operator !=(LocalVideoOut left, LocalVideoOut right)
        {
            return (!(left == right));
        }

        public override bool Equals(object obj)
        {
            return (Equals(obj as LocalVideoOut));
        }
        /// <summary>
        /// Reached when the caller holds only an IModule; nulls, identity and a differing runtime
        /// type are settled here before delegating to the typed Equals.
        /// </summary>
        public override bool Equals(IModule other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            if (GetType() != other.GetType())
            {
                return false;
            }
            return (Equals(other as LocalVideoOut));
        }
        public bool Equals(LocalVideoOut other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            if (GetType() != other.GetType())
            {
                return false;
            }
            var rVal = base.Equals(other) &&
                         (PortIndex == other.PortIndex);
                        
            return rVal;
        }

        public override int GetHashCode()
        {
            int hashCode = base.GetHashCode();
            // A PortIndex of 0 adds nothing, so the hash is then just the mixed base hash.
            hashCode = ((hashCode << 2) | (hashCode >> 30)) + PortIndex.GetHashCode();
            return hashCode;
        }

        public override string ToString()
        {
            var rVal = base.ToString() + string.Format(System.Globalization.CultureInfo.InvariantCulture, "Port index = {0}, Input = {1}", PortIndex, In?.ModuleID.ToString() ?? "None");
            return rVal;
        }

        #endregion Equatable

        public override object DeepClone()
        {
            return DeepClone(new LocalVideoOut());
        }

        /// <summary>
        /// Accepts two source types on In, each by exact Type match, so subclasses of either are
        /// refused. Out and any other endpoint value give false.
        /// </summary>
        public override bool CanConnect(ModuleEndpoint endPoint, Type moduleType)
        {
            switch (endPoint)
            {
                case ModuleEndpoint.In:
                    return moduleType == typeof(VideoCompositor) || moduleType == typeof(VideoSource);
                case ModuleEndpoint.Out:
                    break;
                default:
                    break;
            }
            return false;
        }

        /// <summary>
        /// Returns null for a null obj. After the base clone it copies PortIndex and leaves In
        /// unassigned.
        /// </summary>
        protected LocalVideoOut DeepClone(LocalVideoOut obj)
        {
            if (obj == null) { return null; }

            base.DeepClone(obj);
            obj.PortIndex = PortIndex;
            return obj;
        }
    }
}
