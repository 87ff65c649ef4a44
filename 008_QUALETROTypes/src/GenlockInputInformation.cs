using System;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    /// <summary>
    /// Genlock (black burst) input port: the frame rate family the device runs in, whether the
    /// external reference is used and whether the device is locked to it.
    /// </summary>
    [Serializable, DataContract]
    public class GenlockInputInformation : InputInformation, IEquatable<GenlockInputInformation>
    {
        public GenlockInputInformation()
        {
            Type = ConnectorsType.Genlock;
            AVSupport = AVCombination.None;
            IsEnabled = true;
        }

        [DataMember]
        public string FramerateFamily { get; set; }

        [DataMember]
        public bool UseExternal { get; set; }

        [DataMember]
        public bool IsLocked { get; set; }

        public static bool operator ==(GenlockInputInformation left, GenlockInputInformation right)
        {
            if (ReferenceEquals(left, right)) { return true; }

            if (left is null || right is null) { return false; }

            return left.Equals(right);
        }

        public static bool operator !=(GenlockInputInformation left, GenlockInputInformation right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as GenlockInputInformation);
        }

        public bool Equals(GenlockInputInformation other)
        {
            if (other is null) { return false; }

            if (ReferenceEquals(this, other)) { return true; }

            if (GetType() != other.GetType()) { return false; }

            return PortIndex == other.PortIndex && Type == other.Type && AVSupport == other.AVSupport &&
                   IsEnabled == other.IsEnabled && FramerateFamily == other.FramerateFamily &&
                   UseExternal == other.UseExternal && IsLocked == other.IsLocked;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = base.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + (FramerateFamily?.GetHashCode() ?? 0);
                hash = ((hash << 2) | (hash >> 30)) + UseExternal.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + IsLocked.GetHashCode();
                return hash;
            }
        }

        public override object DeepClone()
        {
            var obj = new GenlockInputInformation();
            base.DeepClone(obj);
            obj.FramerateFamily = FramerateFamily;
            obj.UseExternal = UseExternal;
            obj.IsLocked = IsLocked;
            return obj;
        }
    }
}
