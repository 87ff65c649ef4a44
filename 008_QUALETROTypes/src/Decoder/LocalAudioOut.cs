/*
 * Describes an audio output module bound to a local port, with LocalAudioOutSettings as its
 * settings type through ModuleBase. Its one input, In, may be connected only to an AudioSource, as
 * CanConnect decides. Equality, hashing and cloning look at the base module state and PortIndex
 * and leave In out. ToString reports In by its ModuleID, or as None.
 */
using ServiceStack;
using System;
using System.Runtime.Serialization;
namespace QUALETRO.Types.Decoder
{
    [Serializable]
    [DataContract]
    public class LocalAudioOut : ModuleBase<LocalAudioOutSettings>, IInModule, IEquatable<LocalAudioOut>
    {
        public LocalAudioOut()
        {
        }

        [DataMember]
        public int PortIndex { get; set; }

        [DataMember]
        public IModule In { get; set; }


        #region Equatable

        public static bool operator ==(LocalAudioOut left, LocalAudioOut right)
        {
            if (ReferenceEquals(left, right))
                return true;

            if (((object)left == null) || ((object)right == null))
                return false;

            return (left.Equals(right));
        }

        public static bool operator !=(LocalAudioOut left, LocalAudioOut right)
        {
            return (!(left == right));
        }

        public override bool Equals(object obj)
        {
            return (Equals(obj as LocalAudioOut));
        }
        /// <summary>
        /// Lets callers holding an IModule reach the typed comparison below; a different runtime
        /// type returns false before any cast.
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
            return (Equals(other as LocalAudioOut));
        }
        public bool Equals(LocalAudioOut other)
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
            // base.Equals runs first and short-circuits, so PortIndex is compared only when the
            // base module state matches.
            var rVal = base.Equals(other) &&
                         (PortIndex == other.PortIndex);
                        
            return rVal;
        }

        public override int GetHashCode()
        {
            int hashCode = base.GetHashCode();
            // For example, a base hash of 1 becomes (4 | 0) = 4, and a PortIndex of 2 brings the
            // result to 6.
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
            return DeepClone(new LocalAudioOut());
        }

        /// <summary>
        /// Accepts only an In connection from exactly AudioSource; the exact match on Type rejects
        /// derived classes. The Out endpoint returns false, so nothing can connect downstream of
        /// this module.
        /// </summary>
        public override bool CanConnect(ModuleEndpoint endPoint, Type moduleType)
        {
            switch (endPoint)
            {
                case ModuleEndpoint.In:
                    return moduleType == typeof(AudioSource);
                case ModuleEndpoint.Out:
                    break;
                default:
                    break;
            }
            return false;
        }

        /// <summary>
        /// A null obj gives null. After the base clone only PortIndex is copied, and In is not
        /// assigned here.
        /// </summary>
        protected LocalAudioOut DeepClone(LocalAudioOut obj)
        {
            if (obj == null) { return null; }

            base.DeepClone(obj);
            obj.PortIndex = PortIndex;
            return obj;
        }
    }
}
