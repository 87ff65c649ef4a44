/*
 * Describes an ancillary-data output module bound to a local port, with LocalAncillaryOutSettings
 * as its settings type through ModuleBase. It has a single input connection, In, which CanConnect
 * restricts to an AVDecoder. Equality, hashing and cloning cover the base module state plus
 * PortIndex only. In appears in ToString as the connected module's ID but takes no part in
 * comparison or copying.
 */
using ServiceStack;
using System;
using System.Runtime.Serialization;
namespace QUALETRO.Types.Decoder
{
    [Serializable]
    [DataContract]
    public class LocalAncillaryOut : ModuleBase<LocalAncillaryOutSettings>, IInModule, IEquatable<LocalAncillaryOut>
    {
        public LocalAncillaryOut()
        {
        }

        [DataMember]
        public int PortIndex { get; set; }

        /// <summary>
        /// The upstream module feeding this output; it is serialized but excluded from Equals,
        /// GetHashCode and DeepClone.
        /// </summary>
        [DataMember]
        public IModule In { get; set; }


        #region Equatable

        public static bool operator ==(LocalAncillaryOut left, LocalAncillaryOut right)
        {
            if (ReferenceEquals(left, right))
                return true;

            if (((object)left == null) || ((object)right == null))
                return false;

            return (left.Equals(right));
        }

        public static bool operator !=(LocalAncillaryOut left, LocalAncillaryOut right)
        {
            return (!(left == right));
        }

        public override bool Equals(object obj)
        {
            return (Equals(obj as LocalAncillaryOut));
        }
        /// <summary>
        /// Overrides the base IModule comparison and routes to the typed Equals once nulls,
        /// identity and a differing runtime type are ruled out, so comparisons through the
        /// interface use the same PortIndex rule.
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
            return (Equals(other as LocalAncillaryOut));
        }
        public bool Equals(LocalAncillaryOut other)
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
            // Uses the same two-bit shift-and-OR mix, then adds PortIndex, whose int hash is the
            // value itself.
            hashCode = ((hashCode << 2) | (hashCode >> 30)) + PortIndex.GetHashCode();
            return hashCode;
        }

        public override string ToString()
        {
            var rVal = base.ToString() + string.Format(System.Globalization.CultureInfo.InvariantCulture, "Port index = {0}, Input = {1}",
                PortIndex, In?.ModuleID.ToString() ?? "None");
            return rVal;
        }

        #endregion Equatable

        public override object DeepClone()
        {
            return DeepClone(new LocalAncillaryOut());
        }

        /// <summary>
        /// Allows only an input from a module whose type is exactly AVDecoder, compared with == on
        /// Type so subclasses are rejected. The Out endpoint and any other value return false.
        /// </summary>
        public override bool CanConnect(ModuleEndpoint endPoint, Type moduleType)
        {
            switch (endPoint)
            {
                case ModuleEndpoint.In:
                    return moduleType == typeof(AVDecoder);
                case ModuleEndpoint.Out:
                    break;
                default:
                    break;
            }
            return false;
        }

        /// <summary>
        /// Returns null for a null obj. After the base clone only PortIndex is copied, and In is
        /// not assigned by this method.
        /// </summary>
        protected LocalAncillaryOut DeepClone(LocalAncillaryOut obj)
        {
            if (obj == null) { return null; }

            base.DeepClone(obj);
            obj.PortIndex = PortIndex;
            return obj;
        }
    }
}
