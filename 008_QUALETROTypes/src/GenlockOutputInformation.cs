using System;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    /// <summary>
    /// Genlock (black burst) output port and the resolution of the reference it sends.
    /// </summary>
    [Serializable, DataContract]
    public class GenlockOutputInformation : OutputInformation, IEquatable<GenlockOutputInformation>
    {
        public GenlockOutputInformation()
        {
            Type = ConnectorsType.Genlock;
        }

        [DataMember]
        public BlackBurstResolution Resolution { get; set; }

        public static bool operator ==(GenlockOutputInformation left, GenlockOutputInformation right)
        {
            if (ReferenceEquals(left, right)) { return true; }

            if (left is null || right is null) { return false; }

            return left.Equals(right);
        }

        public static bool operator !=(GenlockOutputInformation left, GenlockOutputInformation right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as GenlockOutputInformation);
        }

        public bool Equals(GenlockOutputInformation other)
        {
            if (other is null) { return false; }

            if (ReferenceEquals(this, other)) { return true; }

            if (GetType() != other.GetType()) { return false; }

            return PortIndex == other.PortIndex && IsEnabled == other.IsEnabled && Type == other.Type &&
                   Resolution == other.Resolution;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = base.GetHashCode();
                return ((hash << 2) | (hash >> 30)) + Resolution.GetHashCode();
            }
        }

        public override object DeepClone()
        {
            var obj = new GenlockOutputInformation();
            base.DeepClone(obj);
            obj.Resolution = Resolution;
            return obj;
        }
    }
}
